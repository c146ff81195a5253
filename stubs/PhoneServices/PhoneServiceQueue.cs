// Shared by the stand-ins of the phone's services (ads, Google Play, dialogs): an answer that a
// real service gives later is posted here and runs at the next Update, after the asking call returns.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PhoneServiceQueue : MonoBehaviour
{
    static PhoneServiceQueue m_Runner;
    static List<Action> m_Queue = new List<Action>();

    public static void Post(Action p_answer)
    {
        if (m_Runner == null)
        {
            // A fresh engine destroyed the old runner: what it still held belonged to that world.
            m_Queue.Clear();
            GameObject l_go = new GameObject("PhoneServiceQueue");
            DontDestroyOnLoad(l_go);
            m_Runner = l_go.AddComponent<PhoneServiceQueue>();
        }
        m_Queue.Add(p_answer);
    }

    void Update()
    {
        List<Action> l_now = m_Queue;
        m_Queue = new List<Action>();
        foreach (Action l_answer in l_now)
        {
            try { l_answer(); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }
}
