// Stand-in for LeanTween: the tween calls the scripts make, run by the DOTween stand-in's frame runner.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public enum LeanTweenType
{
    linear,
    easeOutQuad,
    easeInOutQuad,
    easeInOutCubic,
    easeOutExpo,
    easeInBack,
    easeInOutBack,
    easeOutElastic,
    easeInBounce,
    easeOutBounce,
    easeInOutBounce
}

/// <summary>Handle of one LeanTween tween; the set... calls chain.</summary>
public class LTDescr
{
    internal readonly Tween m_Tween;
    internal readonly GameObject m_Owner;
    internal Action<float> m_OnUpdate;
    public readonly int uniqueId;

    internal LTDescr(Tween p_tween, GameObject p_owner, int p_id)
    {
        m_Tween = p_tween;
        m_Owner = p_owner;
        uniqueId = p_id;
        p_tween.m_Ease = Ease.Linear;
    }

    public LTDescr setEase(LeanTweenType p_ease)
    {
        // easeOutQuad -> OutQuad, linear -> Linear
        string name = p_ease.ToString();
        // The text after "ease" is used as an Ease name from DG.Tweening, so that library's curve
        // runs instead of LeanTween's own easing. A LeanTweenType whose name has no Ease member
        // makes Enum.Parse throw.
        name = name.StartsWith("ease") ? name.Substring(4) : "Linear";
        m_Tween.m_Ease = (Ease)Enum.Parse(typeof(Ease), name);
        return this;
    }

    public LTDescr setDelay(float p_delay)
    {
        m_Tween.m_Delay = p_delay;
        return this;
    }

    public LTDescr setOnComplete(Action p_onComplete)
    {
        m_Tween.m_OnComplete = p_onComplete == null ? null : new TweenCallback(p_onComplete);
        return this;
    }

    public LTDescr setOnUpdate(Action<float> p_onUpdate)
    {
        m_OnUpdate = p_onUpdate;
        return this;
    }

    /// <summary>Repeats from the start forever.</summary>
    public LTDescr setLoopClamp()
    {
        m_Tween.m_Loops = -1;
        m_Tween.m_LoopType = LoopType.Restart;
        return this;
    }

    public LTDescr setFrom(Vector3 p_from)
    {
        ((Tweener)m_Tween).SetFrom(p_from);
        return this;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> s_Descrs = new List<LTDescr>();
    static int s_LastId;

    static LTDescr Add(Tween p_tween, GameObject p_owner)
    {
        s_Descrs.RemoveAll(p_d => p_d.m_Tween.m_Killed);
        LTDescr descr = new LTDescr(p_tween, p_owner, ++s_LastId);
        s_Descrs.Add(descr);
        return descr;
    }

    static LTDescr Make(GameObject p_owner, Func<Vector4> p_get, Action<Vector4> p_set, Vector4 p_to, float p_time)
    {
        return Add(new Tweener(p_owner, p_get, p_set, p_to, p_time), p_owner);
    }

    public static LTDescr scale(GameObject p_go, Vector3 p_to, float p_time)
    {
        Transform tr = p_go.transform;
        return Make(p_go, () => tr.localScale, p_v => tr.localScale = p_v, p_to, p_time);
    }

    public static LTDescr moveLocal(GameObject p_go, Vector3 p_to, float p_time)
    {
        Transform tr = p_go.transform;
        return Make(p_go, () => tr.localPosition, p_v => tr.localPosition = p_v, p_to, p_time);
    }

    public static LTDescr moveLocalX(GameObject p_go, float p_to, float p_time)
    {
        Transform tr = p_go.transform;
        return Make(p_go, () => new Vector4(tr.localPosition.x, 0f, 0f, 0f), p_v =>
        {
            Vector3 pos = tr.localPosition;
            pos.x = p_v.x;
            tr.localPosition = pos;
        }, new Vector4(p_to, 0f, 0f, 0f), p_time);
    }

    public static LTDescr moveLocalY(GameObject p_go, float p_to, float p_time)
    {
        Transform tr = p_go.transform;
        return Make(p_go, () => new Vector4(tr.localPosition.y, 0f, 0f, 0f), p_v =>
        {
            Vector3 pos = tr.localPosition;
            pos.y = p_v.x;
            tr.localPosition = pos;
        }, new Vector4(p_to, 0f, 0f, 0f), p_time);
    }

    /// <summary>Tweens the euler angles.</summary>
    public static LTDescr rotate(GameObject p_go, Vector3 p_to, float p_time)
    {
        Transform tr = p_go.transform;
        return Make(p_go, () => tr.eulerAngles, p_v => tr.eulerAngles = p_v, p_to, p_time);
    }

    /// <summary>Alpha of the Graphic (Image, Text...) on the object.</summary>
    public static LTDescr alpha(RectTransform p_rt, float p_to, float p_time)
    {
        return Alpha(p_rt.GetComponent<Graphic>(), p_to, p_time);
    }

    public static LTDescr alphaText(RectTransform p_rt, float p_to, float p_time)
    {
        return Alpha(p_rt.GetComponent<Text>(), p_to, p_time);
    }

    public static LTDescr colorText(RectTransform p_rt, Color p_to, float p_time)
    {
        Text text = p_rt.GetComponent<Text>();
        return Make(p_rt.gameObject, () => DOTweenShortcuts.ToV4(text.color), p_v => text.color = DOTweenShortcuts.ToColor(p_v), DOTweenShortcuts.ToV4(p_to), p_time);
    }

    /// <summary>Color of the SpriteRenderer on the object.</summary>
    public static LTDescr color(GameObject p_go, Color p_to, float p_time)
    {
        SpriteRenderer sr = p_go.GetComponent<SpriteRenderer>();
        return Make(p_go, () => DOTweenShortcuts.ToV4(sr.color), p_v => sr.color = DOTweenShortcuts.ToColor(p_v), DOTweenShortcuts.ToV4(p_to), p_time);
    }

    /// <summary>A float from p_from to p_to, handed to setOnUpdate's callback each frame.</summary>
    public static LTDescr value(GameObject p_go, float p_from, float p_to, float p_time)
    {
        LTDescr descr = null;
        descr = Make(p_go, () => new Vector4(p_from, 0f, 0f, 0f), p_v =>
        {
            if (descr.m_OnUpdate != null)
            {
                descr.m_OnUpdate(p_v.x);
            }
        }, new Vector4(p_to, 0f, 0f, 0f), p_time);
        return descr;
    }

    public static LTDescr value(GameObject p_go, Action<float> p_onUpdate, float p_from, float p_to, float p_time)
    {
        return value(p_go, p_from, p_to, p_time).setOnUpdate(p_onUpdate);
    }

    public static LTDescr delayedCall(float p_delay, Action p_callback)
    {
        return delayedCall(null, p_delay, p_callback);
    }

    public static LTDescr delayedCall(GameObject p_go, float p_delay, Action p_callback)
    {
        return Add(new Tween(p_go, p_delay), p_go).setOnComplete(p_callback);
    }

    /// <summary>Pauses every tween of the object (they stay paused).</summary>
    public static void pause(GameObject p_go)
    {
        foreach (LTDescr descr in s_Descrs)
        {
            if (descr.m_Owner == p_go)
            {
                descr.m_Tween.m_Playing = false;
            }
        }
    }

    public static void cancel(GameObject p_go)
    {
        foreach (LTDescr descr in s_Descrs.ToArray())
        {
            if (descr.m_Owner == p_go)
            {
                descr.m_Tween.KillNow(false);
            }
        }
    }

    public static void cancel(int p_uniqueId)
    {
        LTDescr found = s_Descrs.Find(p_d => p_d.uniqueId == p_uniqueId);
        if (found != null)
        {
            found.m_Tween.KillNow(false);
        }
    }

    static LTDescr Alpha(Graphic p_graphic, float p_to, float p_time)
    {
        return Make(p_graphic.gameObject, () => new Vector4(p_graphic.color.a, 0f, 0f, 0f), p_v =>
        {
            Color c = p_graphic.color;
            c.a = p_v.x;
            p_graphic.color = c;
        }, new Vector4(p_to, 0f, 0f, 0f), p_time);
    }
}
