// Stand-in for DOTween's chained settings (TweenSettingsExtensions) and TweenExtensions.Kill and IsActive.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T p_tween, Ease p_ease) where T : Tween
        {
            p_tween.m_Ease = p_ease;
            return p_tween;
        }

        public static T SetDelay<T>(this T p_tween, float p_delay) where T : Tween
        {
            p_tween.m_Delay = p_delay;
            return p_tween;
        }

        /// <summary>-1 loops forever.</summary>
        public static T SetLoops<T>(this T p_tween, int p_loops, LoopType p_loopType) where T : Tween
        {
            p_tween.m_Loops = p_loops < 0 ? -1 : Mathf.Max(p_loops, 1);
            p_tween.m_LoopType = p_loopType;
            return p_tween;
        }

        /// <summary>The end value becomes an offset from the start value.</summary>
        public static T SetRelative<T>(this T p_tween, bool p_isRelative = true) where T : Tween
        {
            Tweener tweener = p_tween as Tweener;
            if (tweener != null)
            {
                tweener.m_Relative = p_isRelative;
            }
            return p_tween;
        }

        public static T OnComplete<T>(this T p_tween, TweenCallback p_action) where T : Tween
        {
            p_tween.m_OnComplete = p_action;
            return p_tween;
        }

        /// <summary>Called when the tween starts playing, after its delay.</summary>
        public static T OnPlay<T>(this T p_tween, TweenCallback p_action) where T : Tween
        {
            p_tween.m_OnPlay = p_action;
            return p_tween;
        }

        /// <summary>Swaps ends: the target jumps to the given value (an offset if relative) now and tweens back.</summary>
        public static Tweener From(this Tweener p_tween, bool p_isRelative = false)
        {
            Vector4 current = p_tween.m_Get();
            Vector4 from = p_isRelative ? current + p_tween.m_To : p_tween.m_To;
            p_tween.m_To = current;
            p_tween.m_Relative = false;
            p_tween.SetFrom(from);
            p_tween.m_Set(from);
            return p_tween;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween for good; with p_complete it first jumps to the end and fires OnComplete.</summary>
        public static void Kill(this Tween p_tween, bool complete = false)
        {
            if (p_tween != null)
            {
                p_tween.KillNow(complete);
            }
        }

        /// <summary>False once the tween is killed.</summary>
        public static bool IsActive(this Tween p_tween) => !p_tween.m_Killed;
    }
}
