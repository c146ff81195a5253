/*
 * Runs the in-game pause screen. Opening it registers a back-key callback, pauses the playing UI,
 * stops background music and syncs the sound toggles from the saved options, shown inverted. Quit,
 * retry and resume each remove the callback through UnRegistBackEvent_PausePanelUI. That method
 * also clears CheckClearAni, refreshes the mission compare UI and sets Time.timeScale to 1. Button
 * labels are localized on Start and again on each language change.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SmartLocalization;





public class PausePanelUI_Com : MonoBehaviour
{
    public Toggle BGMSoundTlg;
    public Toggle EffectSoundTlg;


    protected PanelEventAni_Com m_LinkPanelEvetnAniCom = null;

    //  *********** 언어관련
    // 버튼 타이틀.
    [Header("[DefaultLabel]")]
    public Text DF_QuitBTNLabel;
    public Text DF_RestartBTNLabel;
    public Text DF_ContinueBTNLabel;

    private bool m_ISInitSetting = false;


    protected RectTransform m_ThisRectTrans;
    protected void SetVisibleAnimationPanelUICom()
    {
        if (m_LinkPanelEvetnAniCom == null)
            return;
    }

    protected void SetHideAnimationPanelUICom()
    {
        if (m_LinkPanelEvetnAniCom == null)
            return;
    }

    public void SetVisiblePausePanelUICom()
    {
        // The back key is bound first, so pressing back while paused runs _On_SelectResume.
        RegistBackEvent_PausePanelUI();

        csStatic.instance.ui._PlayingUI.SetPauseAttackPause();
        NewSoundManager.share.SetStopCurrentBackGroundSound();

        SetVisibleAnimationPanelUICom();

        SetOptionSoundUICom();

    }

    protected void SetOptionSoundUICom()
    {
        // The toggles are inverted as on the options screen: checked means the sound is off.
        BGMSoundTlg.isOn = Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISBGM == false;
        EffectSoundTlg.isOn = Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISEffectSound == false;
    }


    public void _On_BackMainClick()
    {
        csStatic.instance.ui._MissionSuccessCom.StopGagetween();
        csStatic.instance.ui._MissionSuccessCom._On_HomeBackClick();

        // The callback is removed only after the home navigation has been triggered, and removing
        // it also restores Time.timeScale.
        UnRegistBackEvent_PausePanelUI();
    }

    public void _On_RetryMissionClick()
    {
        // On this path the callback is removed before the retry starts.
        UnRegistBackEvent_PausePanelUI();
        csStatic.instance.ui._On_RetryMissionMode();
    }

    public void _On_SelectResume()
    {
        csStatic.instance.ui.selectResume();
        // Resumes the in-game track, since opening the panel stopped background music.
        NewSoundManager.share.ResumeBgm(E_BGMType.InGameBGM);
        // The mission success and fail screens are put back on the active UI list if they were
        // active when resume was chosen.
        if (csStatic.instance.ui._MissionSuccessCom.isActive)
        {
            csStatic.instance.ui.activeUIAdd(eUI._MissionSuccess);
        }

        if (csStatic.instance.ui._MissionFail.isActive)
        {
            csStatic.instance.ui.activeUIAdd(eUI._MissionFail);
        }

        UnRegistBackEvent_PausePanelUI();
    }







    ///////////////Back_Evnet
    protected void _On_CallBackEvent_PausePanelUI(int p_index)
    {
        _On_SelectResume();

    }


    public void RegistBackEvent_PausePanelUI()
    {
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN(_On_CallBackEvent_PausePanelUI);
    }

    public void UnRegistBackEvent_PausePanelUI()
    {
        Debug.Log("csStatic.instance.ui._PlayingUI.CheckClearAni : " + csStatic.instance.ui._PlayingUI.CheckClearAni);
        // Every exit path ends here. The clear flag is reset, the compare UI is refreshed and time
        // runs at normal speed again.
        csStatic.instance.ui._PlayingUI.CheckClearAni = false;
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN(_On_CallBackEvent_PausePanelUI);

        csStatic.instance.ui._PlayingUI.SetMissionCompareUI();
        Time.timeScale = 1;
    }




    ////////////////언어 포로 그램 관련.
    public void InitAllSettingLabels()
    {
        LanguageM.SetTextLabel("U_나가기", DF_QuitBTNLabel);
        LanguageM.SetTextLabel("U_다시시작", DF_RestartBTNLabel);
        LanguageM.SetTextLabel("U_계속하기", DF_ContinueBTNLabel);
    }


    private void OnChangeLanguage(LanguageManager languageManager)
    {
        InitAllSettingLabels();
    }




    // Use this for initialization
    void Start()
    {
        m_ThisRectTrans = GetComponent<RectTransform>();

        // Subscribes once and fills the labels. OnDestroy unsubscribes only if this ran.
        if (m_ISInitSetting == false)
        {
            var manager = LanguageManager.Instance;
            manager.OnChangeLanguage += OnChangeLanguage;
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











}
