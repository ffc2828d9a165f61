// Stand-in for the Unity engine (headless): Component (a part attached to a GameObject) and
// Behaviour (a component that can be enabled and disabled).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject _go;

        public GameObject gameObject { get { return _go; } }
        public Transform transform { get { return ReferenceEquals(_go, null) ? null : _go._transform; } }

        public override string name
        {
            get { return ReferenceEquals(_go, null) ? _name : _go.name; }
            set { if (ReferenceEquals(_go, null)) _name = value; else _go.name = value; }
        }

        public string tag { get { return _go.tag; } }
        public bool CompareTag(string tag) { return _go.CompareTag(tag); }

        public T GetComponent<T>() { return _go.GetComponent<T>(); }
        public bool TryGetComponent<T>(out T component) { return _go.TryGetComponent<T>(out component); }
        public T GetComponentInChildren<T>() { return _go.GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return _go.GetComponentInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return _go.GetComponentInParent<T>(false); }

        // Called by the engine when the component is attached (also on templates).
        internal virtual void OnAttached() { }
        // Called by the engine when the component is removed for good.
        internal virtual void OnDetached() { }
    }

    public class Behaviour : Component
    {
        [SerializeField] private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                Engine.BehaviourEnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_Enabled && !ReferenceEquals(_go, null) && _go.activeInHierarchy && !_destroyed; }
        }
    }
}
