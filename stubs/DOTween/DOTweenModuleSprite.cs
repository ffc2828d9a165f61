// Stand-in for the DOTween tween library: its sprite module (DOColor and DOFade on a
// SpriteRenderer), tweening SpriteRenderer.color for real.
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Tweens of a SpriteRenderer's color.</summary>
    public static class DOTweenModuleSprite
    {
        /// <summary>Changes the whole color (alpha included) to endValue.</summary>
        public static TweenerCore<Color> DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            var t = new TweenerCore<Color>(target, () => target.color, c => target.color = c,
                duration, (s, cur, k) => new Color(
                    DOTween.Lerp(s.r, endValue.r, k), DOTween.Lerp(s.g, endValue.g, k),
                    DOTween.Lerp(s.b, endValue.b, k), DOTween.Lerp(s.a, endValue.a, k)));
            DOTween.Register(t);
            return t;
        }

        /// <summary>Changes only the alpha to endValue; the current r, g, b stay.</summary>
        public static TweenerCore<Color> DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            var t = new TweenerCore<Color>(target, () => target.color, c => target.color = c,
                duration, (s, cur, k) => new Color(cur.r, cur.g, cur.b, DOTween.Lerp(s.a, endValue, k)));
            DOTween.Register(t);
            return t;
        }
    }
}
