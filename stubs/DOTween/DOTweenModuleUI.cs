// Stand-in for the DOTween tween library: its UI module (DOAnchorPosY on a RectTransform, DOFade
// on an Image and a CanvasGroup, DOValue on a Slider), tweening those values for real.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>Tweens of UI components.</summary>
    public static class DOTweenModuleUI
    {
        /// <summary>Moves anchoredPosition.y to endValue; x is left as it is.</summary>
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            var t = new TweenerCore<Vector2, Vector2, VectorOptions>(target, () => target.anchoredPosition,
                v => target.anchoredPosition = v, new Vector2(0, endValue), duration, (s, cur, k) =>
                {
                    float y = DOTween.Lerp(s.y, endValue, k);
                    return new Vector2(cur.x, snapping ? (float)Math.Round(y) : y);
                });
            t.plugOptions.snapping = snapping;
            DOTween.Register(t);
            return t;
        }

        /// <summary>Changes only the Image's alpha to endValue.</summary>
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Image target, float endValue, float duration)
        {
            var t = new TweenerCore<Color, Color, ColorOptions>(target, () => target.color, c => target.color = c,
                new Color(0, 0, 0, endValue), duration, (s, cur, k) => new Color(cur.r, cur.g, cur.b, DOTween.Lerp(s.a, endValue, k)));
            t.plugOptions.alphaOnly = true;
            DOTween.Register(t);
            return t;
        }

        /// <summary>Changes the CanvasGroup's alpha to endValue.</summary>
        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            var t = new TweenerCore<float, float, FloatOptions>(target, () => target.alpha, v => target.alpha = v,
                endValue, duration, (s, cur, k) => DOTween.Lerp(s, endValue, k));
            DOTween.Register(t);
            return t;
        }

        /// <summary>Changes the Slider's value to endValue (whole numbers with snapping).</summary>
        public static TweenerCore<float, float, FloatOptions> DOValue(this Slider target, float endValue, float duration, bool snapping = false)
        {
            var t = new TweenerCore<float, float, FloatOptions>(target, () => target.value, v => target.value = v,
                endValue, duration, (s, cur, k) =>
                {
                    float v = DOTween.Lerp(s, endValue, k);
                    return snapping ? (float)Math.Round(v) : v;
                });
            t.plugOptions.snapping = snapping;
            DOTween.Register(t);
            return t;
        }
    }
}
