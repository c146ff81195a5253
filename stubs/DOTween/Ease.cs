// Stand-in for DOTween's Ease and its curves (the standard Penner families).
using System;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>Linear, then families of three (In, Out, InOut) in the order EaseCurves relies on.</summary>
    public enum Ease
    {
        /// <summary>
        /// DOTween's Ease starts with Unset before Linear and also has Flash values; this stub has
        /// neither, so each shared value here is one lower than in DOTween.
        /// </summary>
        Linear,
        InSine, OutSine, InOutSine,
        InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint,
        InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic,
        InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce
    }
}

namespace DG.Tweening.Core.Easing
{
    internal static class EaseCurves
    {
        /// <summary>Eased progress of p_t in 0..1; exactly 0 and 1 at the ends.</summary>
        internal static float Evaluate(Ease p_ease, float p_t)
        {
            if (p_t <= 0f)
            {
                return 0f;
            }
            if (p_t >= 1f || p_ease == Ease.Linear)
            {
                return Mathf.Min(p_t, 1f);
            }
            int family = ((int)p_ease - 1) / 3;
            switch (((int)p_ease - 1) % 3)
            {
                case 0:
                    return In(family, p_t);
                case 1:
                    return 1f - In(family, 1f - p_t);
                default:
                    return p_t < 0.5f ? In(family, 2f * p_t) / 2f : 1f - In(family, 2f - 2f * p_t) / 2f;
            }
        }

        /// <summary>The "In" curve of a family; Out and InOut are mirrored from it.</summary>
        static float In(int p_family, float p_t)
        {
            double t = p_t;
            switch (p_family)
            {
                case 0:
                    return (float)(1.0 - Math.Cos(t * Math.PI / 2.0));
                case 1:
                case 2:
                case 3:
                case 4:
                    return (float)Math.Pow(t, p_family + 1);
                case 5:
                    return t <= 0.0 ? 0f : (float)Math.Pow(2.0, 10.0 * t - 10.0);
                case 6:
                    return (float)(1.0 - Math.Sqrt(1.0 - t * t));
                case 7:
                    return t <= 0.0 ? 0f : (float)(-Math.Pow(2.0, 10.0 * t - 10.0) * Math.Sin((10.0 * t - 10.75) * 2.0 * Math.PI / 3.0));
                case 8:
                    // The Back overshoot is fixed at 1.70158; in DOTween that is only the default,
                    // and SetEase can pass another.
                    return (float)(2.70158 * t * t * t - 1.70158 * t * t);
                default:
                    return 1f - BounceOut(1.0 - t);
            }
        }

        static float BounceOut(double p_t)
        {
            const double n = 7.5625;
            const double d = 2.75;
            if (p_t < 1.0 / d)
            {
                return (float)(n * p_t * p_t);
            }
            if (p_t < 2.0 / d)
            {
                p_t -= 1.5 / d;
                return (float)(n * p_t * p_t + 0.75);
            }
            if (p_t < 2.5 / d)
            {
                p_t -= 2.25 / d;
                return (float)(n * p_t * p_t + 0.9375);
            }
            p_t -= 2.625 / d;
            return (float)(n * p_t * p_t + 0.984375);
        }
    }
}
