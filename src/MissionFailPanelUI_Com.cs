/*
 * Fills the mission-fail panel from fixed slots of the shared mission arrays and from the player's
 * gold, then starts the fail animation. Continue costs gold. If the player is short, a message box
 * leads either to the buy-gold panel or home. Otherwise the panel hides and the cost is deducted.
 * The last score addition may be rolled back, the mission is extended according to its mode, and
 * the UI is told to resume. Retry, Home and the back key each remove the back callback before
 * handing off to the UI controller.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class MissionFailPanelUI_Com : MonoBehaviour {

	//UI;
	public Text MPLabel ;
	public Text ScoreLabel ;

	public Text GoalLabel ;
	public Text GKLabel ;
	public Text MissionLabel ;
	public Text CurrentStageLabel ;

	[Header("[컨티뉴버턴]")]
	public Button ContinueBTN ;
	public bool isActive;


	public Text MissionFailGoldLabel ;

	public int m_ExtraUseGoldVal = 300 ;
	public int m_ExtraAddGoal = 2 ;
	public int m_ExtraAddSec = 20 ;
	public float m_MissionResultGoldDivVal = 0.6f; //60%
	public ImageNTextGroupCenterRepos_Com ImgTextCenterReposCom ;

	public MissionFailAniPanelUI_Com MissionFailAniPanelUICom ;
	

	[Header("[기본추가되는 값들]")]
	public Text UserGoldLabel ;
	public Text ExtraUseGoldLabel ;



	public void SetVisibleMissionFailPanelCom() {
		RegistBackEvent_PlayResultFailUI() ;

		// Slot 27 is read from curMission; the other labels read slots of curMissionResult.
		MPLabel.text = string.Format("+{0}" , csStatic.instance.mis.curMission[27]);
		ScoreLabel.text = string.Format("{0}" , csStatic.instance.mis.curMissionResult[25]);
		
		GoalLabel.text = string.Format("{0}" , csStatic.instance.mis.curMissionResult[24]);
		GKLabel.text = string.Format("{0}" , csStatic.instance.mis.curMissionResult[22]);


		// curLevelIndex is zero-based, so the label shows it plus one.
		CurrentStageLabel.text = SmartString.Format("레벨 {0}" , csStatic.instance.curLevelIndex + 1) ;
		
		int MailGoldGlobalVal = csStatic.MissionFailGoldVal ;

		MissionFailGoldLabel.text = string.Format( "X{0}" , MailGoldGlobalVal) ; 

		ImgTextCenterReposCom.UpdateCenter() ;


		// The cost is replaced from mission data on every show, so the inspector value only
		// applies before the first show.
		m_ExtraUseGoldVal = csStatic.instance.mis.GetContinueMissionGold();

		// `ContinueBTN.interactable` is set here only when gold covers the cost.
		if( Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold < m_ExtraUseGoldVal )
		{

		}
		else
		{
			if( csStatic.instance.mis.ISExtra() )
			{

			}

			ContinueBTN.interactable = true;
		}


		UserGoldLabel.text = string.Format("MP : {0}" , Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold);
		ExtraUseGoldLabel.text = string.Format("{0}" , m_ExtraUseGoldVal) ;


		// Passing true makes the animation set Continue clickable at its end, whatever the gold
		// check above found. Gold is checked again in `_On_ContinueClick`.
		MissionFailAniPanelUICom.SetFailAnimationAniRect(true) ;

	}

	public void _On_ContinueClick() {

		// Gold is checked again at click time, since the button can be clickable without enough
		// gold.
		if( Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold < m_ExtraUseGoldVal )
		{
			
			string message = LanguageM.GetTextValue("돈 부족") ;
			string title = LanguageM.GetTextValue("Warring") ;
			
			ModalTopCanvas.OkCancelMessageBoxShow(message, title,  ResGoldMessageBoxResult , LanguageM.GetTextValue("U_확인") , LanguageM.GetTextValue("U_Cancle")) ;
			
			// On this path the panel stays open and the back callback stays registered.
			return ;
		}
		
		UnRegistBackEvent_PlayResultFailUI() ;
		gameObject.SetActiveSelf(false);
		
		// A negative amount deducts the cost.
		Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold( -m_ExtraUseGoldVal ,true) ;

		
		eModeInMission curModType = csStatic.instance.mis.GetCurrentMissionGameModeType() ;
		
		
		//-되게 하였다가 결과로 포시티브 되게 하더라도 결과만 조작하지 실제 최종값인 골드는 건드리지 않는다.
		int DownGoalCnt = csStatic.instance.mis.curMission[26] ;

		// Example: a total of 120 with a last addition of 15 gives 105. That value goes into both
		// result slots and the displayed score. The last addition is then reset to 0, so a second
		// Continue does not subtract it again.
		if( DownGoalCnt > 0 ) //현재 플러스된 미션
		{
			int curTotalScore = csStatic.instance.mis.GetCurrentScore() ;
			
			int curlastGoal =  csStatic.instance.mis.GetCurrentMissionLastAddScore();
			
			int ResultScore = curTotalScore - curlastGoal ;
				
			csStatic.instance.mis.curMissionResult[25] = ResultScore ;
			
			csStatic.instance.mis.curMissionResult[26] = ResultScore ;
			
			csStatic.instance.refreshMyScore( ResultScore );
			
			csStatic.instance.mis.SetCurrentMissionLastAddScrore(0);
			
			
			
		}
		
		// Arcade adds `m_ExtraAddGoal` goals, notmiss adds 1, and timeattack adds `m_ExtraAddSec`
		// seconds. Any other mode only logs an error.
		if(curModType == eModeInMission.arcade )
		{
			csStatic.instance.mis.AddCurrentMissionEXGoal(m_ExtraAddGoal) ;
			
		}
		else if(curModType == eModeInMission.notmiss )
		{
			csStatic.instance.mis.AddCurrentMissionEXGoal(1) ;
			
		}
		else if(curModType == eModeInMission.timeattack )
		{
			csStatic.instance.mis.AddCurrentMissionEXSec(m_ExtraAddSec) ;
		}
		else
		{
			Debug.LogErrorFormat("Mission NullType : {0}" , curModType) ;
		}

				
		// The labels are refreshed after the deduction.
		UserGoldLabel.text = SmartString.Format("MP : {0}" , Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold);
		ExtraUseGoldLabel.text = string.Format("{0}" , m_ExtraUseGoldVal) ;
		
		csStatic.instance.ui.SetExtraResultType(true) ;
		
	}
	private void ResGoldMessageBoxResult( DialogResult p_result) 
	{
		Debug.LogFormat("ResMessageBoxResult : {0}" , p_result) ;
		
		// OK opens the buy-gold panel; any other result goes to the home screen.
		if( p_result == DialogResult.OK )
			csStatic.instance.ui.SetChnageBuyGoldPanel() ;
		else
			csStatic.instance.ui._On_HomeMainUI();
	}
	
	//Continue에는 돈요구
	public void _On_RetryMissionMode() {
		UnRegistBackEvent_PlayResultFailUI() ;
		csStatic.instance.ui._On_RetryMissionMode();
	}

	public void _On_HomeBackClick() {

		UnRegistBackEvent_PlayResultFailUI() ;
		csStatic.instance.ui._On_HomeMainUI();
	}

	#region BACK_RegistEvent
	/// <summary>
	/// The back key acts as Home, and the index is ignored.
	/// </summary>
	protected void _On_CallBackEvent_PlayResultFailUI( int p_index )
	{
		_On_HomeBackClick() ;


	}
	
	public void RegistBackEvent_PlayResultFailUI()
	{
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN( _On_CallBackEvent_PlayResultFailUI) ;
	}
	
	public void UnRegistBackEvent_PlayResultFailUI()
	{
		// Cleared on every exit that removes the back callback.
		isActive = false;
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN( _On_CallBackEvent_PlayResultFailUI) ;
	}
	#endregion 	
	
	
	#region INIT_Languageref
	public void InitAllSettingLabels()
	{
		LanguageM.SetTextLabel("U_이어하기" , DF_ContinueBTNLabel) ;
		
		LanguageM.SetTextLabel("U_미션실패" , DF_MissionFailLabel) ;
		LanguageM.SetTextLabel("U_Retry" , DF_RetryBTNLabel) ;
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
	
	
	#region DefaultLabelReff
	[Header("[DefaultLabel]")]
	public Text DF_MissionFailLabel ;
	public Text DF_ContinueBTNLabel ;
	public Text DF_RetryBTNLabel ;
	
	#endregion
	#endregion
	
}
