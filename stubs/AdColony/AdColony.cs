// Stand-in for the AdColony plugin (com.adcolony.sdk.AdColony, ADCAdManager, ADCVideoZoneType):
// no ad network. Every zone has a video ready; a shown video finishes on the next frame, counted
// under "VideoFinished", and the finished handlers are called with true.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.adcolony.sdk
{
    public static class AdColony
    {
        public static bool IsVideoAvailable(string p_zoneId)
        {
            return true;
        }
    }
}

public enum ADCVideoZoneType
{
}

public class ADCAdManager
{
    static readonly ADCAdManager m_Instance = new ADCAdManager();
    static readonly List<Action<bool>> m_FinishedMethods = new List<Action<bool>>();
    readonly Dictionary<string, int> m_Counters = new Dictionary<string, int>();

    public static ADCAdManager Instance { get { return m_Instance; } }

    public int GetCounter(string p_name)
    {
        int l_count;
        m_Counters.TryGetValue(p_name, out l_count);
        return l_count;
    }

    /// <summary>Each key names its own zone, with the key as its id.</summary>
    public static ADCVideoZone GetVideoZoneObjectByKey(string p_key)
    {
        return new ADCVideoZone(p_key, default(ADCVideoZoneType));
    }

    public static void AddOnVideoFinishedMethod(Action<bool> p_method) { m_FinishedMethods.Add(p_method); }

    public static void RemoveOnVideoFinishedMethod(Action<bool> p_method) { m_FinishedMethods.Remove(p_method); }

    /// <summary>Availability never changes here, so these handlers are never called.</summary>
    public static void AddOnAdAvailabilityChangeMethod(Action<bool, string> p_method) { }

    public static bool ShowVideoAdByZoneKey(string p_key, bool p_prePopup, bool p_postPopup)
    {
        Debug.LogFormat("AdColony: video shown in zone {0}", p_key);
        PhoneServiceQueue.Post(() =>
        {
            m_Instance.m_Counters["VideoFinished"] = m_Instance.GetCounter("VideoFinished") + 1;
            foreach (Action<bool> l_method in m_FinishedMethods.ToArray())
            {
                l_method(true);
            }
        });
        return true;
    }
}
