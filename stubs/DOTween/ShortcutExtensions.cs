// Stand-in for the DOTween tween library: the shortcut extensions on engine components that the
// game calls (DOKill, DOMove, DOScale, DOShakePosition, DOOrthoSize).
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Tweens created straight from a component.</summary>
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Kills the playing tweens whose target is this component, its transform or its gameObject
        /// (tweens inside a sequence move with the sequence and are left alone); returns how many.
        /// They stop where they are (the game never asks for complete).
        /// </summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            if ((UnityEngine.Object)target == null)
            {
                return DOTween.KillWhere(t => ReferenceEquals(t._Target, target) && target is not null);
            }
            object tsf = target.transform;
            object go = target.gameObject;
            return DOTween.KillWhere(t => t._Target != null
                && (ReferenceEquals(t._Target, target) || ReferenceEquals(t._Target, tsf) || ReferenceEquals(t._Target, go)));
        }

        /// <summary>Moves the world position to endValue.</summary>
        public static TweenerCore<Vector3> DOMove(this Transform target, Vector3 endValue, float duration)
        {
            var t = new TweenerCore<Vector3>(target, () => target.position, v => target.position = v,
                duration, (s, cur, k) => new Vector3(
                    DOTween.Lerp(s.x, endValue.x, k), DOTween.Lerp(s.y, endValue.y, k), DOTween.Lerp(s.z, endValue.z, k)));
            DOTween.Register(t);
            return t;
        }

        /// <summary>Scales the local scale uniformly to endValue on every axis.</summary>
        public static TweenerCore<Vector3> DOScale(this Transform target, float endValue, float duration)
        {
            var t = new TweenerCore<Vector3>(target, () => target.localScale, v => target.localScale = v,
                duration, (s, cur, k) => new Vector3(
                    DOTween.Lerp(s.x, endValue, k), DOTween.Lerp(s.y, endValue, k), DOTween.Lerp(s.z, endValue, k)));
            DOTween.Register(t);
            return t;
        }

        /// <summary>Shakes the camera's local position, fading out, then puts it back where it started.</summary>
        public static Tweener DOShakePosition(this Camera target, float duration, float strength, int vibrato,
            float randomness, bool fadeOut)
        {
            var t = new ShakeTweener(target, target.transform, duration, strength, vibrato, randomness);
            DOTween.Register(t);
            return t;
        }

        /// <summary>Shakes the local position in x and y, fading out, then puts it back where it started.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato,
            float randomness, bool snapping, ShakeRandomnessMode randomnessMode)
        {
            var t = new ShakeTweener(target, target, duration, strength, vibrato, randomness);
            DOTween.Register(t);
            return t;
        }

        /// <summary>Changes the orthographic size to endValue.</summary>
        public static TweenerCore<float> DOOrthoSize(this Camera target, float endValue, float duration)
        {
            var t = new TweenerCore<float>(target, () => target.orthographicSize,
                v => target.orthographicSize = v, duration, (s, cur, k) => DOTween.Lerp(s, endValue, k));
            DOTween.Register(t);
            return t;
        }
    }
}
