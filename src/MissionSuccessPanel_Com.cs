/*
 * Shows the mission-success panel and records the clear. SetStartClearAni shows the clear overlay
 * and, after one second, runs SetStartGageAni, which hides this panel and winds the time or arcade
 * gauge to zero. SetVisiblePanelDelay then waits 0.6 s before SetVisiblePanelCom awards gold and
 * experience, saves the star count and progress, colours the stars and passes control to
 * MissionAniPanelUICom for the animated result. The click handlers call
 * UnRegistBackEvent_PlayResultUI to drop the back-key callback that SetVisiblePanelCom registered.
 * Start subscribes the labels to language changes once, and OnDestroy removes that subscription.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using SmartLocalization;

public class MissionSuccessPanel_Com : MonoBehaviour
{
	public Text MPLabel;
	public csCountingTween MpLabelTween;
	
	public Text ShootingLabel ;
	public Text SuccesShootingLabel ;
	public Text SuccesPercentLabel ;
	public Text GKLabel ;
	public Text CurrentStageLabel;
	
	
	public Button BonusBTN;
	public GameObject ClearAniRect; 
	public Text NextMoney;
	public csCountingTween Timegauge;
	public csCountingTween Arcadegauge;
	public bool isTween = false;

	public bool isActive = false;

	/// <summary>
	/// Holds the pending call to SetStartGageAni so that StopGagetween can cancel it before it
	/// fires.
	/// </summary>
	private Tween IsGageAni;
	/// <summary>
	/// Holds the pending next-stage call so that stoptween can cancel it on a repeated click.
	/// </summary>
	private Tween CallDelay;
	#region DefaultLabel

	[Header("[DefaultLabel]")]
	public Text DF_ScoreTextLabel;
	public Text DF_MissionSuccedLabel;
	public Text DF_NextBTNLabel;
	public Text DF_BonusBTNLabel;

	#endregion

	bool m_ISInitSetting = false;

	public MissionSuccessAniPanelUI_Com MissionAniPanelUICom;
	public List<Image> StarImageList = new List<Image>();


	public void SetStartGageAni()
	{

		Debug.Log("csStatic.instance.ui._PlayingUI.CheckClearAni : " +csStatic.instance.ui._PlayingUI.CheckClearAni);
		isTween = true;
		this.gameObject.SetActiveSelf (false);
		// A positive curMission[14] selects the time gauge; otherwise the arcade gauge is used.
		int p_mode = csStatic.instance.mis.curMission[14];
		if(p_mode > 0)
		{
			Timegauge.tweenGauge (0);
		}
		else {
			Arcadegauge.tweenGauge (0);
		}
	}


	public void SetVisiblePanelDelay()
	{
		// Clears the flag set by SetStartClearAni before the 0.6 s wait.
		csStatic.instance.ui._PlayingUI.CheckClearAni = false;
		DOVirtual.DelayedCall (0.6f, SetVisiblePanelCom);
	}

	public void StopGagetween(){
		if (IsGageAni != null) {
			IsGageAni.Kill();
			IsGageAni = null;
		}
	}

	public void SetStartClearAni()
	{
		csStatic.instance.ui._PlayingUI.CheckClearAni = true;
		ClearAniRect.SetActive (true);
		IsGageAni= DOVirtual.DelayedCall (1f, SetStartGageAni);
	}

	public void SetVisiblePanelCom()
	{
		isTween = false;
		RegistBackEvent_PlayResultUI();

		Singleton_Mono_NotDestroy<FingerSoccerAnalyticsManager>.GetI.SuccessedInGameStage(csStatic.instance.curLevelIndex + 1);

		csStatic.instance.ui.activeUIAdd (eUI._MissionSuccess);
		this.gameObject.SetActiveSelf (true);

		NewSoundManager.share.ShotSoundSFX(SOUND_NAME.slidePopup);

		
		int p_starcount = csStatic.instance.mis.GetCurrentMissionStarCount ();
		int p_maxCount = StarImageList.Count;
		Color p_colorStarOn = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		Color p_colorStarOff = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		int p_missionGold = 0;


		// Uses the same scaling as the animated panel: a base of 100 gives 100, 120 or 150 for 1,
		// 2 or 3 stars. Any other count leaves 0, so +0 is shown and no gold is added.
		switch (p_starcount) {
		case 1:
		{
			p_missionGold = csStatic.instance.mis.curMission [27];
		}
			break;
		case 2:
		{
			p_missionGold = (int)(csStatic.instance.mis.curMission [27] * 1.2);
		}
			break;
		case 3:
		{
			p_missionGold = (int)(csStatic.instance.mis.curMission [27] * 1.5);
		}
			break;
			
		}

		MPLabel.text = string.Format("+{0}", p_missionGold);
		CurrentStageLabel.text = SmartLocalization.SmartString.Format("레벨 {0}",(csStatic.instance.curLevelIndex + 1)); 

		
		float p_rate = ((float)csStatic.instance.mis.GetCurrentInstanceGoalCount () / (float)csStatic.instance.mis.GetCurrentInstanceShootCount ()) * 100.0f;
		Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(p_missionGold, false);
		Singleton_Mono<PlayerDataManager>.GetI.AddEXP (csStatic.instance.mis.curMission [28], true);
		
		GoalKeeperInGameData p_gk = Singleton_Mono<GoalKeeperDataManager>.GetI.CurrentGoalKeeperInGameData;

		NextMoney.text = "0";


		// A bonus that passes ISBonusOpenCheck is marked at once, and p_retBonus also selects the
		// bonus path of the animated panel.
		bool p_retBonus = Singleton_Mono<PlayerDataManager>.GetI.ISBonusOpenCheck(csStatic.instance.curLevelIndex + 1);
		if (p_retBonus) {
			BonusBTN.gameObject.SetActiveSelf (true);
			Singleton_Mono<PlayerDataManager>.GetI.SetBonusCheck (csStatic.instance.curLevelIndex + 1, true);
		} else {
			BonusBTN.gameObject.SetActiveSelf (false);
		}

		// Stars below the earned count are opaque white; the rest are dimmed to half grey at half
		// alpha.
		for(int i = 0 ; i < p_maxCount; i++)
		{
			if(p_starcount > i)
			{
				StarImageList[i].color = p_colorStarOn;
			}
			else
			{
				StarImageList[i].color = p_colorStarOff;			
			}
		}

		
		Singleton_Mono<PlayerDataManager>.GetI.SetStageStarCount (csStatic.instance.mis.curMission [0], p_starcount, true);
		// Starts only after gold, EXP and the star count have been saved; the animation panel
		// reads the star count again on its own.
		MissionAniPanelUICom.SetSuccessAnimationAniRect (p_retBonus);

		Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.SetSelectLastStageIndex(csStatic.instance.curLevelIndex + 1);

		Singleton_Mono<PlayerDataManager>.GetI.SavePlayerExtendData(true);

		// Marks the stage after the one just cleared as Open in the stage page data.
		ScrollPagePanelUI_Com.SetAttributeCurrentLevelInStageIndex(csStatic.instance.curLevelIndex + 1, eLv1Stat.Open);

	}

	public void _On_BonusClick()
	{
		UnRegistBackEvent_PlayResultUI();

		csStatic.instance.ui._On_DirectBonusMode ();
		ClearAniRect.SetActive (false);
	}
	public void _On_RetryClick()
	{
		UnRegistBackEvent_PlayResultUI();

		csStatic.instance.ui._On_RetryMissionMode ();
	}

	public void ClearAnirectWindow()
	{
		ClearAniRect.SetActive (false);
	}

	public void _On_NextStageClick()
	{
		Debug.Log(Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex);
		Debug.Log(csStatic.instance.curLevelIndex+1);

		// Going to a stage at or beyond LastMaxStageIndex costs that stage's pay, and int.Parse
		// throws if GetStagePay returns text that is not an integer. When gold is short, the
		// dialog opens and the method returns with the back-key callback still registered.
		if(Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex<=csStatic.instance.curLevelIndex+1)
		{
			if (int.Parse (csStatic.instance.mis.GetStagePay (csStatic.instance.curLevelIndex + 1)) > Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold) {
				Debug.Log(Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex);
				Debug.Log ("돈부족");
				string _content = SmartLocalization.LanguageM.GetTextValue ("돈 부족");
				string _title =SmartLocalization.LanguageM.GetTextValue ("Warring");
				ModalTopCanvas.OkCancelMessageBoxShow(_content, _title , ResGoldMessageBoxResult, SmartLocalization.LanguageM.GetTextValue ("U_확인"), SmartLocalization.LanguageM.GetTextValue ("U_Cancle"));
				return;
			} else {
				Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(-(int.Parse(csStatic.instance.mis.GetStagePay (csStatic.instance.curLevelIndex + 1))), true);
			}
		}

		UnRegistBackEvent_PlayResultUI();

		Debug.Log ("csStatic.instance.curLevelIndex + 1 : " + (csStatic.instance.curLevelIndex + 1));
		Debug.Log ("mis.misTable.NumRows() : " + csStatic.instance.mis.misTable.NumRows ());
		// When the next index reaches the mission table's row count, there is no next stage, so
		// the player is sent home.
		if (csStatic.instance.curLevelIndex + 1 >= csStatic.instance.mis.misTable.NumRows()) {

			csStatic.instance.ui._On_HomeMainUI ();
			return;
		}
		// Cancels a pending call from an earlier click before scheduling a new one. The screen
		// fades to black over 1 s, selectNext_challenge runs after 0.5 s, and stoptween then hides
		// the overlay.
		stoptween ();
		csStatic.instance._UICam.gotoBlackFull (1f);
		CallDelay = DOVirtual.DelayedCall (0.5f, csStatic.instance.ui.selectNext_challenge).OnComplete (stoptween);
	}

	/// <summary>
	/// Hides the clear overlay only when a pending call existed.
	/// </summary>
	void stoptween(){
		if (CallDelay != null) {
			CallDelay.Kill();
			CallDelay = null;
			ClearAniRect.SetActive (false);
		}
	}
	/// <summary>
	/// OK opens the gold purchase panel and Cancel goes home; neither branch removes the back-key
	/// callback.
	/// </summary>
	void ResGoldMessageBoxResult(DialogResult p_result)
	{
		Debug.LogFormat ("ResMessageBoxResult : {0}", p_result);
		
		if (p_result == DialogResult.OK) {
			csStatic.instance.ui.SetChnageBuyGoldPanel();	
				
		} else  {
			csStatic.instance.ui._On_HomeMainUI ();
			ClearAniRect.SetActive(false);
		}
	}

	void ResMessageBoxResult(DialogResult p_result)
	{
		UnRegistBackEvent_PlayResultUI();

		csStatic.instance.ui._On_HomeMainUI ();
		ClearAniRect.SetActive (false);
	}

	public void _On_HomeBackClick()
	{
		UnRegistBackEvent_PlayResultUI();
		csStatic.instance.ui._On_HomeMainUI ();
		ClearAniRect.SetActive (false);
		Debug.Log ("백버튼 클릭");
	}

	//Base BackKeyEvent
	protected void _On_CallBackEvent_PlayResultUI(int p_index)
	{
		_On_HomeBackClick ();
	}
	
	public void RegistBackEvent_PlayResultUI()
	{
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN(_On_CallBackEvent_PlayResultUI);
	}

	public void UnRegistBackEvent_PlayResultUI()
	{
		// Besides removing the callback, clears isActive and calls ShootAI.shareAI.resetTest.
		isActive = false;
		ShootAI.shareAI.resetTest();
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN(_On_CallBackEvent_PlayResultUI);
	}

	#region LanguageSetting
	public void InitAllSettingLabels()
	{
		LanguageM.SetTextLabel("U_점수", DF_ScoreTextLabel);
		LanguageM.SetTextLabel("U_미션성공", DF_MissionSuccedLabel);
		LanguageM.SetTextLabel("U_다음으로", DF_NextBTNLabel);
		LanguageM.SetTextLabel("U_BONUS", DF_BonusBTNLabel);
	}

	void OnChangeLanguage(LanguageManager languageManager)
	{
		InitAllSettingLabels();
	}
	#endregion

	void Start()
	{

		// Subscribes only once, and the flag also tells OnDestroy whether there is a subscription
		// to remove.
		if (!m_ISInitSetting) {
			LanguageManager languageManager = LanguageManager.Instance;
			languageManager.OnChangeLanguage += OnChangeLanguage;
			
			InitAllSettingLabels();

			m_ISInitSetting = true;
		}
	}

	void OnDestroy() {
		if (m_ISInitSetting && LanguageManager.HasInstance) {
			LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
		}
	}

}
