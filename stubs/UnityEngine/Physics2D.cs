// Stand-in for the Unity engine (headless): 2D physics for a top-down game (no gravity).
// Rigidbody2D velocity integration with drag, box and circle colliders (axis-aligned, scaled by
// lossyScale), trigger and collision messages between overlapping colliders with a simple
// push-out, the layer collision matrix, and Raycast / Overlap queries.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic = 0,
        Kinematic = 1,
        Static = 2
    }

    public sealed class Rigidbody2D : Component
    {
        [NonSerialized] private Vector2 _velocity;
        [SerializeField] private float m_LinearDrag;
        [SerializeField] private float m_Mass = 1f;
        [SerializeField] private RigidbodyType2D m_BodyType = RigidbodyType2D.Dynamic;
        [SerializeField] private bool m_Simulated = true;

        public Vector2 velocity { get { return _velocity; } set { _velocity = value; } }
        public float drag { get { return m_LinearDrag; } set { m_LinearDrag = value < 0f ? 0f : value; } }
        public float mass { get { return m_Mass; } set { m_Mass = value <= 0f ? 0.0001f : value; } }
        public RigidbodyType2D bodyType { get { return m_BodyType; } set { m_BodyType = value; if (value == RigidbodyType2D.Static) _velocity = Vector2.zero; } }
        public bool isKinematic { get { return m_BodyType == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }
        public bool simulated { get { return m_Simulated; } set { m_Simulated = value; } }
    }

    [Serializable]
    public struct Bounds
    {
        private Vector3 m_Center;
        private Vector3 m_Extents;

        public Bounds(Vector3 center, Vector3 size) { m_Center = center; m_Extents = size * 0.5f; }

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Extents * 2f; } set { m_Extents = value * 0.5f; } }
        public Vector3 extents { get { return m_Extents; } set { m_Extents = value; } }
        public Vector3 min { get { return m_Center - m_Extents; } }
        public Vector3 max { get { return m_Center + m_Extents; } }

        public bool Contains(Vector3 point)
        {
            Vector3 a = min, b = max;
            return point.x >= a.x && point.x <= b.x && point.y >= a.y && point.y <= b.y && point.z >= a.z && point.z <= b.z;
        }
    }

    public class Collider2D : Behaviour
    {
        [SerializeField] private bool m_IsTrigger;
        [SerializeField] private Vector2 m_Offset;

        public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }
        public Vector2 offset { get { return m_Offset; } set { m_Offset = value; } }

        public Rigidbody2D attachedRigidbody
        {
            get { return ReferenceEquals(_go, null) ? null : _go.GetComponentInParent<Rigidbody2D>(true); }
        }

        internal Vector2 WorldCenter
        {
            get
            {
                Transform t = transform;
                Vector3 s = t.lossyScale;
                Vector3 p = t.position;
                return new Vector2(p.x + m_Offset.x * s.x, p.y + m_Offset.y * s.y);
            }
        }

        internal virtual Vector2 HalfExtents { get { return Vector2.zero; } }

        internal virtual bool IsCircle { get { return false; } }
        internal virtual float WorldRadius { get { return 0f; } }

        public Bounds bounds
        {
            get
            {
                Vector2 c = WorldCenter, h = HalfExtents;
                return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(h.x * 2f, h.y * 2f, 0f));
            }
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        [SerializeField] private Vector2 m_Size = new Vector2(1f, 1f);

        public Vector2 size { get { return m_Size; } set { m_Size = value; } }

        internal override Vector2 HalfExtents
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector2(Math.Abs(m_Size.x * s.x) * 0.5f, Math.Abs(m_Size.y * s.y) * 0.5f);
            }
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        [SerializeField] private float m_Radius = 0.5f;

        public float radius { get { return m_Radius; } set { m_Radius = value; } }

        internal override bool IsCircle { get { return true; } }

        internal override float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return m_Radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            }
        }

        internal override Vector2 HalfExtents { get { float r = WorldRadius; return new Vector2(r, r); } }
    }

    public struct ContactPoint2D
    {
        internal Vector2 _point, _normal;
        internal Collider2D _collider, _otherCollider;

        public Vector2 point { get { return _point; } }
        public Vector2 normal { get { return _normal; } }
        public Collider2D collider { get { return _collider; } }
        public Collider2D otherCollider { get { return _otherCollider; } }
    }

    /// <summary>What a collision message receives: "collider" is the other object's collider.</summary>
    public class Collision2D
    {
        internal Collider2D _collider, _otherCollider;
        internal ContactPoint2D[] _contacts = new ContactPoint2D[0];

        public Collider2D collider { get { return _collider; } }
        public Collider2D otherCollider { get { return _otherCollider; } }
        public Rigidbody2D rigidbody { get { return _collider == null ? null : _collider.attachedRigidbody; } }
        public Rigidbody2D otherRigidbody { get { return _otherCollider == null ? null : _otherCollider.attachedRigidbody; } }
        public GameObject gameObject { get { return _collider == null ? null : _collider.gameObject; } }
        public Transform transform { get { return _collider == null ? null : _collider.transform; } }
        public ContactPoint2D[] contacts { get { return _contacts; } }
        public int contactCount { get { return _contacts.Length; } }
    }

    public struct RaycastHit2D
    {
        internal Collider2D _collider;
        internal Vector2 _point, _normal;
        internal float _distance, _fraction;

        public Collider2D collider { get { return _collider; } }
        public Vector2 point { get { return _point; } set { _point = value; } }
        public Vector2 normal { get { return _normal; } set { _normal = value; } }
        public float distance { get { return _distance; } set { _distance = value; } }
        public float fraction { get { return _fraction; } set { _fraction = value; } }
        public Transform transform { get { return _collider == null ? null : _collider.transform; } }
        public Rigidbody2D rigidbody { get { return _collider == null ? null : _collider.attachedRigidbody; } }

        public static implicit operator bool(RaycastHit2D hit) { return hit._collider != null; }
    }

    public class Physics2D
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~(1 << 2);
        public const int AllLayers = -1;

        public static bool queriesHitTriggers { get; set; } = true;

        public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            if (layer1 < 0 || layer1 > 31 || layer2 < 0 || layer2 > 31) throw new ArgumentOutOfRangeException("layer", "Layer numbers must be between 0 and 31.");
            PhysicsWorld.Ignore[layer1, layer2] = ignore;
            PhysicsWorld.Ignore[layer2, layer1] = ignore;
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) { return PhysicsWorld.Ignore[layer1 & 31, layer2 & 31]; }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return Raycast(origin, direction, distance, DefaultRaycastLayers); }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return PhysicsWorld.Raycast(origin, direction, distance, layerMask);
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) { return OverlapCircleAll(point, radius, DefaultRaycastLayers); }
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            return PhysicsWorld.Overlap(layerMask, c => PhysicsWorld.CircleTouches(c, point, radius)).ToArray();
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius) { return OverlapCircle(point, radius, DefaultRaycastLayers); }
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            Collider2D[] all = OverlapCircleAll(point, radius, layerMask);
            return all.Length > 0 ? all[0] : null;
        }

        public static Collider2D[] OverlapPointAll(Vector2 point) { return OverlapPointAll(point, DefaultRaycastLayers); }
        public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask)
        {
            return PhysicsWorld.Overlap(layerMask, c => PhysicsWorld.CircleTouches(c, point, 0f)).ToArray();
        }

        public static Collider2D OverlapPoint(Vector2 point) { return OverlapPoint(point, DefaultRaycastLayers); }
        public static Collider2D OverlapPoint(Vector2 point, int layerMask)
        {
            Collider2D[] all = OverlapPointAll(point, layerMask);
            return all.Length > 0 ? all[0] : null;
        }

        /// <summary>The box is axis-aligned here: angle is ignored.</summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle) { return OverlapBoxAll(point, size, angle, DefaultRaycastLayers); }
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask)
        {
            Vector2 h = new Vector2(Math.Abs(size.x) * 0.5f, Math.Abs(size.y) * 0.5f);
            return PhysicsWorld.Overlap(layerMask, c => PhysicsWorld.BoxTouches(c, point, h)).ToArray();
        }

        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle) { return OverlapBox(point, size, angle, DefaultRaycastLayers); }
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask)
        {
            Collider2D[] all = OverlapBoxAll(point, size, angle, layerMask);
            return all.Length > 0 ? all[0] : null;
        }
    }
}
