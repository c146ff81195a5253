/*
 * Shows the stage-start panel: the 1-based stage number and the current mission text are filled
 * in, a back-key callback is registered, and a delayed call starts play by itself after 2.3
 * seconds. The Play button, the Home button, the back key and the timer all leave the panel
 * through `_On_PlayClick` or `_On_HomeBackClick`. Both of these remove the back callback and kill
 * the pending timer before handing control to the shared UI controller. Localized labels are
 * filled once in Start and again on every language change.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;
using SmartLocalization;

public class MissionBeginPanelUI_Com : MonoBehaviour {

	public Text TopLabel ;
	public Text MissionDescriptLabel ;

	public MissionBeginAniUI_Com anipanelcom ;

	public Text TouchScreenLabel ;
	public Vector3 TouchScale = new Vector3(1.1f , 1.1f , 1.1f);
	public float TouchSec = 1f ;

	/// <summary>
	/// Handle to the pending auto-play call, or null when none is pending.
	/// </summary>
	protected Tween m_DelayAutoSkipTween = null ;

	[Header("[DefaultLabel]")]
	public Text DF_TouchTextLabel ;


	public void SetVisibleBeginPanelUICom() {
		RegistBackEvent_PlayBeginUI() ;
		Debug.Log ("SetVisibleBeginPanelUICom() " ) ;
		// curLevelIndex is zero-based, so index 0 shows "STAGE 1".
		TopLabel.text = SmartString.Format( "STAGE {0}" , csStatic.instance.curLevelIndex + 1) ; 

		MissionDescriptLabel.text = csStatic.instance.ui.GetCurrentMissionCommentString();
		// Kills any timer left from an earlier show first, so repeated shows cannot leave two
		// pending calls that each start play.
		StopAutoSkip() ;
		// The last argument is false, so the delay follows Time.timeScale. `_On_PlayClick` itself
		// kills and clears the handle, and OnComplete clears it on any path where it is still set.
		m_DelayAutoSkipTween = DOVirtual.DelayedCall(2.3f, _On_PlayClick, false)
			.OnComplete( StopAutoSkip );

	}
	public void StopAutoSkip() 
	{
		if( m_DelayAutoSkipTween != null )
		{
			m_DelayAutoSkipTween.Kill();
			m_DelayAutoSkipTween = null ;
		}
	}

	public void _On_PlayClick() {
		// The back callback is removed first, so a back press during the hand-off cannot start
		// play a second time.
		UnRegistBackEvent_PlayBeginUI() ;
		StopAutoSkip();
		csStatic.instance.ui.selectPlayingMission_clickPlay();
	}

	public void _On_HomeBackClick() {
		UnRegistBackEvent_PlayBeginUI() ;
		StopAutoSkip();
		csStatic.instance.ui._On_HomeMainUI();
	}


	#region BACK_RegistEvent
	/// <summary>
	/// The back key acts as Play, not Home, and the index is ignored.
	/// </summary>
	protected void _On_CallBackEvent_PlayBeginUI( int p_index )
	{
		_On_PlayClick() ;
	}
	
	public void RegistBackEvent_PlayBeginUI()
	{
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN( _On_CallBackEvent_PlayBeginUI) ;
	}
	
	public void UnRegistBackEvent_PlayBeginUI()
	{
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN( _On_CallBackEvent_PlayBeginUI) ;
	}
	#endregion 	


	#region INIT_Languageref
	public void InitAllSettingLabels()
	{
		LanguageM.SetTextLabel("U_TouchScreen" , DF_TouchTextLabel) ;
	}

	protected void OnChangeLanguage( LanguageManager p_langslot)
	{
		InitAllSettingLabels() ;
	}
	
	protected bool m_ISInitSetting = false ;
	void Start()
	{
		// The guard keeps the language handler from being added twice.
		if( m_ISInitSetting == false )
		{
			
			LanguageManager languageManager = LanguageManager.Instance;
			languageManager.OnChangeLanguage += OnChangeLanguage ;
			
			
			InitAllSettingLabels() ;
			m_ISInitSetting = true ;
			
		}
	}

	void OnDestroy()
	{
		// Unsubscribes only if Start subscribed and the manager still exists.
		if (m_ISInitSetting && LanguageManager.HasInstance)
		{
			LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
		}
	}
	
	#endregion

}

/// <summary>
/// Inspector-editable settings for one tween; MissionClearAni keeps a list of these.
/// </summary>
[Serializable]
public class DoTweenAniSettingVal 
{
	public RectTransform TargetRectTrans ;
	
	public DOTweenAnimationType AniType ;
	public float DrationSec = 1f ;
	public float DelaySec = 0f ;
	public Ease  DoEaseType = Ease.OutQuad ;
	public bool SnappingFlag = false ;
	public Vector3 FromVal = Vector3.zero ;
	public bool RelativeFlag = false ;
	
	public bool ISAniComplete = false ;
}
