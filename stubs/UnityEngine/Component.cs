// Stand-in for the Unity engine (headless): Component (a part attached to a GameObject) and
// Behaviour (a component that can be enabled and disabled).
using System;
using System.Collections.Generic;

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

        public string tag { get { return _go.tag; } set { _go.tag = value; } }
        public bool CompareTag(string tag) { return _go.CompareTag(tag); }

        public T GetComponent<T>() { return _go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return _go.GetComponent(type); }
        public bool TryGetComponent<T>(out T component) { return _go.TryGetComponent<T>(out component); }
        public T[] GetComponents<T>() { return _go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return _go.GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return _go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return _go.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return _go.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return _go.GetComponentInParent<T>(false); }
        public T GetComponentInParent<T>(bool includeInactive) { return _go.GetComponentInParent<T>(includeInactive); }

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
