/*
 * Manages interstitial and banner ads through the GoogleMobileAd plugin from one scene object.
 * Start sets targeting options, subscribes the interstitial callbacks, then requests the first
 * interstitial, the top banner and a hidden middle banner. Interstitial state is a ready flag: the
 * loaded callback sets it, and opening, closing or leaving the app clears it. Closing or leaving
 * also triggers a reload and passes a result to the stored callback. Banners are replaced at most
 * once per BannerGabSec. Each new banner is created hidden and kept in m_TopBannerDic by id; its
 * loaded callback shows it and hides the banner it replaces. Creating or showing a banner is
 * skipped when PlayerDataManager.ISUseADMob is false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FingerSoccerAdMobManager : Singleton_Mono<FingerSoccerAdMobManager>
{
    //=============[인터스티셜]

    private bool m_IsInterstisialsAdReady = false;
    private bool m_IsRewardedVideoAdReady = false;

    [HideInInspector]
    public string[] BanerSetting;
    [HideInInspector]
    public string[] AdVideoSetting;

    /// <summary>
    /// Consecutive interstitial load failures; reset to 0 on a successful load and compared against
    /// m_LoadingMaxCount.
    /// </summary>
    int m_LoadingFailCount = 0;

    /// <summary>
    /// Set when ShowInterstitialAd calls the plugin and cleared by the open, close and leave
    /// callbacks.
    /// </summary>
    bool m_ISADShowing = false;
    /// <summary>
    /// Callback passed to ShowInterstitialAd; it is called once, with true on close or false on
    /// leaving the app, and then cleared.
    /// </summary>
    Action<bool> m_CallbackFN;

    public bool IsInterstisialsAdReady
    {
        get { return m_IsInterstisialsAdReady; }
    }

    public bool IsRewardedVideoAdReady
    {
        get { return m_IsRewardedVideoAdReady; }
    }

    //========[배너]

    int m_LoadingMaxCount = 99;
    /// <summary>
    /// Whether the middle banner should be visible; a middle banner that finishes loading is shown
    /// only while this is true.
    /// </summary>
    protected bool m_ISMiddleBannerShow = false;
    /// <summary>
    /// True from the creation of a middle banner until its load or failure callback runs; while
    /// true, a second middle banner cannot be created.
    /// </summary>
    protected bool m_ISMiddleBannerLoading = false;
    /// <summary>
    /// Current middle banner and the one it replaces; the previous one stays on screen until the
    /// new one loads, and is hidden then.
    /// </summary>
    GoogleMobileAdBanner m_MiddleBanner;
    GoogleMobileAdBanner m_PrevMiddleBanner;

    /// <summary>
    /// Time.time of the last middle banner creation. Starting at -240 with a BannerGabSec of 180
    /// puts the first gap end at -60, so a call at time 0 creates a banner at once.
    /// </summary>
    protected float m_LastMiddleBannerSec = -240;

    bool m_ISTopBannerLoading = false;
    GoogleMobileAdBanner m_TopBanner;
    GoogleMobileAdBanner m_PrevTopBanner;
    /// <summary>
    /// Minimum seconds between creating banners of one kind; within the gap, the current banner is
    /// shown again instead.
    /// </summary>
    public float BannerGabSec = 180.0f;
    private float m_LastBannerSec = -240;
    /// <summary>
    /// Whether the top banner should be visible; while true, ShowBanner returns at once, until
    /// HideBanner clears it.
    /// </summary>
    bool m_ISBannerShow = false;

    /// <summary>
    /// Holds every created banner, top and middle, by plugin id, so a failed banner or a banner
    /// under a reused id can be destroyed and removed.
    /// </summary>
    protected Dictionary<int, GoogleMobileAdBanner> m_TopBannerDic = new Dictionary<int, GoogleMobileAdBanner>();

    void Start()
    {
        GoogleMobileAd.Init();

        GoogleMobileAd.SetGender(GoogleGender.Male);
        GoogleMobileAd.AddKeyword("game");
        GoogleMobileAd.SetBirthday(1989, AndroidMonth.MARCH, 18);
        GoogleMobileAd.TagForChildDirectedTreatment(false);
        GoogleMobileAd.AddTestDevice("YOUR_ADMOB_TEST_DEVICE_ID");

        BanerSetting = new string[2];
        BanerSetting[0] = "FBad";
        BanerSetting[1] = "AdMob";


        AdVideoSetting = new string[2];
        AdVideoSetting[0] = "Adcolony";
        AdVideoSetting[1] = "Vungle";

        Debug.Log("BanerSetting[0] " + BanerSetting[0]);
        Debug.Log("BanerSetting[1] " + BanerSetting[1]);
        Debug.Log("AdVideoSetting[0] " + AdVideoSetting[0]);
        Debug.Log("AdVideoSetting[1] " + AdVideoSetting[1]);

        // Handlers are attached before LoadInterstitialAd so that the first load result reaches
        // OnInterstisialsLoaded or OnInterstitialFailedLoading.
        GoogleMobileAd.OnAdInAppRequest += OnInAppRequest;


        GoogleMobileAd.OnInterstitialLoaded += OnInterstisialsLoaded;
        GoogleMobileAd.OnInterstitialFailedLoading += OnInterstitialFailedLoading;
        GoogleMobileAd.OnInterstitialOpened += OnInterstisialsOpen;
        GoogleMobileAd.OnInterstitialClosed += OnInterstitialClosed;
        GoogleMobileAd.OnInterstitialLeftApplication += OnInterstitialLeftApplication;

        LoadInterstitialAd();

        ShowBanner();
        // Creating the middle banner here sets m_LastMiddleBannerSec, so a ShowLoadMiddleBanner
        // call within BannerGabSec shows this preloaded banner instead of creating a new one.
        PreLoadMiddleBanner();
    }

    private void OnInAppRequest(string productId)
    {
        Debug.Log("-----------------In App Request for product Id: " + productId + " received");

        // Reports the in-app request as resolved successfully, then requests a new interstitial.
        GoogleMobileAd.RecordInAppResolution(GADInAppResolution.RESOLUTION_SUCCESS);
        LoadInterstitialAd();
    }

    //==========[인터스티셜]

    public void StartInterstitialAd()
    {
        Debug.LogFormat("StartInterstitialAd");

        GoogleMobileAd.StartInterstitialAd();
    }

    public void LoadInterstitialAd()
    {
        Debug.LogFormat("LoadInterstitialAd");

        GoogleMobileAd.LoadInterstitialAd();
    }

    private void OnInterstisialsLoaded()
    {
        // A repeated loaded event while the ad is already ready changes nothing and leaves the
        // failure count as it is.
        if (m_IsInterstisialsAdReady)
        {
            return;
        }

        Debug.LogFormat(" OnInterstisialsLoaded ");
        m_LoadingFailCount = 0;
        m_IsInterstisialsAdReady = true;
    }

    private void OnInterstitialFailedLoading()
    {
        m_LoadingFailCount++;
        Debug.LogErrorFormat("InterstitialFailedLoading");

        // Retries immediately on each failure; the 100th consecutive failure brings the count to
        // 100, which exceeds 99, so retries stop until a load succeeds.
        if (m_LoadingFailCount > m_LoadingMaxCount)
        {
            Debug.LogErrorFormat("Max Over Count : ");
            return;
        }

        GoogleMobileAd.LoadInterstitialAd();
    }

    public void ShowInterstitialAd(Action<bool> p_callfn = null)
    {
        Debug.LogFormat("ShowInterstitialAd : {0}", m_IsInterstisialsAdReady);

        // When no ad is ready, a load is requested and the method returns; p_callfn is not stored
        // and is never invoked.
        if (!m_IsInterstisialsAdReady)
        {
            Debug.LogFormat("ShowInterstitialAd Reload : {0}", m_IsInterstisialsAdReady);

            GoogleMobileAd.LoadInterstitialAd();
            return;
        }

        m_ISADShowing = true;
        // The stored callback replaces any earlier one that has not been called yet.
        m_CallbackFN = p_callfn;

        GoogleMobileAd.ShowInterstitialAd();
    }

    private void OnInterstisialsOpen()
    {
        Debug.LogFormat(" OnInterstisialsOpen ");
        // An opened ad is used up, so the ready flag stays false until the next loaded event.
        m_IsInterstisialsAdReady = false;
        m_ISADShowing = false;
    }

    private void OnInterstitialClosed()
    {
        Debug.LogFormat(" OnInterstitialClosed ");
        m_IsInterstisialsAdReady = false;
        m_ISADShowing = false;

        // The next interstitial is requested before the callback runs, so a fresh ad can load
        // while the game continues.
        GoogleMobileAd.LoadInterstitialAd();

        if (m_CallbackFN != null)
        {
            m_CallbackFN(true);
            m_CallbackFN = null;
        }

        // After the callback, returns to the home screen when the UI has m_IsHome set.
        if (csStatic.instance.ui.m_IsHome == true)
        {
            csStatic.instance.ui.GoHome();
        }
    }

    private void OnInterstitialLeftApplication()
    {
        Debug.LogFormat(" OnInterstitialLeftApplication ");
        m_IsInterstisialsAdReady = false;
        m_ISADShowing = false;

        GoogleMobileAd.LoadInterstitialAd();

        if (m_CallbackFN != null)
        {
            // Leaving the app passes false, where a normal close passes true.
            m_CallbackFN(false);
            m_CallbackFN = null;
        }

    }
    //==========[배너]


    public void PreLoadMiddleBanner()
    {
        if (PlayerDataManager.ISUseADMob == false)
        {
            return;
        }

        // Only one middle banner may be loading at a time; a second request is refused.
        if (m_ISMiddleBannerLoading == true)
        {
            Debug.LogErrorFormat("Same MiddleBanner Create : ");
            return;
        }

        float TimeSec = Time.time;

        // Example: with the last creation at 10 s and this call at 100 s, 100 < 190, so the
        // current middle banner is shown again and nothing is created.
        if (TimeSec < m_LastMiddleBannerSec + BannerGabSec)
        {
            Debug.LogErrorFormat("Middle Banner GabTime : ");

            if (m_MiddleBanner != null)
            {
                m_MiddleBanner.Show();
            }
            return;
        }

        m_LastMiddleBannerSec = TimeSec;


        int AD_Key = -1;
        m_MiddleBanner = GoogleMobileAd.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.MEDIUM_RECTANGLE);
        AD_Key = m_MiddleBanner.id;

        // Dictionary.Add throws on a duplicate key, so any entry already stored under the new id
        // is destroyed and removed first.
        if (m_TopBannerDic.ContainsKey(AD_Key) == true)
        {
            GoogleMobileAd.DestroyBanner(AD_Key);
            m_TopBannerDic.Remove(AD_Key);
        }

        m_ISMiddleBannerLoading = true;
        m_TopBannerDic.Add(m_MiddleBanner.id, m_MiddleBanner);

        m_MiddleBanner.OnLoadedAction += OnLoadedMiddleBannerAction;
        m_MiddleBanner.OnFailedLoadingAction += OnFailedMiddleBannerPreLoadingAction;
        // The banner stays hidden after it loads; OnLoadedMiddleBannerAction decides its
        // visibility from m_ISMiddleBannerShow.
        m_MiddleBanner.ShowOnLoad = false;
    }
    public void ShowLoadMiddleBanner()
    {
        if (PlayerDataManager.ISUseADMob == false)
        {
            return;
        }

        // Set before the loading guard so that a banner still loading is shown when it finishes.
        m_ISMiddleBannerShow = true;

        if (m_ISMiddleBannerLoading == true)
        {
            Debug.LogErrorFormat("Same MiddleBanner Create : ");
            return;
        }

        float TimeSec = Time.time;

        if (TimeSec < m_LastMiddleBannerSec + BannerGabSec)
        {
            Debug.LogErrorFormat("Middle Banner GabTime : ");

            if (m_MiddleBanner != null)
            {
                m_MiddleBanner.Show();
            }
            return;
        }

        // The current banner is shown and kept as the previous one until its replacement loads, so
        // the slot is not empty in between.
        if (m_MiddleBanner != null)
        {
            m_MiddleBanner.Show();
        }

        m_PrevMiddleBanner = m_MiddleBanner;
        m_LastMiddleBannerSec = TimeSec;


        int AD_Key = -1;
        m_MiddleBanner = GoogleMobileAd.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.MEDIUM_RECTANGLE);
        AD_Key = m_MiddleBanner.id;

        if (m_TopBannerDic.ContainsKey(AD_Key) == true)
        {
            GoogleMobileAd.DestroyBanner(AD_Key);
            m_TopBannerDic.Remove(AD_Key);
        }

        m_ISMiddleBannerLoading = true;
        m_TopBannerDic.Add(m_MiddleBanner.id, m_MiddleBanner);

        m_MiddleBanner.OnLoadedAction += OnLoadedMiddleBannerAction;
        // A failure here goes to OnFailedMiddleBannerLoadingAction, which calls
        // ShowLoadMiddleBanner; a failure on the preload path goes to the preload handler instead.
        m_MiddleBanner.OnFailedLoadingAction += OnFailedMiddleBannerLoadingAction;
        m_MiddleBanner.ShowOnLoad = false;
    }

    public void ShowBanner()
    {
        if (PlayerDataManager.ISUseADMob == false)
        {
            return;
        }

        // Returns while the top banner is already meant to be visible; only HideBanner clears this
        // flag.
        if (m_ISBannerShow == true)
        {
            return;
        }

        m_ISBannerShow = true;

        if (m_ISTopBannerLoading == true)
        {
            Debug.LogErrorFormat("SameBanner Create : ");
            return;
        }

        float TimeSec = Time.time;

        if (TimeSec < m_LastBannerSec + BannerGabSec)
        {
            Debug.LogErrorFormat("Banner GabTime : ");

            if (m_TopBanner != null)
            {
                m_TopBanner.Show();
            }
            return;
        }

        if (m_TopBanner != null)
        {
            m_TopBanner.Show();
        }

        m_PrevTopBanner = m_TopBanner;
        m_LastBannerSec = TimeSec;

        int AD_Key = -1;
        // Same anchor as the middle banner, but the smaller BANNER size.
        m_TopBanner = GoogleMobileAd.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.BANNER);
        AD_Key = m_TopBanner.id;

        if (m_TopBannerDic.ContainsKey(AD_Key) == true)
        {
            GoogleMobileAd.DestroyBanner(AD_Key);
            m_TopBannerDic.Remove(AD_Key);
        }

        m_ISTopBannerLoading = true;
        m_TopBannerDic.Add(m_TopBanner.id, m_TopBanner);

        m_TopBanner.OnLoadedAction += OnLoadedBannerAction;

        m_TopBanner.OnFailedLoadingAction += OnFailedLoadingAction;
        m_TopBanner.ShowOnLoad = false;

    }
    /// <summary>
    /// Destroys the failed banner and removes it from m_TopBannerDic, then clears the loading flag
    /// before calling PreLoadMiddleBanner, so that method's loading guard lets the call through.
    /// </summary>
    protected void OnFailedMiddleBannerPreLoadingAction(GoogleMobileAdBanner p_adbanner)
    {
        Debug.LogFormat(" Fail OnFailedMiddleBannerPreLoadingAction Middle : {0}, {1} ", p_adbanner, p_adbanner.id);

        if (m_TopBannerDic.ContainsKey(p_adbanner.id) == true)
        {
            GoogleMobileAd.DestroyBanner(p_adbanner.id);
            m_TopBannerDic.Remove(p_adbanner.id);
        }

        m_ISMiddleBannerLoading = false;

        PreLoadMiddleBanner();
    }

    /// <summary>
    /// Same cleanup as the preload failure handler, followed by a call to ShowLoadMiddleBanner.
    /// </summary>
    protected void OnFailedMiddleBannerLoadingAction(GoogleMobileAdBanner p_adbanner)
    {
        Debug.LogFormat(" Fail OnFailedMiddleBannerLoadingAction Middle : {0}, {1} ", p_adbanner, p_adbanner.id);

        if (m_TopBannerDic.ContainsKey(p_adbanner.id) == true)
        {
            GoogleMobileAd.DestroyBanner(p_adbanner.id);
            m_TopBannerDic.Remove(p_adbanner.id);
        }

        m_ISMiddleBannerLoading = false;
        ShowLoadMiddleBanner();

    }

    /// <summary>
    /// Cleanup for a failed top banner; the loading flag is cleared before ShowBanner is called.
    /// </summary>
    protected void OnFailedLoadingAction(GoogleMobileAdBanner p_adbanner)
    {
        if (m_TopBannerDic.ContainsKey(p_adbanner.id) == true)
        {
            GoogleMobileAd.DestroyBanner(p_adbanner.id);
            m_TopBannerDic.Remove(p_adbanner.id);
        }

        m_ISTopBannerLoading = false;

        ShowBanner();
    }

    protected void OnLoadedMiddleBannerAction(GoogleMobileAdBanner p_adbanner)
    {
        Debug.LogFormat(" OnLoadedMiddleBannerAction Middle : {0}, {1} ", p_adbanner, m_ISMiddleBannerShow);

        // The replaced banner is hidden only once the new one has loaded.
        if (m_PrevMiddleBanner != null)
        {
            m_PrevMiddleBanner.Hide();
        }

        if (p_adbanner != null)
        {
            // Unsubscribed so that later load events from this banner do not run the handler
            // again.
            p_adbanner.OnLoadedAction -= OnLoadedMiddleBannerAction;

            if (m_ISMiddleBannerShow == true)
            {
                p_adbanner.Show();
            }
        }

        if (m_MiddleBanner == p_adbanner)
        {
            m_ISMiddleBannerLoading = false;
        }

        m_ISMiddleBannerLoading = false;
    }

    protected void OnLoadedBannerAction(GoogleMobileAdBanner p_adbanner)
    {
        // Unlike in the middle slot, the reference to the previous top banner is also cleared
        // here.
        if (m_PrevTopBanner != null)
        {
            m_PrevTopBanner.Hide();
            m_PrevTopBanner = null; ;
        }

        if (p_adbanner != null)
        {
            p_adbanner.OnLoadedAction -= OnLoadedBannerAction;

            if (m_ISBannerShow == true)
            {
                p_adbanner.Show();
            }
        }

        if (m_TopBanner == p_adbanner)
        {
            m_ISTopBannerLoading = false;
        }

        m_ISTopBannerLoading = false;
    }
    //=======[외부에서 호출해서 갱신할수 있다.]

    public void RefreshBanner()
    {
        // Refresh acts only on the current banner; before any banner exists, this method only
        // logs.
        if (m_TopBanner != null)
        {
            m_TopBanner.Refresh();
        }
        else
        {
            Debug.LogErrorFormat("Refresh Banner : ");
        }
    }

    public void RefreshMiddleBanner()
    {
        if (m_MiddleBanner != null)
        {
            m_MiddleBanner.Refresh();
        }
        else
        {
            Debug.LogErrorFormat("RefreshMiddleBanner  : ");
        }
    }

    public void HideMiddleBanner()
    {
        // Clearing the flag first also keeps a banner that is still loading from being shown when
        // it finishes.
        m_ISMiddleBannerShow = false;

        if (m_MiddleBanner != null)
        {
            m_MiddleBanner.Hide();
        }
        else
        {
            Debug.LogFormat(" HideMiddleBanner : ");

        }

        if (m_PrevMiddleBanner != null)
        {
            m_PrevMiddleBanner.Hide();
            m_PrevMiddleBanner = null; ;
        }
    }

    public void HideBanner()
    {
        // Clearing this flag lets the next ShowBanner call run again.
        m_ISBannerShow = false;

        if (m_TopBanner != null)
        {
            m_TopBanner.Hide();
        }
        else
        {
            Debug.LogErrorFormat("Hide Banner : ");
        }

        if (m_PrevTopBanner != null)
        {
            m_PrevTopBanner.Hide();
            m_PrevTopBanner = null; ;
        }
    }

}
