// Stand-in for the Unity engine (headless): MonoBehaviour, the base of game scripts. The engine
// calls its messages (Awake, OnEnable, Start, Update, ...) by name; it runs coroutines and Invoke
// timers for it.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool _awoken;
        [NonSerialized] internal bool _started;
        [NonSerialized] internal bool _onEnableCalled;   // OnEnable ran and OnDisable not yet
        [NonSerialized] internal bool _startQueued;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (ReferenceEquals(_go, null) || !_go.activeInHierarchy || _destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutines.Start(this, routine);
        }

        public void StopCoroutine(Coroutine routine) { Coroutines.Stop(this, routine); }
        public void StopAllCoroutines() { Coroutines.StopAll(this); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
    }
}
