// Stand-in for the DOTween tween library: the shortcut extensions on engine components that the
// game calls (DOKill, DOMove, DOScale, DOShakePosition, DOOrthoSize).
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Tweens created straight from a component.</summary>
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Kills the playing tweens whose target is this component, its transform or its gameObject
        /// (tweens inside a sequence move with the sequence and are left alone); returns how many.
        /// With complete they first jump to their end values and call OnComplete.
        /// </summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            if ((UnityEngine.Object)target == null)
            {
                return DOTween.KillWhere(t => ReferenceEquals(t._Target, target) && target is not null, complete);
            }
            object tsf = target.transform;
            object go = target.gameObject;
            return DOTween.KillWhere(t => t._Target != null
                && (ReferenceEquals(t._Target, target) || ReferenceEquals(t._Target, tsf) || ReferenceEquals(t._Target, go)),
                complete);
        }

        /// <summary>Moves the world position to endValue.</summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = new TweenerCore<Vector3, Vector3, VectorOptions>(target, () => target.position, v => target.position = v,
                endValue, duration, (s, cur, k) => Snap(new Vector3(
                    DOTween.Lerp(s.x, endValue.x, k), DOTween.Lerp(s.y, endValue.y, k), DOTween.Lerp(s.z, endValue.z, k)), snapping));
            t.plugOptions.snapping = snapping;
            DOTween.Register(t);
            return t;
        }

        /// <summary>Scales the local scale uniformly to endValue on every axis.</summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            var end = new Vector3(endValue, endValue, endValue);
            var t = new TweenerCore<Vector3, Vector3, VectorOptions>(target, () => target.localScale, v => target.localScale = v,
                end, duration, (s, cur, k) => new Vector3(
                    DOTween.Lerp(s.x, endValue, k), DOTween.Lerp(s.y, endValue, k), DOTween.Lerp(s.z, endValue, k)));
            DOTween.Register(t);
            return t;
        }

        /// <summary>Shakes the camera's local position, then puts it back where it started.</summary>
        public static Tweener DOShakePosition(this Camera target, float duration, float strength = 3f, int vibrato = 10,
            float randomness = 90f, bool fadeOut = true, ShakeRandomnessMode randomnessMode = ShakeRandomnessMode.Full)
        {
            var t = new ShakeTweener(target, target.transform, duration, strength, vibrato, randomness, false, fadeOut, randomnessMode);
            DOTween.Register(t);
            return t;
        }

        /// <summary>Shakes the local position in x and y, then puts it back where it started.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10,
            float randomness = 90f, bool snapping = false, bool fadeOut = true, ShakeRandomnessMode randomnessMode = ShakeRandomnessMode.Full)
        {
            var t = new ShakeTweener(target, target, duration, strength, vibrato, randomness, snapping, fadeOut, randomnessMode);
            DOTween.Register(t);
            return t;
        }

        /// <summary>Changes the orthographic size to endValue.</summary>
        public static TweenerCore<float, float, FloatOptions> DOOrthoSize(this Camera target, float endValue, float duration)
        {
            var t = new TweenerCore<float, float, FloatOptions>(target, () => target.orthographicSize,
                v => target.orthographicSize = v, endValue, duration, (s, cur, k) => DOTween.Lerp(s, endValue, k));
            DOTween.Register(t);
            return t;
        }

        internal static Vector3 Snap(Vector3 v, bool snapping)
        {
            if (!snapping)
            {
                return v;
            }
            return new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
        }
    }
}
