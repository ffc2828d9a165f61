// Stand-in for the DOTween tween library: the tween types (Tween, Tweener, TweenerCore, Sequence)
// and the delegates. Tweens really interpolate, every frame, driven by DOTween's updater
// (DOTween.cs) on EngineHost.AfterUpdate.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Callback without arguments (OnComplete).</summary>
    public delegate void TweenCallback();

    /// <summary>How DOShakePosition picks its random directions.</summary>
    public enum ShakeRandomnessMode
    {
        /// <summary>Each new direction turns by a random angle within the randomness.</summary>
        Full
    }

    /// <summary>
    /// A running animation. Created by DOTween.To, DOTween.Sequence and the shortcut extensions;
    /// it plays on the next frames and is killed when it completes (or by Kill/DOKill).
    /// Time is scaled (Time.deltaTime) unless SetUpdate(true) picked unscaled time.
    /// </summary>
    public abstract class Tween
    {
        /// <summary>The object this tween animates (null for DOTween.To and sequences).</summary>
        internal object _Target;
        internal bool _IsIndependentUpdate;
        internal TweenCallback _OnComplete;
        internal float _Duration;
        internal float _Elapsed;
        /// <summary>False once killed or completed.</summary>
        internal bool _Active = true;
        internal bool _Completed;
        /// <summary>The sequence this tween was put in; it then only moves with that sequence.</summary>
        internal Sequence _Owner;

        /// <summary>The target as a UnityEngine.Object, so a destroyed one compares equal to null.</summary>
        internal bool TargetDestroyed()
        {
            if (_Target is UnityEngine.Object uo)
            {
                return uo == null;
            }
            return false;
        }

        /// <summary>Moves the tween to the given time (0..duration) and applies its value.</summary>
        internal abstract void Goto(float time);

        /// <summary>Top-level step of one frame; completes (and fires OnComplete) at the end.</summary>
        internal void Advance(float dt)
        {
            if (!_Active)
            {
                return;
            }
            if (TargetDestroyed())
            {
                _Active = false;
                return;
            }
            _Elapsed += dt;
            if (_Elapsed >= _Duration)
            {
                _Elapsed = _Duration;
            }
            Goto(_Elapsed);
            if (_Active && _Elapsed >= _Duration)
            {
                Finish();
            }
        }

        /// <summary>Marks the tween done and calls its OnComplete once.</summary>
        internal void Finish()
        {
            if (_Completed)
            {
                return;
            }
            _Completed = true;
            _Active = false;
            _OnComplete?.Invoke();
        }
    }

    /// <summary>A tween that animates one value between a start and an end.</summary>
    public abstract class Tweener : Tween
    {
        internal bool _Started;
    }

    /// <summary>
    /// A sequence of tweens: Append puts a tween after what is already there, Join runs it
    /// together with the last appended one, AppendInterval waits.
    /// </summary>
    public sealed class Sequence : Tween
    {
        internal sealed class Entry
        {
            public Tween Tween;
            public float Start;
        }

        internal readonly List<Entry> _Entries = new List<Entry>();
        internal float _LastStart;

        internal void Add(Tween t, float start)
        {
            if (t == null || t == this)
            {
                return;
            }
            // A tween put in a sequence no longer plays by itself.
            DOTween.Unregister(t);
            t._Owner = this;
            _Entries.Add(new Entry { Tween = t, Start = start });
            _LastStart = start;
            _Duration = Math.Max(_Duration, start + t._Duration);
        }

        internal override void Goto(float time)
        {
            foreach (var e in _Entries.ToArray())
            {
                var t = e.Tween;
                if (t._Completed || time < e.Start)
                {
                    continue;
                }
                if (!t._Active)
                {
                    continue;
                }
                if (t.TargetDestroyed())
                {
                    t._Active = false;
                    continue;
                }
                float local = Math.Min(time - e.Start, t._Duration);
                t._Elapsed = local;
                t.Goto(local);
                if (local >= t._Duration)
                {
                    t.Finish();
                }
                if (!_Active)
                {
                    // A callback killed this sequence.
                    return;
                }
            }
        }
    }
}

namespace DG.Tweening.Core
{
    /// <summary>Reads the value a tween starts from.</summary>
    public delegate T DOGetter<out T>();

    /// <summary>Writes the tweened value.</summary>
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// A tween of a T value towards an end value. The start value is read with the getter when the
    /// tween first plays (for a tween in a sequence: when the sequence reaches it).
    /// </summary>
    public class TweenerCore<T> : Tweener
    {
        internal readonly DOGetter<T> getter;
        internal readonly DOSetter<T> setter;
        internal T startValue;

        /// <summary>Value at eased progress t: (start, current, t) -> value to set.</summary>
        internal readonly Func<T, T, float, T> _Evaluate;

        internal TweenerCore(object target, DOGetter<T> getter, DOSetter<T> setter, float duration,
            Func<T, T, float, T> evaluate)
        {
            _Target = target;
            this.getter = getter;
            this.setter = setter;
            _Duration = Math.Max(0f, duration);
            _Evaluate = evaluate;
        }

        internal override void Goto(float time)
        {
            try
            {
                if (!_Started)
                {
                    _Started = true;
                    startValue = getter();
                }
                float t = _Duration > 0f ? Math.Clamp(time / _Duration, 0f, 1f) : 1f;
                setter(_Evaluate(startValue, getter(), DOTween.EaseOutQuad(t)));
            }
            catch (Exception e)
            {
                // As DOTween's safe mode: a tween whose getter or setter fails stops (with a warning).
                _Active = false;
                Console.Error.WriteLine("DOTween: a tween was killed because its getter/setter threw: " + e.Message);
            }
        }
    }

    /// <summary>Position shake: random offsets around the start that settle back to it.</summary>
    internal sealed class ShakeTweener : Tweener
    {
        private readonly Transform _Tsf;
        private readonly float _Strength;
        private readonly int _Vibrato;
        private readonly float _Randomness;
        private Vector3 _StartPos;
        private Vector2[] _Points;

        internal ShakeTweener(object target, Transform tsf, float duration, float strength, int vibrato, float randomness)
        {
            _Target = target;
            _Tsf = tsf;
            _Duration = Math.Max(0f, duration);
            _Strength = strength;
            _Vibrato = vibrato;
            _Randomness = randomness;
        }

        private void Startup()
        {
            _StartPos = _Tsf.localPosition;
            // vibrato shakes per second, fading out; at least one offset, then back to the start.
            int n = Math.Max(1, (int)Math.Round(_Vibrato * _Duration));
            _Points = new Vector2[n + 2];
            _Points[0] = new Vector2(0, 0);
            float angle = UnityEngine.Random.Range(0f, 360f);
            for (int i = 1; i <= n; i++)
            {
                float size = _Strength * (n - i + 1) / n;
                angle += 180f + UnityEngine.Random.Range(-_Randomness, _Randomness);
                double rad = angle * Math.PI / 180.0;
                _Points[i] = new Vector2((float)Math.Cos(rad) * size, (float)Math.Sin(rad) * size);
            }
            _Points[n + 1] = new Vector2(0, 0);
        }

        internal override void Goto(float time)
        {
            try
            {
                if (!_Started)
                {
                    _Started = true;
                    Startup();
                }
                float t = _Duration > 0f ? Math.Clamp(time / _Duration, 0f, 1f) : 1f;
                float f = t * (_Points.Length - 1);
                int i = Math.Min((int)f, _Points.Length - 2);
                float k = f - i;
                float x = _Points[i].x + (_Points[i + 1].x - _Points[i].x) * k;
                float y = _Points[i].y + (_Points[i + 1].y - _Points[i].y) * k;
                var p = new Vector3(_StartPos.x + x, _StartPos.y + y, _StartPos.z);
                if (t >= 1f)
                {
                    p = _StartPos;
                }
                _Tsf.localPosition = p;
            }
            catch (Exception)
            {
                _Active = false;
            }
        }
    }
}
