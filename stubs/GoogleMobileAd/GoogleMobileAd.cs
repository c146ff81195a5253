// Stand-in for the Google Mobile Ads plugin (GoogleMobileAd, GoogleMobileAdBanner, AndroidMonth):
// no ad network. An interstitial loads by the next frame and, when shown, opens and closes at once;
// a banner loads by the next frame and is shown or hidden as asked.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidMonth
{
    MARCH
}

public static class GoogleMobileAd
{
    public static event Action<string> OnAdInAppRequest = delegate { };
    public static event Action OnInterstitialLoaded = delegate { };
    public static event Action OnInterstitialFailedLoading = delegate { };
    public static event Action OnInterstitialOpened = delegate { };
    public static event Action OnInterstitialClosed = delegate { };
    public static event Action OnInterstitialLeftApplication = delegate { };

    /// <summary>Banners alive by id, and how many interstitials were shown (read by tests).</summary>
    public static readonly Dictionary<int, GoogleMobileAdBanner> Banners = new Dictionary<int, GoogleMobileAdBanner>();
    public static int InterstitialsShown;

    static bool m_InterstitialLoaded;
    static bool m_ShowOnLoad;
    static int m_NextBannerId = 1;

    // Targeting settings: no ad is chosen here, so they change nothing.
    public static void Init() { Debug.Log("GoogleMobileAd Init"); }
    public static void SetGender(GoogleGender p_gender) { }
    public static void AddKeyword(string p_keyword) { }
    public static void SetBirthday(int p_year, AndroidMonth p_month, int p_day) { }
    public static void TagForChildDirectedTreatment(bool p_child) { }
    public static void AddTestDevice(string p_deviceId) { }
    public static void RecordInAppResolution(GADInAppResolution p_resolution) { }

    public static void LoadInterstitialAd()
    {
        PhoneServiceQueue.Post(() =>
        {
            m_InterstitialLoaded = true;
            OnInterstitialLoaded();
            if (m_ShowOnLoad)
            {
                m_ShowOnLoad = false;
                ShowInterstitialAd();
            }
        });
    }

    /// <summary>Loads an interstitial and shows it once loaded.</summary>
    public static void StartInterstitialAd()
    {
        m_ShowOnLoad = true;
        LoadInterstitialAd();
    }

    public static void ShowInterstitialAd()
    {
        if (!m_InterstitialLoaded)
        {
            Debug.Log("GoogleMobileAd: no interstitial loaded");
            return;
        }
        m_InterstitialLoaded = false;
        InterstitialsShown++;
        Debug.Log("GoogleMobileAd: interstitial shown and closed");
        OnInterstitialOpened();
        OnInterstitialClosed();
    }

    public static GoogleMobileAdBanner CreateAdBanner(TextAnchor p_anchor, GADBannerSize p_size)
    {
        GoogleMobileAdBanner l_banner = new GoogleMobileAdBanner(m_NextBannerId++, p_size);
        Banners[l_banner.id] = l_banner;
        l_banner.Refresh();
        return l_banner;
    }

    public static void DestroyBanner(int p_id)
    {
        Banners.Remove(p_id);
    }
}

public class GoogleMobileAdBanner
{
    public Action<GoogleMobileAdBanner> OnLoadedAction = delegate { };
    public Action<GoogleMobileAdBanner> OnFailedLoadingAction = delegate { };
    public bool ShowOnLoad = true;
    public readonly GADBannerSize Size;
    public bool IsLoaded;
    public bool IsVisible;
    readonly int m_Id;

    public GoogleMobileAdBanner(int p_id, GADBannerSize p_size)
    {
        m_Id = p_id;
        Size = p_size;
    }

    public int id { get { return m_Id; } }

    public void Show() { IsVisible = true; }

    public void Hide() { IsVisible = false; }

    /// <summary>Loads a new ad into the banner; a destroyed banner loads nothing.</summary>
    public void Refresh()
    {
        PhoneServiceQueue.Post(() =>
        {
            if (!GoogleMobileAd.Banners.ContainsKey(m_Id))
            {
                return;
            }
            IsLoaded = true;
            if (ShowOnLoad)
            {
                IsVisible = true;
            }
            OnLoadedAction(this);
        });
    }
}
