/*
 * Localizes the help panel's title, story description and seven tutorial labels from fixed keys.
 * This happens once in Start and again each time the LanguageManager raises OnChangeLanguage;
 * OnDestroy removes that handler.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using PathologicalGames;

public class HelperInfoPanelUI_Com : MonoBehaviour
{
  #region Variable  
  //////////// 기본제공 레이블 처리
  [Header ("[DefaultLabel]")]
  public Text DF_HelperTitleLabel;
  public Text DF_StoryDescriptLabel;

  public Text DF_TutorialOne;
  public Text DF_TutorialTwo;
  public Text DF_TutorialThree;
  public Text DF_TutorialFour;
  public Text DF_TutorialFive;
  public Text DF_TutorialSix;
  public Text DF_TutorialSeven;

  /// <summary>
  /// Guards Start so the handler is subscribed once, and tells OnDestroy whether there is anything
  /// to unsubscribe.
  /// </summary>
  protected bool m_ISInitSetting = false;
  #endregion  // Variable


  #region Protected 함수
  /// <summary>
  /// 기본제공 레이블 셋팅
  /// </summary>
  public void InitAllSettingLabels ()
  {
    SmartLocalization.LanguageM.SetTextLabel ("U_HelperTitle", DF_HelperTitleLabel);
    SmartLocalization.LanguageM.SetTextLabel ("U_StroyDescript", DF_StoryDescriptLabel);

    SmartLocalization.LanguageM.SetTextLabel ("ImgTutorial_1", DF_TutorialOne);
    SmartLocalization.LanguageM.SetTextLabel ("ImgTutorial_2", DF_TutorialTwo);
    SmartLocalization.LanguageM.SetTextLabel ("ImgTutorial_3", DF_TutorialThree);
    SmartLocalization.LanguageM.SetTextLabel ("ImgTutorial_4", DF_TutorialFour);
    SmartLocalization.LanguageM.SetTextLabel ("ImgTutorial_5", DF_TutorialFive);
    SmartLocalization.LanguageM.SetTextLabel ("ImgTutorial_6", DF_TutorialSix);
    SmartLocalization.LanguageM.SetTextLabel ("ImgTutorial_7", DF_TutorialSeven);
  }

  /// <summary>
  /// 다국어 언어변경 이벤트 처리
  /// </summary>
  /// <param name="languageManager"></param>
  private void OnChangeLanguage (SmartLocalization.LanguageManager languageManager)
  {
    InitAllSettingLabels ();
  }
  #endregion  // Protected 함수

  #region MonoBehaviour 함수
  // Use this for initialization
  void Start ()
  {
    // Subscribes first and then sets the labels, so the current language is shown right away and
    // later changes are also picked up.
    if (m_ISInitSetting == false)
    {
      SmartLocalization.LanguageManager languageManager = SmartLocalization.LanguageManager.Instance;
      languageManager.OnChangeLanguage += this.OnChangeLanguage;

      InitAllSettingLabels ();

      m_ISInitSetting = true;
    }
  }

  void OnDestroy ()
  {
    // Unsubscribes only when Start ran the subscription and a LanguageManager instance still
    // exists.
    if (m_ISInitSetting && SmartLocalization.LanguageManager.HasInstance)
    {
      SmartLocalization.LanguageManager.Instance.OnChangeLanguage -= this.OnChangeLanguage;
    }
  }
  #endregion MonoBehaviour 함수
}
