// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent with runtime listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    // Runtime listeners only (no persistent calls); Instantiate does not copy them, as in Unity.
    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] List<Delegate> m_Calls;

        List<Delegate> Calls => m_Calls ??= new List<Delegate>();

        protected void AddCall(Delegate p_call)
        {
            if (p_call != null) Calls.Add(p_call);
        }

        protected void RemoveCall(Delegate p_call)
        {
            // Unity removes every entry equal to the listener.
            Calls.RemoveAll(d => d.Equals(p_call));
        }

        public void RemoveAllListeners()
        {
            Calls.Clear();
        }

        // A copy, so listeners added or removed by a listener do not disturb this call.
        protected Delegate[] Snapshot()
        {
            return Calls.ToArray();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction p_call) { AddCall(p_call); }
        public void RemoveListener(UnityAction p_call) { RemoveCall(p_call); }

        public void Invoke()
        {
            foreach (Delegate d in Snapshot()) ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> p_call) { AddCall(p_call); }
        public void RemoveListener(UnityAction<T0> p_call) { RemoveCall(p_call); }

        public void Invoke(T0 p_arg0)
        {
            foreach (Delegate d in Snapshot()) ((UnityAction<T0>)d)(p_arg0);
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> p_call) { AddCall(p_call); }

        public void Invoke(T0 p_arg0, T1 p_arg1)
        {
            foreach (Delegate d in Snapshot()) ((UnityAction<T0, T1>)d)(p_arg0, p_arg1);
        }
    }
}
