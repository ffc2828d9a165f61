// Stand-in for the Unity engine (headless): UnityEngine.Object, the base of every engine object,
// with the engine's "fake null" (a destroyed object compares equal to null), Instantiate, Destroy,
// DontDestroyOnLoad and FindObject(s)OfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal string _name = "";
        [NonSerialized] internal bool _destroyed;
        [NonSerialized] internal bool _destroyPending;
        [NonSerialized] private readonly int _id = ++_nextId;
        [NonSerialized] private static int _nextId;

        /// <summary>
        /// No check for a destroyed object: the name stays readable and writable after Destroy,
        /// where Unity throws a MissingReferenceException.
        /// </summary>
        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int GetInstanceID() { return _id; }

        internal static bool IsDead(Object o) { return ReferenceEquals(o, null) || o._destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsDead(x), yn = IsDead(y);
            if (xn && yn) return true;
            if (xn || yn) return false;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return !IsDead(exists); }

        public override bool Equals(object other)
        {
            if (other == null) return IsDead(this);
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode() { return _id; }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        // ---------------- Destroy ----------------
        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static void Destroy(Object obj, float t)
        {
            if (IsDead(obj)) return;
            if (t <= 0f) { Engine.Destroy(obj); return; }
            Engine.AddDelayedDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            if (IsDead(target)) return;
            GameObject go = target as GameObject;
            if (ReferenceEquals(go, null) && target is Component c) go = c.gameObject;
            if (ReferenceEquals(go, null)) return;
            if (!ReferenceEquals(go.transform.parent, null))
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go._dontDestroyOnLoad = true;
        }

        // ---------------- Instantiate ----------------
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.InstantiateAny(original, parent, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.InstantiateAny(original, null, position, rotation);
        }

        // ---------------- Find ----------------
        /// <summary>The first active object of that type in hierarchy order.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (T t in Engine.FindAll<T>()) return t;
            return null;
        }

        /// <summary>The active objects of that type in hierarchy order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return new List<T>(Engine.FindAll<T>()).ToArray();
        }
    }
}
