// Stand-in for the DOTween tween library: its UI module (DOAnchorPosY on a RectTransform, DOFade
// on an Image and a CanvasGroup, DOValue on a Slider), tweening those values for real.
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>Tweens of UI components.</summary>
    public static class DOTweenModuleUI
    {
        /// <summary>Moves anchoredPosition.y to endValue; x is left as it is.</summary>
        public static TweenerCore<Vector2> DOAnchorPosY(this RectTransform target, float endValue, float duration)
        {
            var t = new TweenerCore<Vector2>(target, () => target.anchoredPosition,
                v => target.anchoredPosition = v, duration, (s, cur, k) => new Vector2(cur.x, DOTween.Lerp(s.y, endValue, k)));
            DOTween.Register(t);
            return t;
        }

        /// <summary>Changes only the Image's alpha to endValue.</summary>
        public static TweenerCore<Color> DOFade(this Image target, float endValue, float duration)
        {
            var t = new TweenerCore<Color>(target, () => target.color, c => target.color = c,
                duration, (s, cur, k) => new Color(cur.r, cur.g, cur.b, DOTween.Lerp(s.a, endValue, k)));
            DOTween.Register(t);
            return t;
        }

        /// <summary>Changes the CanvasGroup's alpha to endValue.</summary>
        public static TweenerCore<float> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            var t = new TweenerCore<float>(target, () => target.alpha, v => target.alpha = v,
                duration, (s, cur, k) => DOTween.Lerp(s, endValue, k));
            DOTween.Register(t);
            return t;
        }

        /// <summary>Changes the Slider's value to endValue.</summary>
        public static TweenerCore<float> DOValue(this Slider target, float endValue, float duration)
        {
            var t = new TweenerCore<float>(target, () => target.value, v => target.value = v,
                duration, (s, cur, k) => DOTween.Lerp(s, endValue, k));
            DOTween.Register(t);
            return t;
        }
    }
}
