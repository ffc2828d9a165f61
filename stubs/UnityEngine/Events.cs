// Stand-in for the Unity engine (headless): UnityEvent / UnityAction. Listeners added from code
// are runtime state (not copied by Instantiate, as in the engine). The persistent calls that an
// asset lists (the calls wired in the Inspector) are serialized: Instantiate copies them with their
// targets remapped to the copies, and Invoke runs them before the runtime listeners, as the engine does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>
    /// One call wired in an asset: {"target": "#Path/In/Prefab", "type": "C_二进墙", "method":
    /// "F_打开二进墙"}: a method of that component on the target; a method with one parameter gets
    /// the event's own argument.
    /// </summary>
    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string type;
        public string method;

        internal void Invoke(object[] eventArgs)
        {
            if (Object.IsDead(target)) return;
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            Object obj = go.GetComponent(AssetLoader.ResolveType(type));
            foreach (MethodInfo m in obj.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name != method || ps.Length > 1) continue;
                m.Invoke(obj, ps.Length == 0 ? null : eventArgs);
                return;
            }
            Debug.LogError("UnityEvent: " + obj.GetType().Name + " has no method " + method);
        }
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        public List<PersistentCall> calls = new List<PersistentCall>();

        protected void InvokePersistent(params object[] eventArgs)
        {
            foreach (PersistentCall c in calls.ToArray()) c.Invoke(eventArgs);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        [NonSerialized] private List<UnityAction> _calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { if (call != null) _calls.Add(call); }

        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction a in _calls.ToArray()) a();
        }
    }

    /// <summary>No code adds listeners to these (the game wires them in the editor only).</summary>
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
        }
    }
}
