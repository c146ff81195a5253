// Stand-in for the Google Analytics plugin (GoogleAnalytics, its Client): nothing is sent; each
// hit is logged and kept in Hits.
using System.Collections.Generic;
using UnityEngine;

public static class GoogleAnalytics
{
    static readonly GoogleAnalyticsClient m_Client = new GoogleAnalyticsClient();

    public static GoogleAnalyticsClient Client { get { return m_Client; } }

    public static void StartTracking()
    {
        m_Client.Record("start tracking");
    }
}

public class GoogleAnalyticsClient
{
    /// <summary>The hits in the order they were made (read by tests).</summary>
    public readonly List<string> Hits = new List<string>();

    public void SendPageHit(string p_host, string p_page)
    {
        Record(string.Format("page {0}/{1}", p_host, p_page));
    }

    public void SendPageHit(string p_host, string p_page, string p_title, string p_description, string p_anchor)
    {
        Record(string.Format("page {0}/{1} {2} {3} {4}", p_host, p_page, p_title, p_description, p_anchor));
    }

    public void SendEventHit(string p_category, string p_action, string p_label = "", int p_value = -1, bool p_trackLevelName = false)
    {
        Record(string.Format("event {0} {1} {2} {3}", p_category, p_action, p_label, p_value));
    }

    internal void Record(string p_hit)
    {
        Hits.Add(p_hit);
        Debug.Log("GoogleAnalytics: " + p_hit);
    }
}
