// Stand-in for the Unity engine (headless): rendering components as plain state (Renderer,
// SpriteRenderer, TrailRenderer, ParticleSystem, Camera) and the art placeholders (Sprite,
// Texture). Nothing is drawn; EngineHost.Screen() prints what would be seen.
using System;

namespace UnityEngine
{
    /// <summary>Art placeholder: only its name is known.</summary>
    public class Texture : Object { }

    /// <summary>Art placeholder: only its name is known.</summary>
    public sealed class Sprite : Object { }

    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_FlipX;
        [SerializeField] private bool m_FlipY;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
        public bool flipX { get { return m_FlipX; } set { m_FlipX = value; } }
        public bool flipY { get { return m_FlipY; } set { m_FlipY = value; } }
    }

    public sealed class TrailRenderer : Renderer
    {
        [SerializeField] private bool m_Emitting = true;

        public bool emitting { get { return m_Emitting; } set { m_Emitting = value; } }
    }

    public enum ParticleSystemStopBehavior
    {
        StopEmittingAndClear = 0,
        StopEmitting = 1
    }

    public sealed class ParticleSystem : Component
    {
        [NonSerialized] private bool _playing;

        public bool isPlaying { get { return _playing; } }

        public void Play() { Play(true); }
        public void Play(bool withChildren)
        {
            _playing = true;
            if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) p._playing = true;
        }

        public void Stop() { Stop(true, ParticleSystemStopBehavior.StopEmitting); }
        public void Stop(bool withChildren) { Stop(withChildren, ParticleSystemStopBehavior.StopEmitting); }

        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior)
        {
            _playing = false;
            if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p._playing = false;
        }
    }

    public sealed class Camera : Behaviour
    {
        internal const float ScreenWidth = 1920f, ScreenHeight = 1080f;

        [SerializeField] private float m_OrthographicSize = 5f;
        [SerializeField] private bool m_Orthographic = true;
        [NonSerialized] private float _aspect = 16f / 9f;

        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
        public float aspect { get { return _aspect; } set { _aspect = value; } }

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

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float h = m_OrthographicSize * 2f, w = h * _aspect;
            return new Vector3((position.x - ScreenWidth / 2f) / ScreenWidth * w + c.x,
                               (position.y - ScreenHeight / 2f) / ScreenHeight * h + c.y,
                               position.z + c.z);
        }
    }
}

namespace UnityEngine.Rendering.Universal
{
    /// <summary>2D light (URP): its intensity is plain state.</summary>
    public sealed class Light2D : Behaviour
    {
        [SerializeField] private float m_Intensity = 1f;
        [SerializeField] private Color m_Color = Color.white;

        public float intensity { get { return m_Intensity; } set { m_Intensity = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }
    }
}
