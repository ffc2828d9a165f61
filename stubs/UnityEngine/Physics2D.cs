// Stand-in for the Unity engine (headless): 2D physics for a top-down game (no gravity).
// Rigidbody2D velocity integration with drag, box and circle colliders (axis-aligned, scaled by
// lossyScale), trigger and collision messages between overlapping colliders with a simple
// push-out, the layer collision matrix, and Raycast / Overlap queries.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity's enum also has Static = 2, which this stub leaves out.
    /// </summary>
    public enum RigidbodyType2D
    {
        Dynamic = 0,
        Kinematic = 1
    }

    public sealed class Rigidbody2D : Component
    {
        [NonSerialized] private Vector2 _velocity;
        [SerializeField] private float m_LinearDrag;
        [SerializeField] private float m_Mass = 1f;
        [SerializeField] private RigidbodyType2D m_BodyType = RigidbodyType2D.Dynamic;

        public Vector2 velocity { get { return _velocity; } set { _velocity = value; } }
        public float drag { get { return m_LinearDrag; } set { m_LinearDrag = value < 0f ? 0f : value; } }
        public float mass { get { return m_Mass; } set { m_Mass = value <= 0f ? 0.0001f : value; } }
        public RigidbodyType2D bodyType { get { return m_BodyType; } set { m_BodyType = value; } }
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

        /// <summary>
        /// The offset is scaled but not turned by the object's rotation here, where Unity rotates
        /// the offset with its object.
        /// </summary>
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
    }

    public sealed class BoxCollider2D : Collider2D
    {
        [SerializeField] private Vector2 m_Size = new Vector2(1f, 1f);

        public Vector2 size { get { return m_Size; } set { m_Size = value; } }

        /// <summary>
        /// The box ignores rotation and stays aligned with the axes, unlike Unity's BoxCollider2D,
        /// which turns with its object.
        /// </summary>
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

    /// <summary>
    /// Only the normal is set here; Unity's contact point also gives the point, the separation and
    /// the colliders involved.
    /// </summary>
    public struct ContactPoint2D
    {
        internal Vector2 _normal;

        public Vector2 normal { get { return _normal; } }
    }

    /// <summary>What a collision message receives: "transform" is the other object's.</summary>
    public class Collision2D
    {
        internal Collider2D _collider;
        internal ContactPoint2D[] _contacts = new ContactPoint2D[0];

        public Transform transform { get { return _collider == null ? null : _collider.transform; } }
        public ContactPoint2D[] contacts { get { return _contacts; } }
    }

    public struct RaycastHit2D
    {
        internal Collider2D _collider;
        internal Vector2 _point;

        public Collider2D collider { get { return _collider; } }
        public Vector2 point { get { return _point; } }

        public static implicit operator bool(RaycastHit2D hit) { return hit._collider != null; }
    }

    public class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool queriesHitTriggers { get; set; } = true;

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            PhysicsWorld.Ignore[layer1, layer2] = ignore;
            PhysicsWorld.Ignore[layer2, layer1] = ignore;
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            return PhysicsWorld.Raycast(origin, direction, distance, layerMask);
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            return PhysicsWorld.Overlap(DefaultRaycastLayers, c => PhysicsWorld.CircleTouches(c, point, radius)).ToArray();
        }
    }
}
