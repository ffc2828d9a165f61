// Stand-in for the Unity engine (headless): UnityEvent / UnityAction. Listeners added from code
// are runtime state (not copied by Instantiate, as in the engine).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        public void RemoveAllListeners() { ClearListeners(); }
        internal abstract void ClearListeners();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        [NonSerialized] private List<UnityAction> _calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { if (call != null) _calls.Add(call); }
        public void RemoveListener(UnityAction call) { _calls.Remove(call); }
        internal override void ClearListeners() { _calls.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction a in _calls.ToArray()) a();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        [NonSerialized] private List<UnityAction<T0>> _calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { if (call != null) _calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { _calls.Remove(call); }
        internal override void ClearListeners() { _calls.Clear(); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> a in _calls.ToArray()) a(arg0);
        }
    }
}
