/*
 * Drives the multiplayer matchmaking screen over Google Play real-time multiplayer.
 * SetVisibleMultiPanelUICom starts the flow: with a connected account it refreshes the UI and
 * starts FindMatch, otherwise it reconnects and waits. Once an opponent is found,
 * QuickMultiUserData fills both info panels and SetMultiPlayerDetailInfoDataNDelayStart starts the
 * gold count and a delayed switch into the game. m_ISMultiConnecting decides whether Play or
 * Cancel shows, and m_ISReAutoConnecting lets UpdateMultiPlayBTN re-enter
 * SetVisibleMultiPanelUICom once after a reconnect.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SmartLocalization;

public class MultiPanelUI_Com : MonoBehaviour
{

	public Button GoogleConnectBTN;
	public Button MultiPlayBTN;
	public Button MultiCancelBTN;
	public Button HomeBTN;

	public Image RoomCreateLoadingImg;
	public Text FrontLoadingLabel;
	public Image MultiPlayerConnectingLoadingImg;
	public Text MultiPlayerConnectingLabel;
	public Text MultiPanelMPPointLabel;
	/// <summary>
	/// Static, so the entry cost and the bonus are shared by every instance; the prize shown is
	/// their sum, e.g. a cost of 300 shows 500.
	/// </summary>
	public static int MultGameUseMPPoint;
	public static int MultGamePlusPoint = 200;
	public int MultiPay
	{
		get
		{
			return MultGameUseMPPoint;
		}
	}

	public Text StateLabel;

	/// <summary>
	/// Set by ReAutoConnecting and consumed by the next UpdateMultiPlayBTN that finds no search
	/// running, which then restarts the whole panel flow.
	/// </summary>
	private bool m_ISReAutoConnecting;
	/// <summary>
	/// True while FindMatch is running; UpdateMultiPlayBTN then shows Cancel and hides Play and
	/// Home.
	/// </summary>
	private bool m_ISMultiConnecting;

	public MultiPlayerInfoPanelUI_Com PlayerInfoPanelUICom;
	public MultiPlayerInfoPanelUI_Com OtherInfoPanelUICom;

	public MultiAniPanelUI_Com LinkMultiAniPanelUICom;

	/// <summary>
	/// Pending delayed start of the match, kept so it can be killed before a new one is scheduled.
	/// </summary>
	protected Tween m_DelayStartMultiGame;
	public float DelayStartMultiGameSec = 1f;

	protected void OnDisable()
	{
		// Pairs with ShowLoadMiddleBanner in SetVisibleMultiPanelUICom, so the banner goes away
		// whenever the panel is turned off.
		Singleton_Mono<FingerSoccerAdMobManager>.GetI.HideMiddleBanner();
	}

	public void SetVisibleMultiPanelUICom()
	{


	
		Singleton_Mono<FingerSoccerAdMobManager>.GetI.ShowLoadMiddleBanner();
		RegistBackEvent_PlayResultFailUI();
		PlayerInfoPanelUICom.SetParticipant(null);
		OtherInfoPanelUICom.SetParticipant(null);
		UpdateMultiStateLabel(E_MultiConnectType.ROOM_STATUS_INVITING);
		UpdateTopBannerImageSetting();
		

		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
		{
			UpdateUIGooglePlay();
			_On_MultiPlayClick();

		}
		else
		{

			m_ISMultiConnecting = false;
			// Runs ReAutoConnecting, which leaves m_ISReAutoConnecting set while still offline;
			// once connected, the next UpdateMultiPlayBTN clears it and re-enters this method on
			// the connected branch.
			_On_GoogleConnectClick();
			
			GoogleConnectBTN.gameObject.SetActiveSelf(false);
			MultiPlayBTN.gameObject.SetActiveSelf(false);
			MultiCancelBTN.gameObject.SetActiveSelf(false);
			PlayerInfoPanelUICom.SetPlayerInfoDataTemplate(null, SystemLanguage.Unknown, "none", GP_RTM_ParticipantStatus.STATUS_NOT_INVITED_YET);
			OtherInfoPanelUICom.SetParticipant(null);
			UpdateMPPointLabel(0);
			// The intro still plays offline; its closing UpdateVisibleAllButton call shows the
			// connect button.
			LinkMultiAniPanelUICom.SetMultiAniPanelUICom();
			return;
		}
		Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.SetMultiRoomState(E_MultiRoomState.MultiConnect);
		LinkMultiAniPanelUICom.SetMultiAniPanelUICom();
	}

	private void ResMessageBoxResult(DialogResult p_result)
	{
		Debug.LogFormat("ResMessageBoxResult : {0}", p_result);
		// Both results show the connect button again; only OK also retries the connection.
		if(p_result == DialogResult.OK)
		{
			GoogleConnectBTN.gameObject.SetActiveSelf(true);
			_On_GoogleConnectClick();
		}
		else GoogleConnectBTN.gameObject.SetActiveSelf(true);
	}

	public void UpdateTopBannerImageSetting()
	{
	}

	public void _On_TopBannerClickEvent()
	{
		Debug.LogFormat("MultiPanelUI Banner Click : ");
	}

	public void UpdateMultiStateLabel(E_MultiConnectType p_type)
	{
		// Shows the enum member's name as is, e.g. ROOM_STATUS_INVITING.
		StateLabel.text = string.Format("{0}" , p_type);
	}

	protected void UpdateMPPointLabel(int p_point)
	{
		MultiPanelMPPointLabel.text = string.Format("{0}" , p_point);
	}

	public void _On_GoogleConnectClick()
	{
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = false;
		m_ISMultiConnecting = false;
		// Cancels any search and flags a re-entry before asking the Google Play manager to
		// connect, so the panel restarts itself once a later button refresh sees a connection.
		ReAutoConnecting();
		Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.SetConncetPlay();
		UpdateUIGooglePlay();

	}

	public void SetGoogleConnectAutoMultiPlayClick()
	{
		if(!gameObject.activeSelf)return;

		_On_MultiPlayClick();
	}

	public void _On_MultiPlayClick()
	{
		// A connection callback that arrives after the panel object was deactivated starts no
		// search.
		if(!gameObject.activeSelf)return;
		Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.m_ISFindMatchClick = true;
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = false;
		Debug.LogFormat(" MultiPanelUI_Com _On_MultiPlayClick : ");
		Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.FindMatch();

		m_ISMultiConnecting = true;
		AllHidePlayBTNs();
		UpdateMultiStateLabel(E_MultiConnectType.ROOM_STATUS_AUTO_MATCHING);
		// Clears any previous opponent so the other panel waits for the new match.
		OtherInfoPanelUICom.SetParticipant(null);
	}

	public void _On_MultiCancelClick()
	{
		Debug.LogFormat("_On_MultiCancelClick : ");
		SetMultiCancel();
	}

	public void SetMultiCancel()
	{
		Debug.LogFormat("SetMultiCancel : ");
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = false;
		UpdateMultiStateLabel(E_MultiConnectType.ROOM_STATUS_DISCONNECT);
		// When the panel is active, DisConnectMulti ends in UpdateUIGooglePlay, which already
		// resets m_ISMultiConnecting and the buttons; the following lines also clear the RTM
		// search flags.
		DisConnectMulti();
		m_ISMultiConnecting = false;
		Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.m_ISFindMatchClick = false;
		Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.isRoomWaiting = false;
		AllHidePlayBTNs();
	}

	public void DirectLeaveMultiPlayer()
	{
		OtherInfoPanelUICom.SetParticipant(null);
	}

	public void ReAutoConnecting()
	{
		m_ISReAutoConnecting = true;
		SetMultiCancel();
	}

	public void SetAutoMultiGameConnecting()
	{
		
		UpdateUIGooglePlay();
		UpdateMultiStateLabel(E_MultiConnectType.ROOM_STATUS_INVITING);
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
		{
			_On_MultiPlayClick();
		}
		else 
		{
			_On_GoogleConnectClick();
		}
		Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.SetMultiRoomState(E_MultiRoomState.MultiConnect);
		UpdateTopBannerImageSetting();

	}

	private void AllHidePlayBTNs()
	{
		MultiPlayBTN.gameObject.SetActiveSelf(false);
		MultiCancelBTN.gameObject.SetActiveSelf(false);
	}

	private void SetMultiPlayerConnectImgActive(bool p_flag, string p_msg)
	{
		
		MultiPlayerConnectingLoadingImg.gameObject.SetActiveSelf(p_flag);
		
		if(p_flag)
		{
			
			MultiPlayerConnectingLabel.text = p_msg;
		}
	}

	private void SetLoadingImgActive(bool p_flag, string p_msg)
	{
		RoomCreateLoadingImg.gameObject.SetActiveSelf(p_flag);
		if(p_flag)
		{
			FrontLoadingLabel.text = p_msg;
		}
	}

	public void UpdateUIGooglePlay()
	{
		if(!gameObject.activeSelf)return;

		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = true;
		bool isLogin = GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED;
		// When offline, auto login is turned off and the panel falls back to the connect button
		// with blank player data and a zero point label.
		if(isLogin)
		{
			GoogleConnectBTN.gameObject.SetActiveSelf(false);
			// 나의 정보 업데이트.
			
			m_ISMultiConnecting = false;
			UpdateMultiPlayBTN();
			UpdateMyPlayerDatas();

			UpdateMPPointLabel(MultGameUseMPPoint);
		}
		else
		{
			Debug.Log("여기 타냐");
			Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.setAutoLogin(false);
			m_ISMultiConnecting = false;
			GoogleConnectBTN.gameObject.SetActiveSelf(true);
			MultiPlayBTN.gameObject.SetActiveSelf(false);
			MultiCancelBTN.gameObject.SetActiveSelf(false);
			PlayerInfoPanelUICom.SetPlayerInfoDataTemplate(null, SystemLanguage.Unknown, "none", GP_RTM_ParticipantStatus.STATUS_NOT_INVITED_YET);
			OtherInfoPanelUICom.SetParticipant(null);
			UpdateMPPointLabel(0);
		}
	
	}

	

	public void UpdateMultiPlayBTN()
	{
		// Play and Cancel are mutually exclusive, and Home is hidden during a search.
		MultiPlayBTN.gameObject.SetActiveSelf(!m_ISMultiConnecting);
		MultiCancelBTN.gameObject.SetActiveSelf(m_ISMultiConnecting);
HomeBTN.gameObject.SetActiveSelf(!m_ISMultiConnecting);
		if(m_ISMultiConnecting)
		{
			UpdateMultiStateLabel(E_MultiConnectType.ROOM_STATUS_AUTO_MATCHING);
		}
		else 
		{
			UpdateMultiStateLabel(E_MultiConnectType.ROOM_STATUS_DISCONNECT);
			Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = true;
			// Clearing the flag before the call stops the re-entry from repeating when
			// SetVisibleMultiPanelUICom reaches this method again.
			if(m_ISReAutoConnecting)
			{
				Debug.LogFormat("ReAutoConnecting : ");
				m_ISReAutoConnecting = false;
				SetVisibleMultiPanelUICom();
			}

		}
	}

	protected void DisConnectMulti()
	{
		Debug.LogFormat("DisConnectMulti PanelUICom : ");
		OtherInfoPanelUICom.SetParticipant(null);
		// Leaves the real-time room first; UpdateUIGooglePlay at the end rebuilds the buttons for
		// the current connection state.
		Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.LeaveMatch();
		UpdateMultiStateLabel(E_MultiConnectType.ROOM_STATUS_DISCONNECT);
		PlayerInfoPanelUICom.StopFlagTween();
		OtherInfoPanelUICom.StopFlagTween();
		UpdateUIGooglePlay();
	}

	public void _On_Test_Score()
	{
		Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.Test_SendScoreData();
	}

	public void UpdateMyPlayerDatas()
	{
		
		PlayerInfoPanelUICom.SetPlayerInfoDataTemplate(SA_Singleton<GooglePlayManager>.Instance.player, Singleton_Mono<PlayerDataManager>.GetI.MMyPlayerMultiInfoData.LanguageType, Singleton_Mono<PlayerDataManager>.GetI.MMyPlayerMultiInfoData.Country2ISOStr, GP_RTM_ParticipantStatus.STATUS_JOINED);
	}

	public void UpdatePlayerInfoPanelUICom(UM_RTM_Participant p_participant)
	{
		PlayerInfoPanelUICom.SetParticipant(p_participant);
	}

	public void UpdateOtherInfoPanelUICom(UM_RTM_Participant p_participant)
	{
		OtherInfoPanelUICom.SetParticipant(p_participant);
	}

	public void QuickMultiUserData(UM_RTM_Participant p_player ,UM_RTM_Participant p_other)
	{
		Debug.LogFormat(" StartMultiGame : {0}, {1} ",p_player, p_other);
		UpdatePlayerInfoPanelUICom(p_player);
		UpdateOtherInfoPanelUICom(p_other);
		UpdateMPPointLabel(MultGameUseMPPoint + MultGamePlusPoint);
		UpdateMultiStateLabel(E_MultiConnectType.OTher_ROOM_INVITE);
	}

	protected void StopDelayMultiGame()
	{
		// Killing drops a start that is still pending; inside DelayStartMultiGame it acts on the
		// tween that just fired.
		if(m_DelayStartMultiGame != null)
		{
			m_DelayStartMultiGame.Kill();
		}
	}

	protected void DelayStartMultiGame()
	{
		Debug.LogFormat("DelayStartMultiGame : ");
		// 여기 매칭 게임 ㄱ
		StopDelayMultiGame();
		csStatic.instance.ui.SetMultiPlayGame();
	}

	public void SetMultiPlayerDetailInfoDataNDelayStart(MultiPlayerInfoData p_otherplayinfo)
	{
		UpdateMultiStateLabel(E_MultiConnectType.OTher_PEER_RESIVEDATA);
		Debug.LogFormat("SetMultiPlayerDetailInfoData : ");
		// A missing record or an empty PlayerID stops here after the state label has already
		// switched, so no game start is scheduled.
		if(p_otherplayinfo == null || p_otherplayinfo.PlayerID == string.Empty)
		{
			Debug.LogErrorFormat(" MultiPlayerInfoData : ");
			return;
		}
		Debug.LogFormat("SetMultiPlayerDetailInfoData 1  : {0} ",p_otherplayinfo.PlayerName);
		OtherInfoPanelUICom.SetMultiPlayerDetailInfo(p_otherplayinfo);
		LinkMultiAniPanelUICom.AllStopDefaultAniUI();
		StartInGameDelayStart();
		Debug.LogFormat("SetMultiPlayerDetailInfoData 2 : ");

	}

	private void StartInGameDelayStart()
	{
		Debug.Log("여기 전인가?");
		MultiCancelBTN.gameObject.SetActive(false);
		/// 여기 골드 아니메이션 시작.

		StopDelayMultiGame();
		// The gold count and the start delay share DelayStartMultiGameSec, so the prize label
		// finishes 0.2 s before the game loads.
		LinkMultiAniPanelUICom.StartGoldAni(DelayStartMultiGameSec , MultGameUseMPPoint + MultGamePlusPoint);
		// This delay ignores Time.timeScale, unlike the intro's delay, so a zero time scale does
		// not hold back the match.
		m_DelayStartMultiGame = DOVirtual.DelayedCall(DelayStartMultiGameSec, DelayStartMultiGame, true);
		Debug.Log("여기 후인가?");

	}

	[Header("[DefaultLabel]")]
	public Text DF_GooglePlayBTNLabel;
	public Text DF_MultiPlayBTNLabel;
	public Text DF_MultiDisConnectBTNLabel;
	public Text DF_ConnectingLabel;
	public Text DF_MultiTitleLabel;
	public Text DF_MultiBattlePrizeLabel;
	private bool m_ISInitSetting;

	public void InitAllSettingLabels()
	{
		LanguageM.SetTextLabel("U_GoogleConnect", DF_GooglePlayBTNLabel);
		LanguageM.SetTextLabel("U_MultiPlay", DF_MultiPlayBTNLabel);
		LanguageM.SetTextLabel("U_Multi Cancel", DF_MultiDisConnectBTNLabel);
		LanguageM.SetTextLabel("U_Connecting..", DF_ConnectingLabel);
		LanguageM.SetTextLabel("U_TitleMultiPlay", DF_MultiTitleLabel);
		LanguageM.SetTextLabel("U_대전상금", DF_MultiBattlePrizeLabel);
	}

	private void OnChangeLanguage(LanguageManager languageManager)
	{
		InitAllSettingLabels();
	}

	/// <summary>
	/// The language-change handler is added once and removed in OnDestroy.
	/// </summary>
	void Start ()
	{
		// The flag keeps a second Start from adding the handler twice and tells OnDestroy whether
		// there is one to remove.
		if (!m_ISInitSetting)
		{
			LanguageManager languageManager = LanguageManager.Instance;
			languageManager.OnChangeLanguage += OnChangeLanguage;
			
			InitAllSettingLabels();
			m_ISInitSetting = true;
		}
	}

	void OnDestroy()
	{
		// HasInstance is checked first so no manager is fetched when none exists.
		if (m_ISInitSetting && LanguageManager.HasInstance)
		{
			LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
		}
	}

	public void _On_HomeBackClick()
	{
		// The back-key callback and the multiplayer try flag are cleared before leaving for the
		// main screen.
		UnRegistBackEvent_PlayResultFailUI();
		csStatic.instance.ui._On_HomeMainUI();
	}

	protected void _On_CallBackEvent_PlayResultFailUI(int p_index)
	{
		// The index is ignored; back from this screen always goes home.
		_On_HomeBackClick();
	}

	public void RegistBackEvent_PlayResultFailUI()
	{
		
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN(_On_CallBackEvent_PlayResultFailUI);
	}

	public void UnRegistBackEvent_PlayResultFailUI()
	{
		Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.tryMulti = false;
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN(_On_CallBackEvent_PlayResultFailUI);
	}

	public void UpdateVisibleAllButton()
	{
		// Called by MultiAniPanelUI_Com after its intro; offline it forces the connect-button
		// layout and a zero point label.
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
		{
			UpdateMultiPlayBTN();
		}
		else 
		{
			GoogleConnectBTN.gameObject.SetActiveSelf(true);
			MultiPlayBTN.gameObject.SetActiveSelf(false);
			MultiCancelBTN.gameObject.SetActiveSelf(false);
			UpdateMPPointLabel(0);
		}
	}
}
