// Stand-in for the Unity engine (headless): coroutines and their yield instructions
// (null, WaitForSeconds, WaitForSecondsRealtime, WaitForEndOfFrame, nested IEnumerator, Coroutine,
// AsyncOperation, CustomYieldInstruction) and the runner that EngineHost.Step resumes each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly float _wait;
        private double _until = -1;

        public WaitForSecondsRealtime(float time) { _wait = time; _until = Time._unscaledTime + time; }

        public override bool keepWaiting
        {
            get
            {
                if (_until < 0) _until = Time._unscaledTime + _wait;
                if (Time._unscaledTime + 1e-5 < _until) return true;
                _until = -1;
                return false;
            }
        }
    }

    /// <summary>Handle of a running coroutine (yield it to wait for its end).</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal bool _done;
        internal int _kind;            // 0 next frame, 1 seconds, 2 end of frame, 3 wait object
        internal double _until;
        internal int _frame;           // frame in which it last yielded
        internal int _eofPhase;
        internal object _waitFor;
        internal Coroutine() { }
    }

    /// <summary>An engine operation that finishes later (scene activation, ...).</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal bool _isDone;

        /// <summary>
        /// Unlike Unity's AsyncOperation, which also has progress, allowSceneActivation, priority
        /// and a completed event, this stub exposes only isDone, and that stays false until Finish
        /// is called.
        /// </summary>
        public bool isDone { get { return _isDone; } }

        internal void Finish() { _isDone = true; }
    }

    internal static class Coroutines
    {
        internal static readonly List<Coroutine> _all = new List<Coroutine>();
        private static int _eofPhase;

        internal static void Reset() { _all.Clear(); _eofPhase = 0; }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { _owner = owner };
            co._stack.Push(routine);
            _all.Add(co);
            Advance(co);
            return co;
        }

        internal static void Stop(MonoBehaviour owner, Coroutine co)
        {
            if (co == null) return;
            if (co._owner == owner) co._done = true;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in _all)
                if (ReferenceEquals(co._owner, owner)) co._done = true;
        }

        private static bool Ready(Coroutine co)
        {
            if (co._kind == 2) return false;
            if (Time._frameCount <= co._frame) return false;
            switch (co._kind)
            {
                case 1: return Time._time + 1e-5 >= co._until;
                case 3:
                    object w = co._waitFor;
                    if (w is Coroutine c) return c._done;
                    if (w is AsyncOperation op) return op.isDone;
                    if (w is CustomYieldInstruction cy) return !cy.keepWaiting;
                    return true;
                default: return true;
            }
        }

        /// <summary>Resumes every coroutine whose wait is over (the per-frame phase after Update).</summary>
        internal static void Tick()
        {
            int n = _all.Count;
            for (int i = 0; i < n && i < _all.Count; i++)
            {
                Coroutine co = _all[i];
                if (co._done) continue;
                if (Ready(co)) Advance(co);
            }
            _all.RemoveAll(c => c._done);
        }

        internal static void EndOfFrame()
        {
            _eofPhase++;
            int n = _all.Count;
            for (int i = 0; i < n && i < _all.Count; i++)
            {
                Coroutine co = _all[i];
                if (co._done || co._kind != 2 || co._eofPhase >= _eofPhase) continue;
                Advance(co);
            }
            _all.RemoveAll(c => c._done);
        }

        private static void Advance(Coroutine co)
        {
            while (!co._done)
            {
                if (co._owner == null || !co._owner.gameObject.activeInHierarchy) { co._done = true; return; }
                IEnumerator top = co._stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Engine.Report(e);
                    co._done = true;
                    return;
                }
                if (co._done) return;
                if (!moved)
                {
                    co._stack.Pop();
                    if (co._stack.Count == 0) { co._done = true; return; }
                    continue;
                }
                object y = top.Current;
                co._frame = Time._frameCount;
                co._waitFor = null;
                if (y == null) { co._kind = 0; return; }
                if (y is WaitForSeconds ws) { co._kind = 1; co._until = Time._time + ws._seconds; return; }
                if (y is WaitForEndOfFrame) { co._kind = 2; co._eofPhase = _eofPhase; return; }
                if (y is Coroutine || y is AsyncOperation || y is CustomYieldInstruction)
                {
                    co._kind = 3; co._waitFor = y; return;
                }
                if (y is IEnumerator nested) { co._stack.Push(nested); continue; }
                co._kind = 0;
                return;
            }
        }
    }
}
