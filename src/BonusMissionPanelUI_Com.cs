/*
 * Shows the bonus mission panel and handles its Home button and the back key.
 * SetVisibleBonusMissionPanelUI registers the back-key callback, sets the mission label and hands
 * off to BonusMissionAniPanelUI_Com for the animation; the callback is removed again on the paths
 * that go to the home screen. Default labels are localized in Start and refreshed on every
 * language change, and that subscription is dropped in OnDestroy.
 */
using UnityEngine;
using SmartLocalization;

public class BonusMissionPanelUI_Com : MonoBehaviour
{
 public UnityEngine.UI.Text BonusMissionLabel;

 [Header("[DefaultLabel]")]
 public UnityEngine.UI.Text DF_TitleLabel;
 public UnityEngine.UI.Text DF_BonusCommentlabel;
 public UnityEngine.UI.Text DF_PlayBTNLabel;

 public BonusMissionAniPanelUI_Com BonusMissAniPanelUICom;

 private bool m_ISInitSetting = false; 

 // Use this for initialization
 void Start () 
 {
  // The flag keeps the language event from being subscribed twice and tells OnDestroy whether
  // there is anything to remove.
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
   // Unsubscribes only if Start subscribed and the language manager still exists at teardown.
   if (m_ISInitSetting && LanguageManager.HasInstance)
   {
     LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
   }
 }

 public void SetVisibleBonusMissionPanelUI()
 {
  RegistBackEvent_PlayResultFailUI();

  // All three branches set the same key, so the label does not vary with the bonus mode as
  // written.
  if(csStatic.instance.Bonus.BonusModeType == E_BonusModeType.MissionManual)
  {
  LanguageM.SetTextLabel("U_Reveal_Comment" , BonusMissionLabel);
  }
  else if(csStatic.instance.Bonus.BonusModeType == E_BonusModeType.MachingOneBy)
  {
  LanguageM.SetTextLabel("U_Reveal_Comment" , BonusMissionLabel);
  }
  else
  {
  LanguageM.SetTextLabel("U_Reveal_Comment" , BonusMissionLabel);
  }

  BonusMissAniPanelUICom.SetBonusAnimationAniRect();
 }

 public void _On_HomeBackClick()
 {
	// 보너스 모드인 상황에서 홈버튼 누른경우 
  if(csStatic.instance.Mode == eMode.Bonus)
  {
	    // In bonus mode both buttons are locked while the confirm box is open; ResMessageBoxResult
	    // either leaves or unlocks them.
	    BonusMissAniPanelUICom.PlayBTN.interactable = false;
	    BonusMissAniPanelUICom.HomeBTN.interactable = false;

	    ModalTopCanvas.OkCancelMessageBoxShow("지금 나가면 보너스모드를 다시할수 없습니다.", LanguageM.GetTextValue("Notice"), ResMessageBoxResult, "나가기","계속하기");
  }
  else
  {
	  UnRegistBackEvent_PlayResultFailUI();
	  csStatic.instance.ui._On_HomeMainUI();
  }
 }

 private void ResMessageBoxResult(DialogResult p_result)
 {
	Debug.LogFormat("ResMessageBoxResult : {0}" , p_result);

	// OK leaves to the home screen and sets Mode back to Mission, so a later Home click takes the
	// direct path; any other result unlocks the two buttons.
	if(p_result == DialogResult.OK)
	{
    UnRegistBackEvent_PlayResultFailUI();

	  csStatic.instance.ui._On_HomeMainUI();
		csStatic.instance.Mode = eMode.Mission;
	}
	else
	{
	  BonusMissAniPanelUICom.PlayBTN.interactable= true;
	  BonusMissAniPanelUICom.HomeBTN.interactable = true;
  }
 }

 //안드로이드 FreeBackKey 부분
 protected void _On_CallBackEvent_PlayResultFailUI(int p_index) 
 {
		// The back key acts like the Home button; the index is not used.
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

 ////// 다국어 부분////////
 public void InitAllSettingLabels()
 {
  LanguageM.SetTextLabel("U_BonusGameTitle" ,DF_TitleLabel);
  //BonusMissionLabel에 패널 캔버스에 열리면서 해줌
  LanguageM.SetTextLabel("U_Play" , DF_PlayBTNLabel);
 }
 private void OnChangeLanguage(LanguageManager languageManager)
 {
  InitAllSettingLabels();
 }
}
