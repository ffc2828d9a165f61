// Stand-in for the Unity engine (headless): UnityEvent / UnityAction. Listeners added from code
// are runtime state (not copied by Instantiate, as in the engine).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public class UnityEvent
    {
        [NonSerialized] private List<UnityAction> _calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { if (call != null) _calls.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction a in _calls.ToArray()) a();
        }
    }

    /// <summary>No code adds listeners to these (the game wires them in the editor only): Invoke reaches nobody.</summary>
    [Serializable]
    public class UnityEvent<T0>
    {
        public void Invoke(T0 arg0) { }
    }
}
