// Stand-in for the Unity engine (headless): the UI event system. EventSystem.current and the
// selected object; the pointer handler interfaces that EngineHost.PointerDown/Drag/Up and
// EngineHost.Click call.
using System;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }

    public class BaseEventData
    {
        private readonly EventSystem _system;
        public BaseEventData(EventSystem eventSystem) { _system = eventSystem; }
        public GameObject selectedObject
        {
            get { return _system == null ? null : _system.currentSelectedGameObject; }
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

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
