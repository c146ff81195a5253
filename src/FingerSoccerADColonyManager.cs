/*
 * Plays AdColony videos for one zone and reports the outcome to a callback supplied by the caller.
 * On Start, the zone id is read from ADCAdManager under the key "VideoZone1", and an availability
 * listener is registered that keeps ISADColony in step with that zone. ShowVideoAdmob checks
 * availability, registers FinishVideoADZone and starts the ad. FinishVideoADZone unregisters
 * itself, passes the result to the stored callback and clears it, so each successful show delivers
 * one result.
 */
using UnityEngine;
using com.adcolony.sdk;
using System;

/// <summary>
/// Stores key zone IDs.
/// </summary>
public class ADCVideoZone
{
	#region Properties...
	public ADCVideoZoneType zoneType;
	public string zoneId = string.Empty;
	#endregion
	
	#region Constructors...
	/// <summary>
	/// Pairs a zone id with its zone type; neither value is checked.
	/// </summary>
	public ADCVideoZone (string newZoneId, ADCVideoZoneType newVideoZoneType)
	{
		zoneId = newZoneId;
		zoneType = newVideoZoneType;
	}
	#endregion
}

public class FingerSoccerADColonyManager : Singleton_Mono<FingerSoccerADColonyManager>
{
    #region Variable...

    public string appId_Android = string.Empty;
    public string zoneString_Android = string.Empty;

	public string appId_Ios = string.Empty;
    public string zoneString_Ios = string.Empty;

    /// <summary>
    /// True from a successful show until FinishVideoADZone runs.
    /// </summary>
    private bool m_ISADShowing = false;

    /// <summary>
    /// Holds the caller's callback only while an ad started by ShowVideoAdmob is playing.
    /// </summary>
    System.Action<bool> m_CallbackFN = null;

    protected bool m_ISADColony = false;

    private string m_ZoneID = string.Empty;

    #endregion

    // Start is called before the first frame update
    void Start()
    {
        InitSettingADCVideoZone();
    }

    void OnVideoStarted()
    {
        Debug.Log("Ad playing.");
    }

    void OnVideoFinished(bool ad_shown)
	{	
        Debug.Log("Ad Finished.");
	}

    #region ADMOB_FN...

    public void ShowVideoAdmob( Action<bool> p_callfn )
    {
        Debug.Log("AdColony.IsVideoAvailable(m_ZoneID) " + AdColony.IsVideoAvailable(m_ZoneID));

        // When no video is ready, or the show call fails, the user sees a localized error box and
        // p_callfn is never invoked.
        if (AdColony.IsVideoAvailable(m_ZoneID))
        {
            Debug.Log(gameObject.name + " triggered playing a video ad." + m_ZoneID);

            ADCAdManager.AddOnVideoFinishedMethod(FinishVideoADZone);

            // Shows the ad by zone key rather than by m_ZoneID; both refer to "VideoZone1" when
            // that key was found at Start.
            if (ADCAdManager.ShowVideoAdByZoneKey("VideoZone1", true, false))
            {
                m_ISADShowing = true;
                m_CallbackFN = p_callfn;
                return;
            }
            else
            {
                Debug.LogErrorFormat("Show Video Fail : {0}", gameObject.name);

                string tempmessage = SmartLocalization.LanguageM.GetTextValue("광고로딩이 완료되지 않았습니다.");

                string temptitle = SmartLocalization.LanguageM.GetTextValue("Error");

                ModalTopCanvas.OKBGMessageBoxShow(tempmessage, temptitle, null);
                return;
            }
        }
        else
        {
            Debug.LogError(gameObject.name + " tried to trigger playing an ad, but the video is not available yet.");

            string tempmessage = SmartLocalization.LanguageM.GetTextValue("U_현재 광고로딩이 완료되지 않았습니다.2");

            string temptitle = SmartLocalization.LanguageM.GetTextValue("Error");

            ModalTopCanvas.OKBGMessageBoxShow(tempmessage, temptitle, null);

            return;
        }
    }

    /// <summary>
    /// Callback Ad remove...
    /// </summary>
    /// <param name="p_isfinish"></param>
    protected void FinishVideoADZone( bool p_isfinish )
    {
        // Unregistered first, so a later finish event does not call this handler again.
        ADCAdManager.RemoveOnVideoFinishedMethod(FinishVideoADZone);

        if (this.m_CallbackFN != null)
        {
            this.m_CallbackFN(p_isfinish);
        }

        this.m_ISADShowing = false;

        this.m_CallbackFN = null;
    }

    #endregion

    public bool ISADColony
    {
        get
        {
            return m_ISADColony;
        }
    }

    public void OnAvailabilityChange(bool p_availability, string p_zone)
    {
        // Availability events for other zones are ignored.
        if( m_ZoneID == p_zone)
        {
            m_ISADColony = p_availability;
        }
    }

    private void InitSettingADCVideoZone()
    {
        ADCVideoZone tempzone = ADCAdManager.GetVideoZoneObjectByKey("VideoZone1");

        // Without a configured "VideoZone1", this placeholder id is used, and IsVideoAvailable is
        // then checked against it.
        if (tempzone == null)
        { m_ZoneID = "YOUR_ADCOLONY_ZONE_ID"; }
        else
        {
            m_ZoneID = tempzone.zoneId;
        }

        ADCAdManager.AddOnAdAvailabilityChangeMethod(OnAvailabilityChange);
    }

    void Awake()
	{
	}
}
