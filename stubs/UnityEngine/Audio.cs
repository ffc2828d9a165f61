// Stand-in for the Unity engine (headless): AudioClip (a named placeholder with a length) and
// AudioSource, which records what it plays: the music (a playing looping source) and the sounds
// played since the last EngineHost.Screen() print.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        [SerializeField] private float m_Length;

        /// <summary>Seconds; 0 for placeholders unless the asset gives it.</summary>
        public float length { get { return m_Length; } set { m_Length = value; } }
    }

    public sealed class AudioSource : Behaviour
    {
        internal static readonly List<string> SoundsSincePrint = new List<string>();

        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private bool m_Loop;
        [SerializeField] private float m_Volume = 1f;
        [SerializeField] private bool m_Mute;
        [SerializeField] private bool m_IgnoreListenerPause;
        [NonSerialized] private bool _playing;
        [NonSerialized] private float _playedFor;
        [NonSerialized] private readonly List<string> _oneShots = new List<string>();

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public bool mute { get { return m_Mute; } set { m_Mute = value; } }
        public bool ignoreListenerPause { get { return m_IgnoreListenerPause; } set { m_IgnoreListenerPause = value; } }
        public bool isPlaying { get { return _playing; } }

        /// <summary>Clip names this source played with PlayOneShot, oldest first.</summary>
        internal List<string> OneShots { get { return _oneShots; } }

        public void Play()
        {
            if (m_Clip == null) return;
            _playing = true;
            _playedFor = 0f;
            if (!m_Loop) Record(m_Clip.name);
        }

        public void Stop() { _playing = false; }
        public void Pause() { _playing = false; }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) return;
            _oneShots.Add(clip.name);
            Record(clip.name);
        }

        private void Record(string clipName)
        {
            if (!isActiveAndEnabled && _go != null && _go._inScene) return;
            SoundsSincePrint.Add(clipName);
        }

        internal void Tick(float dt)
        {
            if (!_playing || m_Loop) return;
            _playedFor += dt;
            if (m_Clip == null || _playedFor >= m_Clip.length) _playing = false;
        }

        internal static void Reset() { SoundsSincePrint.Clear(); }
    }
}
