// Stand-in for the DOTween tween library: the extension methods on tweens that the game calls
// (Kill; Append, AppendInterval, Join, OnComplete, SetUpdate).
using System;

namespace DG.Tweening
{
    /// <summary>Control of a tween once created.</summary>
    public static class TweenExtensions
    {
        /// <summary>Stops the tween where it is. Killing a dead tween does nothing.</summary>
        public static void Kill(this Tween t)
        {
            if (t == null || !t._Active)
            {
                return;
            }
            t._Active = false;
            DOTween.Unregister(t);
        }
    }

    /// <summary>Settings given to a tween right after it is created.</summary>
    public static class TweenSettingsExtensions
    {
        /// <summary>Adds the tween after everything already in the sequence.</summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(t, s._Duration);
            return s;
        }

        /// <summary>Adds the tween at the start time of the last thing added.</summary>
        public static Sequence Join(this Sequence s, Tween t)
        {
            s.Add(t, s._LastStart);
            return s;
        }

        /// <summary>Adds a wait at the end of the sequence.</summary>
        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s._LastStart = s._Duration;
            s._Duration += Math.Max(0f, interval);
            return s;
        }

        /// <summary>Called once when the tween reaches its end.</summary>
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
            {
                t._OnComplete = action;
            }
            return t;
        }

        /// <summary>true: the tween runs on unscaled time, so it plays while Time.timeScale is 0.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null)
            {
                t._IsIndependentUpdate = isIndependentUpdate;
            }
            return t;
        }
    }
}
