using AudienceNetwork;
using UnityEngine;

/// <summary>
/// Keeps one Facebook interstitial loaded. After it closes the next one is loaded, and the game
/// goes home when the home flag asked for the ad, as FingerSoccerAdMobManager does.
/// </summary>
public class FaceBookAdManager : Singleton_Mono<FaceBookAdManager>
{
    private const string PlacementID = "YOUR_FACEBOOK_PLACEMENT_ID";

    InterstitialAd m_InterstitialAd;
    bool m_IsLoaded = false;

    /// <summary>
    /// True while a loaded ad waits to be shown.
    /// </summary>
    public bool IsLoading
    {
        get { return m_IsLoaded; }
    }

    void Start()
    {
        LoadInterstitial();
    }

    private void LoadInterstitial()
    {
        m_IsLoaded = false;
        m_InterstitialAd = new InterstitialAd(PlacementID);
        m_InterstitialAd.InterstitialAdDidLoad = OnInterstitialLoaded;
        m_InterstitialAd.InterstitialAdDidClose = OnInterstitialClosed;
        m_InterstitialAd.LoadAd();
    }

    public void ShowInterstitial()
    {
        if (!m_IsLoaded)
        {
            Debug.LogFormat("FaceBook Interstitial Not Loaded");
            return;
        }

        m_IsLoaded = false;
        m_InterstitialAd.Show();
    }

    private void OnInterstitialLoaded()
    {
        m_IsLoaded = true;
    }

    private void OnInterstitialClosed()
    {
        LoadInterstitial();

        if (csStatic.instance.ui.m_IsHome == true)
        {
            csStatic.instance.ui.GoHome();
        }
    }
}
