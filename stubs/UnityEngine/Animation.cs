// Stand-in for the Unity engine (headless): AnimationClip (name, length, events), the animator
// controller (its clips) and Animator, which remembers the state it plays (Play, SetTrigger) and
// how far it is into it (speed-scaled time), and calls the clip's events by name on the scripts of
// its object as that time passes them. Nothing is animated.
using System;
using System.Reflection;

namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        [SerializeField] private float m_Length;

        /// <summary>Seconds (from the asset: {"name": "Idle", "length": 0.5}).</summary>
        public float length { get { return m_Length; } internal set { m_Length = value; } }

        [SerializeField] private AnimationEvent[] m_Events = new AnimationEvent[0];

        /// <summary>From the asset: "events": [{"time": 0.3, "functionName": "F_Ani_屏幕震动", "floatParameter": 0.2}].</summary>
        internal AnimationEvent[] events { get { return m_Events; } set { m_Events = value ?? new AnimationEvent[0]; } }
    }

    /// <summary>A call at a time of a clip: the function's name and the argument it takes.</summary>
    [Serializable]
    public sealed class AnimationEvent
    {
        public float time;
        public string functionName = "";
        public float floatParameter;
    }

    public class RuntimeAnimatorController : Object
    {
        [SerializeField] private AnimationClip[] m_AnimationClips = new AnimationClip[0];

        public AnimationClip[] animationClips
        {
            get { return m_AnimationClips; }
            internal set { m_AnimationClips = value ?? new AnimationClip[0]; }
        }

        internal AnimationClip Clip(string name)
        {
            foreach (AnimationClip c in m_AnimationClips) if (c != null && c.name == name) return c;
            return null;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string _name;
        internal float _time, _length;

        public bool IsName(string name) { return _name == name; }
        public float length { get { return _length; } }
        public float normalizedTime { get { return _length > 0f ? _time / _length : (_time > 0f ? 1f : 0f); } }
    }

    public sealed class Animator : Behaviour
    {
        [SerializeField] private RuntimeAnimatorController m_Controller;
        [NonSerialized] private float _speed = 1f;
        [NonSerialized] private string _state;
        [NonSerialized] private float _stateTime;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; _state = null; _stateTime = 0f; }
        }

        public float speed { get { return _speed; } set { _speed = value; } }

        /// <summary>The state playing: the last one Play or SetTrigger chose, else the controller's first clip.</summary>
        internal string State
        {
            get
            {
                if (_state == null && m_Controller != null && m_Controller.animationClips.Length > 0 && m_Controller.animationClips[0] != null)
                    return m_Controller.animationClips[0].name;
                return _state ?? "";
            }
        }

        public void Play(string stateName) { Play(stateName, -1, 0f); }

        /// <summary>Plays the state from its start (the game always passes normalizedTime 0).</summary>
        public void Play(string stateName, int layer, float normalizedTime)
        {
            _state = stateName;
            _stateTime = 0f;
        }

        /// <summary>Without a state machine, a trigger plays the clip of the same name when the controller has one.</summary>
        public void SetTrigger(string name)
        {
            if (m_Controller != null && m_Controller.Clip(name) != null) Play(name);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            string s = State;
            return new AnimatorStateInfo { _name = s, _time = _stateTime, _length = ClipLength(s) };
        }

        private float ClipLength(string name)
        {
            AnimationClip c = m_Controller == null ? null : m_Controller.Clip(name);
            return c == null ? 0f : c.length;
        }

        internal void Tick(float dt)
        {
            if (!isActiveAndEnabled) return;
            string state = State;
            float from = _stateTime;
            _stateTime += dt * _speed;
            AnimationClip c = m_Controller == null ? null : m_Controller.Clip(state);
            if (c == null || _stateTime <= from) return;
            foreach (AnimationEvent e in c.events)
            {
                if (e.time > _stateTime || (from > 0f ? e.time <= from : e.time < 0f)) continue;   // time 0 on the state's first frame
                Fire(e);
                if (State != state || _stateTime < from) return;   // an event played another state
            }
        }

        /// <summary>Calls the event's function on every script of the object that has it, with the argument its parameter takes.</summary>
        private void Fire(AnimationEvent e)
        {
            bool received = false;
            foreach (Component c in _go._components.ToArray())
            {
                if (c._destroyed || !(c is MonoBehaviour mb) || !mb._awoken) continue;
                foreach (MethodInfo mi in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    ParameterInfo[] ps = mi.GetParameters();
                    Type pt = ps.Length == 1 ? ps[0].ParameterType : null;
                    if (mi.Name != e.functionName || ps.Length > 1 || (pt != null && pt != typeof(float))) continue;
                    Engine.Call(mi, c, pt == null ? null : (object)e.floatParameter);
                    received = true;
                    break;
                }
            }
            if (!received) Debug.LogError("AnimationEvent '" + e.functionName + "' on animation '" + State + "' has no receiver!");
        }
    }
}
