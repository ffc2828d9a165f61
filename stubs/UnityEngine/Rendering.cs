// Stand-in for the Unity engine (headless): rendering components as plain state (SpriteRenderer,
// TrailRenderer, ParticleSystem, Camera) and the art placeholder Sprite. Nothing is drawn;
// EngineHost.Screen() prints what would be seen.
using System;

namespace UnityEngine
{
    /// <summary>Art placeholder: only its name is known.</summary>
    public sealed class Sprite : Object { }

    public sealed class SpriteRenderer : Component
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Color m_Color = Color.white;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public sealed class TrailRenderer : Component
    {
        [SerializeField] private bool m_Emitting = true;

        public bool emitting { get { return m_Emitting; } set { m_Emitting = value; } }
    }

    public enum ParticleSystemStopBehavior
    {
        StopEmitting = 1
    }

    /// <summary>Nothing is drawn and nobody asks whether it plays: Play and Stop change nothing.</summary>
    public sealed class ParticleSystem : Component
    {
        public void Play() { }

        public void Stop() { }

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) { }
    }

    public sealed class Camera : Behaviour
    {
        internal const float ScreenWidth = 1920f, ScreenHeight = 1080f;

        [SerializeField] private float m_OrthographicSize = 5f;
        [SerializeField] private bool m_Orthographic = true;
        [NonSerialized] private readonly float _aspect = 16f / 9f;

        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float aspect { get { return _aspect; } }

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.OthersOf<Camera>())
                    if (c.isActiveAndEnabled && c.gameObject.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        /// <summary>Screen is 1920x1080 pixels, origin bottom-left; z is the distance from the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float h = m_OrthographicSize * 2f, w = h * _aspect;
            return new Vector3((position.x - c.x) / w * ScreenWidth + ScreenWidth / 2f,
                               (position.y - c.y) / h * ScreenHeight + ScreenHeight / 2f,
                               position.z - c.z);
        }
    }
}

namespace UnityEngine.Rendering.Universal
{
    /// <summary>2D light (URP): its intensity is plain state.</summary>
    public sealed class Light2D : Behaviour
    {
        [SerializeField] private float m_Intensity = 1f;

        public float intensity { get { return m_Intensity; } set { m_Intensity = value; } }
    }
}
