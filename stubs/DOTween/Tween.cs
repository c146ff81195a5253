// Stand-in for DOTween (DG.Tweening): Tween and Tweener, advanced each frame by TweenRunner.
using System;
using UnityEngine;
using DG.Tweening.Core.Easing;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T p_value);

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    /// <summary>A timed run: delay, duration, loops, ease and callbacks. Plays from creation.</summary>
    public class Tween
    {
        internal float m_Duration;
        internal float m_Delay;
        internal float m_Elapsed;           // seconds since creation, delay included
        internal int m_Loops = 1;           // -1: forever
        internal int m_LoopsDone;
        internal LoopType m_LoopType;
        internal Ease m_Ease = Ease.OutQuad;
        internal bool m_AutoKill = true;
        internal bool m_Playing = true;
        internal bool m_Started;
        internal bool m_Done;
        internal bool m_Killed;
        internal bool m_Unscaled;
        internal UnityEngine.Object m_Target;   // when set, the tween dies quietly with it
        internal TweenCallback m_OnPlay;
        internal TweenCallback m_OnStepComplete;
        internal TweenCallback m_OnComplete;
        internal TweenCallback m_OnKill;

        internal Tween(UnityEngine.Object p_target, float p_duration)
        {
            m_Target = p_target;
            m_Duration = p_duration;
            TweenRunner.Add(this);
        }

        /// <summary>Called once when the delay is over.</summary>
        internal virtual void Begin()
        {
        }

        /// <summary>Sets the target to the eased progress of the current loop.</summary>
        internal virtual void Apply(float p_eased)
        {
        }

        internal void Advance(float p_dt)
        {
            if (m_Killed)
            {
                return;
            }
            if (!ReferenceEquals(m_Target, null) && m_Target == null)
            {
                m_Killed = true;
                return;
            }
            if (!m_Playing || m_Done)
            {
                return;
            }
            m_Elapsed += p_dt;
            if (m_Elapsed < m_Delay)
            {
                return;
            }
            if (!m_Started)
            {
                m_Started = true;
                Begin();
                if (!Fire(m_OnPlay))
                {
                    return;
                }
            }
            float played = m_Elapsed - m_Delay;
            bool end = m_Loops >= 0 && played >= m_Duration * m_Loops;
            int loops;
            float t;
            if (end)
            {
                loops = m_Loops;
                t = (m_LoopType == LoopType.Yoyo && loops % 2 == 0) ? 0f : 1f;
            }
            else if (m_Duration > 0f)
            {
                loops = (int)(played / m_Duration);
                t = (played - loops * m_Duration) / m_Duration;
                if (m_LoopType == LoopType.Yoyo && loops % 2 == 1)
                {
                    t = 1f - t;
                }
            }
            else
            {
                loops = m_LoopsDone + 1;
                t = 1f;
            }
            Apply(EaseCurves.Evaluate(m_Ease, t));
            while (m_LoopsDone < loops)
            {
                m_LoopsDone++;
                if (!Fire(m_OnStepComplete))
                {
                    return;
                }
            }
            if (end)
            {
                m_Done = true;
                if (Fire(m_OnComplete) && m_AutoKill)
                {
                    KillNow(false);
                }
            }
        }

        internal void KillNow(bool p_complete)
        {
            if (m_Killed)
            {
                return;
            }
            if (p_complete && !m_Done && m_Loops >= 0)
            {
                m_Playing = true;
                m_AutoKill = true;
                m_Elapsed = m_Delay + m_Duration * m_Loops;
                Advance(0f);
                if (m_Killed)
                {
                    return;
                }
            }
            m_Killed = true;
            Fire(m_OnKill);
        }

        bool Fire(TweenCallback p_callback)
        {
            if (p_callback != null)
            {
                p_callback();
            }
            return !m_Killed;
        }
    }

    /// <summary>A tween of a value read and written through delegates (x of a float, rgba of a color).</summary>
    public class Tweener : Tween
    {
        internal readonly Func<Vector4> m_Get;
        internal readonly Action<Vector4> m_Set;
        internal Vector4 m_From;
        internal Vector4 m_To;
        internal bool m_Relative;
        internal bool m_FromFixed;

        internal Tweener(UnityEngine.Object p_target, Func<Vector4> p_get, Action<Vector4> p_set, Vector4 p_to, float p_duration)
            : base(p_target, p_duration)
        {
            m_Get = p_get;
            m_Set = p_set;
            m_To = p_to;
        }

        /// <summary>Starts from this value instead of the one read when the delay is over.</summary>
        internal void SetFrom(Vector4 p_from)
        {
            m_From = p_from;
            m_FromFixed = true;
        }

        internal override void Begin()
        {
            if (m_FromFixed)
            {
                return;
            }
            m_From = m_Get();
            if (m_Relative)
            {
                m_To += m_From;
            }
        }

        internal override void Apply(float p_eased)
        {
            m_Set(m_From + (m_To - m_From) * p_eased);
        }
    }

    /// <summary>Random offsets around the start value that shrink to nothing, ending at the start.</summary>
    internal class ShakeTweener : Tweener
    {
        internal ShakeTweener(UnityEngine.Object p_target, Func<Vector4> p_get, Action<Vector4> p_set, Vector3 p_strength, float p_duration)
            : base(p_target, p_get, p_set, p_strength, p_duration)
        {
            m_Ease = Ease.Linear;
        }

        internal override void Begin()
        {
            m_From = m_Get();
        }

        internal override void Apply(float p_eased)
        {
            float left = 1f - p_eased;
            // Each frame draws a fresh random offset scaled by the time left, whereas DOTween's
            // shake follows a path of random points computed in advance from vibrato and
            // randomness.
            m_Set(m_From + new Vector4(UnityEngine.Random.Range(-1f, 1f) * m_To.x, UnityEngine.Random.Range(-1f, 1f) * m_To.y,
                UnityEngine.Random.Range(-1f, 1f) * m_To.z, 0f) * left);
        }
    }
}
