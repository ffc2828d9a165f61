using System;
using System.Collections.Generic;
using UnityEngine;

namespace BELTELIO
{
    /// <summary>
    /// State machine over named states. ChangeState leaves the current state, enters the new one
    /// and then reports the change.
    /// </summary>
    public class BELTELIO_FSM<TKey, TState> where TState : IState
    {
        public Dictionary<TKey, TState> states { get; } = new Dictionary<TKey, TState>();
        public TState currState { get; set; }
        public TKey currStateName { get; set; }

        /// <summary>
        /// (from, to), raised after the new state's OnEnter.
        /// </summary>
        public event Action<TKey, TKey> OnStateChange = (a, b) => { };

        public void AddState(TKey name, TState state)
        {
            states[name] = state;
        }

        public void ChangeState(TKey name)
        {
            if (!states.TryGetValue(name, out TState next))
            {
                Debug.LogError($"不存在状态--{name}--无法切换。");
                return;
            }
            TKey from = currStateName;
            if (currState != null) currState.OnExit();
            currStateName = name;
            currState = next;
            next.OnEnter();
            OnStateChange(from, name);
        }

        public void OnUpdate()
        {
            if (currState != null) currState.OnUpdate();
        }
    }
}
