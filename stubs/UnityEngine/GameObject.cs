// Stand-in for the Unity engine (headless): GameObject, a named node of the scene holding
// components; activation drives the Awake/OnEnable/OnDisable messages of its behaviours.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A named scene node that holds its Transform as its first component; new objects join the
    /// scene roots unless a template is being built. activeInHierarchy needs the object in the
    /// scene, not destroyed and active up its parent chain, and SetActive tells the engine only
    /// when that value flips. Component lookups skip destroyed components and search this object
    /// before its children or parents.
    /// </summary>
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> _components = new List<Component>();
        [NonSerialized] internal Transform _transform;
        [NonSerialized] internal bool _activeSelf = true;
        [NonSerialized] internal bool _inScene;          // false for prefab templates and loader objects
        [NonSerialized] internal bool _dontDestroyOnLoad;
        [NonSerialized] internal int _layer;
        [NonSerialized] internal string _tag = "Untagged";

        public GameObject(string name) : this(name, !Engine.BuildingTemplate) { }

        internal GameObject(string name, bool inScene) : this(name, inScene, inScene) { }

        internal GameObject(string name, bool inScene, bool addRoot)
        {
            _name = name ?? "";
            _inScene = inScene;
            _transform = new Transform();
            _transform._go = this;
            _components.Add(_transform);
            if (addRoot) Engine.AddRoot(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return _transform; } }

        /// <summary>
        /// Any int is kept here, unlike Unity, which logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer { get { return _layer; } set { _layer = value; } }
        public string tag { get { return _tag; } set { _tag = value ?? "Untagged"; } }
        public bool CompareTag(string tag) { return _tag == tag; }

        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get { return _inScene && !_destroyed && ActiveChain; }
        }

        // activeSelf of this object and every parent (ignores whether it is in the scene).
        internal bool ActiveChain
        {
            get
            {
                for (Transform t = _transform; !ReferenceEquals(t, null); t = t._parent)
                    if (!t._go._activeSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool before = activeInHierarchy;
            _activeSelf = value;
            bool after = activeInHierarchy;
            if (before != after) Engine.HierarchyActiveChanged(this, after);
        }

        // ---------------- components ----------------
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType) { return Engine.AddComponent(this, componentType, true); }

        public T GetComponent<T>()
        {
            foreach (Component c in _components) if (!c._destroyed && c is T t) return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components) if (!c._destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null && !(component is Object o && IsDead(o));
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !ActiveChain) return default(T);
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in _transform._children)
            {
                if (child._destroyed) continue;
                T found = child._go.GetComponentInChildren<T>(includeInactive);
                if (found != null) return found;
            }
            return default(T);
        }

        // The components of type T of this object and all below it, active or not.
        internal void CollectInChildren<T>(List<T> list)
        {
            foreach (Component c in _components) if (!c._destroyed && c is T t) list.Add(t);
            foreach (Transform child in _transform._children)
                if (!child._destroyed) child._go.CollectInChildren(list);
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            for (Transform t = _transform; !ReferenceEquals(t, null); t = t._parent)
            {
                if (!includeInactive && !t._go.ActiveChain) continue;
                T found = t._go.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }
}
