// Stand-in for the Unity engine (headless): Transform (position, scale and a plain stored
// rotation, parent/children hierarchy) and RectTransform (UI transform with anchoredPosition).
// World position = parent position + parent lossyScale * localPosition (rotation is stored,
// not applied to children).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform _parent;
        [NonSerialized] internal readonly List<Transform> _children = new List<Transform>();
        [NonSerialized] internal Vector3 _localPosition;
        [NonSerialized] internal Quaternion _localRotation = Quaternion.identity;
        [NonSerialized] internal Vector3 _localScale = Vector3.one;

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value, true); }
        }

        public IEnumerator GetEnumerator() { return new List<Transform>(_children).GetEnumerator(); }

        public Transform Find(string n)
        {
            if (n == null) return null;
            string[] parts = n.Split('/');
            Transform cur = this;
            foreach (string p in parts)
            {
                if (p.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in cur._children)
                    if (!c._destroyed && c._go._name == p) { next = c; break; }
                if (next == null) return null;
                cur = next;
            }
            return cur;
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, _parent)) return;
            for (Transform t = p; !ReferenceEquals(t, null); t = t._parent)
                if (ReferenceEquals(t, this)) throw new InvalidOperationException("Cannot parent a transform to its own child.");
            Vector3 wp = position;
            Vector3 ws = lossyScale;
            bool before = _go.activeInHierarchy;
            if (!ReferenceEquals(_parent, null)) _parent._children.Remove(this);
            else Engine.RemoveRoot(_go);
            _parent = p;
            if (!ReferenceEquals(p, null))
            {
                p._children.Add(this);
                if (p._go._inScene && !_go._inScene) Engine.MoveIntoScene(_go);
            }
            else if (_go._inScene) Engine.AddRoot(_go);
            // Only position and scale are carried over here, and the stored rotation is left as it
            // was. Unity's SetParent with worldPositionStays keeps the world rotation as well.
            if (worldPositionStays)
            {
                position = wp;
                Vector3 ps = ReferenceEquals(p, null) ? Vector3.one : p.lossyScale;
                _localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            bool after = _go.activeInHierarchy;
            if (before != after) Engine.HierarchyActiveChanged(_go, after);
        }

        private static float Div(float a, float b) { return b == 0f ? a : a / b; }

        public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
        public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

        public Vector3 position
        {
            get
            {
                if (ReferenceEquals(_parent, null)) return _localPosition;
                // The parent's rotation is not applied here, unlike Unity, which rotates
                // localPosition by it. With a parent at (1, 0, 0) turned 90° about z and scale 1,
                // localPosition (1, 0, 0) gives (2, 0, 0) here but (1, 1, 0) in Unity.
                return _parent.position + Vector3.Scale(_parent.lossyScale, _localPosition);
            }
            set
            {
                if (ReferenceEquals(_parent, null)) { _localPosition = value; return; }
                Vector3 ps = _parent.lossyScale;
                Vector3 d = value - _parent.position;
                _localPosition = new Vector3(Div(d.x, ps.x), Div(d.y, ps.y), Div(d.z, ps.z));
            }
        }

        public Vector3 lossyScale
        {
            get
            {
                if (ReferenceEquals(_parent, null)) return _localScale;
                return Vector3.Scale(_parent.lossyScale, _localScale);
            }
        }

        public Quaternion rotation
        {
            get { return ReferenceEquals(_parent, null) ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = ReferenceEquals(_parent, null) ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        internal void CopyLocalFrom(Transform other)
        {
            _localPosition = other._localPosition;
            _localRotation = other._localRotation;
            _localScale = other._localScale;
        }
    }

    public sealed class RectTransform : Transform
    {
        /// <summary>Position of the pivot relative to the anchors; here the local x/y position.</summary>
        public Vector2 anchoredPosition
        {
            get { return new Vector2(_localPosition.x, _localPosition.y); }
            set { _localPosition = new Vector3(value.x, value.y, _localPosition.z); }
        }
    }
}
