// Stand-in for the Unity engine (headless): AudioClip (a named placeholder) and
// AudioSource, which records what it plays: the music (a playing looping source) and the sounds
// played since the last EngineHost.Screen() print. With playOnAwake it plays its clip when its object
// becomes active in the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        internal static readonly List<string> SoundsSincePrint = new List<string>();

        [SerializeField] private AudioClip m_Clip;
        [SerializeField] private bool m_Loop;
        [SerializeField] private bool m_IgnoreListenerPause;
        [SerializeField] private bool m_PlayOnAwake = true;
        [NonSerialized] private bool _playing;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public bool ignoreListenerPause { get { return m_IgnoreListenerPause; } set { m_IgnoreListenerPause = value; } }
        public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
        public bool isPlaying { get { return _playing; } }

        internal void OnActivated() { if (m_PlayOnAwake && enabled) Play(); }

        public void Play()
        {
            if (m_Clip == null) return;
            _playing = true;
            if (!m_Loop) Record(m_Clip.name);
        }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) return;
            Record(clip.name);
        }

        private void Record(string clipName)
        {
            if (!isActiveAndEnabled && _go != null && _go._inScene) return;
            SoundsSincePrint.Add(clipName);
        }

        internal static void Reset() { SoundsSincePrint.Clear(); }
    }
}
