// Stand-in for DOTween's update loop: a hidden component that advances every tween each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal sealed class TweenRunner : MonoBehaviour
    {
        static TweenRunner s_Runner;
        static readonly List<Tween> s_Tweens = new List<Tween>();

        internal static void Add(Tween p_tween)
        {
            // First use, or the runner went with an engine reset: tweens of the old run are dropped.
            if (s_Runner == null)
            {
                foreach (Tween old in s_Tweens)
                {
                    old.m_Killed = true;
                }
                s_Tweens.Clear();
                GameObject go = new GameObject("[Tweens]");
                DontDestroyOnLoad(go);
                s_Runner = go.AddComponent<TweenRunner>();
            }
            s_Tweens.Add(p_tween);
        }

        void Update()
        {
            // Tweens added by callbacks during this pass start on the next frame.
            int count = s_Tweens.Count;
            for (int i = 0; i < count; i++)
            {
                Tween tween = s_Tweens[i];
                try
                {
                    tween.Advance(tween.m_Unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
                }
                catch (Exception e)
                {
                    // As in the engine's own loop: a failing callback is logged and the other tweens still run.
                    Debug.LogException(e);
                }
            }
            s_Tweens.RemoveAll(p_tween => p_tween.m_Killed);
        }
    }
}
