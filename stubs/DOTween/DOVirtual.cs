// Stand-in for DOTween's DOVirtual: delayed calls and tweened floats without a target.
using UnityEngine;

namespace DG.Tweening
{
    public static class DOVirtual
    {
        /// <summary>Calls p_callback after p_delay (and again each loop, with SetLoops).</summary>
        public static Tween DelayedCall(float p_delay, TweenCallback p_callback, bool p_ignoreTimeScale = true)
        {
            Tween tween = new Tween(null, p_delay);
            tween.m_Unscaled = p_ignoreTimeScale;
            tween.m_OnStepComplete = p_callback;
            return tween;
        }

        public static Tweener Float(float p_from, float p_to, float p_duration, TweenCallback<float> p_onUpdate)
        {
            return new Tweener(null, () => new Vector4(p_from, 0f, 0f, 0f), p_v => p_onUpdate(p_v.x), new Vector4(p_to, 0f, 0f, 0f), p_duration);
        }
    }
}
