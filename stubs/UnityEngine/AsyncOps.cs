// Stand-in for the Unity engine (headless): the queue of engine operations that finish a few
// frames later (asset loads, instantiations, scene loads and activations); ticked at the start
// of each EngineHost.Step.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class AsyncOps
    {
        private sealed class Op
        {
            public int Frames;
            public Action Done;
        }

        private static readonly List<Op> _ops = new List<Op>();

        internal static void Schedule(int frames, Action done) { _ops.Add(new Op { Frames = frames, Done = done }); }

        internal static void Reset() { _ops.Clear(); }

        internal static void Tick()
        {
            foreach (Op op in _ops.ToArray())
            {
                if (--op.Frames > 0) continue;
                _ops.Remove(op);
                Engine.Safe(op.Done);
            }
        }
    }
}
