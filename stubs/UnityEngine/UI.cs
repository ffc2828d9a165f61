// Stand-in for the Unity engine (headless): the uGUI components as plain state (Text, Image,
// Slider, Button with onClick, Selectable.interactable, CanvasGroup, Canvas). Nothing is drawn;
// EngineHost.Screen() prints what they show.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private bool m_BlocksRaycasts = true;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public bool blocksRaycasts { get { return m_BlocksRaycasts; } set { m_BlocksRaycasts = value; } }
    }

    public sealed class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        [SerializeField] private string m_Text = "";

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    public class Selectable : UIBehaviour
    {
        [SerializeField] private bool m_Interactable = true;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

        /// <summary>interactable, and no parent CanvasGroup forbids interaction.</summary>
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            // Every enabled CanvasGroup up to the root is checked. Unity stops climbing at a group
            // with ignoreParentGroups set, a property this stub's CanvasGroup lacks.
            for (Transform t = transform; !ReferenceEquals(t, null); t = t._parent)
            {
                foreach (Component c in t._go._components)
                {
                    if (c is CanvasGroup g && g.enabled && !c._destroyed && !g.interactable) return false;
                }
            }
            return true;
        }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return m_OnClick; } }
    }

    public class Slider : Selectable
    {
        [SerializeField] private float m_Value;

        /// <summary>0..1 (the default range; no slider of the game changes it).</summary>
        public virtual float value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
    }
}
