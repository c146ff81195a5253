// Stand-in for UnityEngine.MonoBehaviour, coroutines and yield instructions; EngineHost runs them each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Live;      // OnEnable called and OnDisable not yet
        internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator p_routine) => StartCoroutine(p_routine, null);

        public Coroutine StartCoroutine(string p_method, object p_value = null)
        {
            var l_m = EngineHost.FindMethod(GetType(), p_method, p_value != null);
            if (l_m == null)
            {
                Debug.LogError("Coroutine '" + p_method + "' couldn't be started!");
                return null;
            }
            return StartCoroutine((IEnumerator)l_m.Invoke(this, l_m.GetParameters().Length == 0 ? null : new[] { p_value }), p_method);
        }

        Coroutine StartCoroutine(IEnumerator p_routine, string p_name)
        {
            if (p_routine == null)
            {
                return null;
            }
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine l_c = new Coroutine(this, p_routine, p_name);
            EngineHost.s_Coroutines.Add(l_c);
            l_c.Advance();
            return l_c;
        }

        public void StopCoroutine(Coroutine p_routine) { if (p_routine != null) p_routine.Stop(); }
        public void StopCoroutine(IEnumerator p_routine) => StopWhere(c => c.m_Root == p_routine);
        public void StopCoroutine(string p_method) => StopWhere(c => c.m_Name == p_method);
        public void StopAllCoroutines() => StopWhere(c => true);

        void StopWhere(Func<Coroutine, bool> p_match)
        {
            foreach (Coroutine l_c in EngineHost.s_Coroutines.Where(c => c.m_Owner == this && p_match(c)).ToArray())
            {
                l_c.Stop();
            }
        }

        public void Invoke(string p_method, float p_time) => InvokeRepeating(p_method, p_time, -1);

        /// <summary>
        /// Any repeat rate is accepted here, and Invoke itself passes -1; Unity refuses a repeat
        /// rate that is zero or less.
        /// </summary>
        public void InvokeRepeating(string p_method, float p_time, float p_repeatRate)
        {
            EngineHost.s_Invokes.Add(new EngineHost.Invocation { m_Owner = this, m_Method = p_method, m_Due = Time.time + p_time, m_Rate = p_repeatRate });
        }

        public void CancelInvoke(string p_method) => EngineHost.s_Invokes.RemoveAll(i => i.m_Owner == this && i.m_Method == p_method);

        public static void print(object p_message) => Debug.Log(p_message);
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float p_seconds) { m_Seconds = p_seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    // Yielded as an IEnumerator: the coroutine waits while keepWaiting is true.
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    // A running coroutine: a stack of nested enumerators and what the top one waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Root;
        internal readonly string m_Name;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal float m_WaitUntil;
        internal int m_WaitFrame;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour p_owner, IEnumerator p_root, string p_name)
        {
            m_Owner = p_owner;
            m_Root = p_root;
            m_Name = p_name;
            m_Stack.Push(p_root);
        }

        internal void Stop()
        {
            m_Done = true;
            EngineHost.s_Coroutines.Remove(this);
        }

        // Is the coroutine due to resume now (not counting end of frame)?
        internal bool Ready()
        {
            if (m_Wait is WaitForEndOfFrame)
            {
                return false;
            }
            if (m_Wait is Coroutine l_c)
            {
                return l_c.m_Done;
            }
            if (m_Wait is WaitForSeconds)
            {
                return Time.time >= m_WaitUntil && Time.frameCount > m_WaitFrame;
            }
            return Time.frameCount > m_WaitFrame;
        }

        // Runs the top enumerator to its next yield; nested enumerators start at once.
        internal void Advance()
        {
            while (!m_Done)
            {
                IEnumerator l_top = m_Stack.Peek();
                bool l_more;
                try
                {
                    l_more = l_top.MoveNext();
                }
                catch (Exception l_e)
                {
                    Debug.LogException(l_e);
                    Finish();
                    return;
                }
                if (m_Done)
                {
                    return;
                }
                if (!l_more)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0)
                    {
                        Finish();
                        return;
                    }
                    continue;
                }
                object l_y = l_top.Current;
                if (l_y is IEnumerator l_nested)
                {
                    m_Stack.Push(l_nested);
                    continue;
                }
                m_Wait = l_y;
                m_WaitFrame = Time.frameCount;
                if (l_y is WaitForSeconds l_w)
                {
                    m_WaitUntil = Time.time + l_w.m_Seconds;
                }
                return;
            }
        }

        void Finish()
        {
            Stop();
            // A coroutine waiting on this one resumes at once.
            foreach (Coroutine l_c in EngineHost.s_Coroutines.Where(c => c.m_Wait == this).ToArray())
            {
                l_c.m_Wait = null;
                l_c.Advance();
            }
        }
    }
}
