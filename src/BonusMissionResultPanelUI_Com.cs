/*
 * Shows the bonus result: it writes the score, recenters the image and text group, and starts the
 * result animation in BonusMissionResultAniPanelUI_Com. The next-stage and Home buttons both
 * remove the back-key callback before leaving, and the back key itself goes home. Default labels
 * are localized in Start and refreshed when the language changes.
 */
using UnityEngine;
using SmartLocalization;

public class BonusMissionResultPanelUI_Com : MonoBehaviour
{
 public UnityEngine.UI.Text ScoreLabel;

 public UnityEngine.UI.Text ResultLabel;

 public ImageNTextGroupCenterRepos_Com ImgTextCenterReposCom;

 [Header("[DefaultLabel]")]
 public UnityEngine.UI.Text DF_TitleLabel;
 public UnityEngine.UI.Text DF_PlayBTNLabel;
 public UnityEngine.UI.Text DF_BonusResultLabel;

 public BonusMissionResultAniPanelUI_Com BonusMissionResultAniPanelUICom;

 private bool m_ISInitSetting = false; 

 public void SetVisibleBonusMissionResultPanelCom(int p_bonusval)
 {
	ScoreLabel.text = string.Format("+{0}", p_bonusval);

  // Runs after the score text is set, so the recentering sees the new text.
  ImgTextCenterReposCom.UpdateCenter();

 	// The animation component resets the label to +0 and counts up to the same value again.
 	BonusMissionResultAniPanelUICom.SetBonusResultAnimationAniRect(p_bonusval);
 }

  ////// 다국어 부분////////
 public void InitAllSettingLabels()
 {
  LanguageM.SetTextLabel("U_BonusTitle" ,DF_TitleLabel);
  LanguageM.SetTextLabel("U_BONUSPlayBTN" , DF_PlayBTNLabel);
  LanguageM.SetTextLabel("U_보너스를획득하였습니다" , DF_BonusResultLabel);
 }
 private void OnChangeLanguage(LanguageManager languageManager)
 {
  InitAllSettingLabels();
 }

	// Use this for initialization
	void Start () 
  {
	 // Guards the language subscription so it happens once and OnDestroy knows to remove it.
	 if(m_ISInitSetting == false)
  {
	  LanguageManager LM = LanguageManager.Instance;
	  LM.OnChangeLanguage += OnChangeLanguage;

	  InitAllSettingLabels();
	

	  m_ISInitSetting = true;
	 }
  }

  void OnDestroy()
  {
    if (m_ISInitSetting && LanguageManager.HasInstance)
    {
      LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
    }
  }

 public void _On_NextStageClick()
 {
  //맨마지막이면 홈으로 
  //그게아니면 다음스테이지

  UnRegistBackEvent_PlayResultFailUI();
	// curLevelIndex + 1 is the next level; with 50 table rows and index 49, 50 >= 50, so there is
	// no next level and the game goes home.
	if((csStatic.instance.curLevelIndex+1) >= csStatic.instance.mis.misTable.NumRows())
  {
    csStatic.instance.ui._On_HomeMainUI();
  }
  else
  {
  csStatic.instance.ui.selectNext_challenge();
  }

 }

 public void _On_HomeBackClick()
 {
  UnRegistBackEvent_PlayResultFailUI();
	 csStatic.instance.ui._On_HomeMainUI();
 }

 //안드로이드 FreeBackKey 부분
 protected void _On_CallBackEvent_PlayResultFailUI(int p_index) 
 {
		// The back key does what the Home button does; the index is not used.
		_On_HomeBackClick();
 }

 public void RegistBackEvent_PlayResultFailUI()
 {
	 Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN( _On_CallBackEvent_PlayResultFailUI);
 }

 public void UnRegistBackEvent_PlayResultFailUI()
 {
	Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN(_On_CallBackEvent_PlayResultFailUI);
 }
}
