// Stand-in for the DOTween tween library: the static DOTween class (DOTween.To, DOTween.Sequence)
// and the updater. Every playing tween advances once a frame on EngineHost.AfterUpdate, by
// Time.deltaTime, or by Time.unscaledDeltaTime after SetUpdate(true). Ease: DOTween's default,
// out-quad. DOTween.KillAll() is the reset between runs; EngineHost.Reset calls it too.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Creates generic tweens and sequences and runs every playing tween.</summary>
    public static class DOTween
    {
        private static readonly List<Tween> _List_Playing = new List<Tween>();
        private static bool _已挂接;

        /// <summary>A tween of any float that a getter reads and a setter writes.</summary>
        public static TweenerCore<float> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            var t = new TweenerCore<float>(null, getter, setter, duration,
                (s, cur, k) => s + (endValue - s) * k);
            Register(t);
            return t;
        }

        /// <summary>An empty sequence; fill it with Append, Join and AppendInterval.</summary>
        public static Sequence Sequence()
        {
            var s = new Sequence();
            Register(s);
            return s;
        }

        /// <summary>Kills every tween (the host's reset between runs); returns how many.</summary>
        public static int KillAll()
        {
            int n = KillWhere(t => true);
            _List_Playing.Clear();
            return n;
        }

        internal static int KillWhere(Func<Tween, bool> match)
        {
            int n = 0;
            foreach (var t in _List_Playing.ToArray())
            {
                if (t._Active && match(t))
                {
                    n++;
                    t._Active = false;
                }
            }
            _List_Playing.RemoveAll(t => !t._Active);
            return n;
        }

        internal static void Register(Tween t)
        {
            if (!_已挂接)
            {
                _已挂接 = true;
                EngineHost.AfterUpdate += F_Update;
                EngineHost.Resetting += () => KillAll();
            }
            _List_Playing.Add(t);
        }

        internal static void Unregister(Tween t)
        {
            _List_Playing.Remove(t);
        }

        /// <summary>One frame for every playing tween.</summary>
        private static void F_Update()
        {
            if (_List_Playing.Count == 0)
            {
                return;
            }
            Exception first = null;
            foreach (var t in _List_Playing.ToArray())
            {
                if (!t._Active || t._Owner != null)
                {
                    continue;
                }
                try
                {
                    t.Advance(t._IsIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
                }
                catch (Exception e)
                {
                    // An OnComplete that throws does not stop the other tweens; the engine reports it.
                    first ??= e;
                }
            }
            _List_Playing.RemoveAll(t => !t._Active || t._Owner != null);
            if (first != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(first).Throw();
            }
        }

        internal static float EaseOutQuad(float t)
        {
            return -t * (t - 2f);
        }

        internal static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * t;
        }
    }
}
