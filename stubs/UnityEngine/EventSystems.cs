// Stand-in for the Unity engine (headless): the UI event system. EventSystem.current and the
// selected object; the pointer handler interfaces that EngineHost.PointerDown/Drag/Up call.
using System;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }

    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }

    public class EventSystem : UIBehaviour
    {
        [NonSerialized] private GameObject _selected;

        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject { get { return _selected; } }

        public void SetSelectedGameObject(GameObject selected) { _selected = selected; }

        private void OnEnable() { if (current == null) current = this; }

        private void OnDisable() { if (ReferenceEquals(current, this)) current = null; }
    }
}
