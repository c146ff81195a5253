/*
 * Offers the player a paid continue after a failed mission. SetVisibleExtraPanelUICom reports the
 * failure to analytics, marks the mission as failed, fills the labels from the mission mode and
 * the continue price, and starts ExtraAniUICom. _On_ContinueClick charges m_ExtraUseGoldVal and,
 * depending on the mission, removes the last added score and adds balls or seconds before
 * resuming. _On_NoClick ends the extra step, and the back key and the refusal dialog go to the
 * home screen. Each exit path unregisters the back key callback.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using SmartLocalization;

public class ExtraPanelUI_Com : MonoBehaviour
{
    public Button ContinueBTN;  // 이어하기
    public Button NoBTN;        // 아니오

    public Text TopLabel;
    public Text ExtraAddLabel;
    public Text ExtraStageLabel;
    public Text ExtraGoldLabel;
    public Text UserGoldLabel;

    [Header("[DefaultLabel]")]
    public Text DF_ContinueBTNLabel;
    public Text DF_ExitBTNLabel;
    public Text DF_GoldTitle;

    public ExtraAniUI_Com ExtraAniUICom;

    private bool m_ISInitSetting = false;
    [Header("[기본추가되는 값들]")]
    public int m_ExtraUseGoldVal = 1000;
    public int m_ExtraAddGoal = 2;
    public int m_ExtraAddSec = 20;

    public void SetVisibleExtraPanelUICom()
    {
        RegistBackEvent_ContinuePanelUI();
        NewSoundManager.share.SetStopCurrentBackGroundSound();
        // The stage reported is the level index plus one.
        Singleton_Mono_NotDestroy<FingerSoccerAnalyticsManager>.GetI.FailInGameStage(csStatic.instance.curLevelIndex + 1);

        csStatic.instance.checkMisstionFail = true;
        csStatic.instance.mis.SetExtraUse();
        this.gameObject.SetActiveSelf( true );

        


        UserGoldLabel.text = string.Format("{0}", Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold);

        eModeInMission pMode = csStatic.instance.mis.GetCurrentMissionGameModeType();
        // A positive value at index 26 of the mission data selects the score branch before the
        // mode is checked, both here and in _On_ContinueClick.
        int ExtraUse = csStatic.instance.mis.curMission[26];
        ExtraStageLabel.text = SmartLocalization.SmartString.Format("Stage : {0}", csStatic.instance.mis.curMission[0] + 1);
        if (ExtraUse > 0)
        {
            TopLabel.text = SmartLocalization.LanguageM.GetTextValue("EXTRA SCORE");
            ExtraAddLabel.text = SmartLocalization.SmartString.Format("- {0} Score", csStatic.instance.mis.GetCurrentMissionLastAddScore());
        }
        else if (pMode == eModeInMission.arcade)
        {
            TopLabel.text = SmartLocalization.LanguageM.GetTextValue("EXTRA GOAL"); ;
            // The label for arcade mode shows the ball count at index 13, not-miss mode always
            // shows one ball, and time attack shows the seconds at index 14; these match what
            // _On_ContinueClick adds.
            ExtraAddLabel.text = SmartLocalization.SmartString.Format("+ {0}Ball", csStatic.instance.mis.curMission[13]);
        }
        else if (pMode == eModeInMission.notmiss)
        {
            TopLabel.text = SmartLocalization.LanguageM.GetTextValue("EXTRA GOAL");
            ExtraAddLabel.text = SmartLocalization.SmartString.Format("+ {0}Ball", 1);
        }
        else if (pMode == eModeInMission.timeattack)
        {
            TopLabel.text = SmartLocalization.LanguageM.GetTextValue("EXTRA GOAL");
            ExtraAddLabel.text = SmartLocalization.SmartString.Format("+ {0}Sec", csStatic.instance.mis.curMission[14]);
        }
        else
        {
            Debug.LogErrorFormat("Mission NullType : {0}", pMode);
        }
        // The charge comes from the mission, and the label below shows the same amount.
        m_ExtraUseGoldVal = csStatic.instance.mis.GetContinueMissionGold();
        ExtraGoldLabel.text = string.Format("{0}", m_ExtraUseGoldVal);
 
        if (csStatic.instance.mis.ISExtra())
        {

        }

        csStatic.instance.mis.SetExtraUse();
        ContinueBTN.interactable = true;

        // Continue is always made interactable here, so the animation reveals a usable button.
        ExtraAniUICom.SetExtraAnimationAniRect(ContinueBTN.interactable);

    }

    #region SMessageBoxEvent

    private void ResGoldMessageBoxResult(DialogResult p_result)
    {
        Debug.LogFormat("ResMessageBoxResult : {0}", p_result);

        // OK opens the gold purchase panel; any other result leaves for the home screen.
        if (p_result == DialogResult.OK)
        {
            csStatic.instance.ui.SetChnageBuyGoldPanel();
        }
        else
        {
            _On_HomeBackClick();
        }
    }


    #endregion SMessageBoxEvent

    public void _On_HomeBackClick()
    {
        UnRegistBackEvent_ContinuePanelUI();
        csStatic.instance.ui._On_HomeMainUI();
    }


    public void _On_ContinueClick()
    {
        // With too little gold a dialog opens and the method returns before anything changes, so
        // the panel and its back key callback stay active.
        if (Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold < m_ExtraUseGoldVal)
        {
            string pStr = SmartLocalization.LanguageM.GetTextValue("돈 부족");
            string pTitle = SmartLocalization.LanguageM.GetTextValue("Warring");
            ModalTopCanvas.OkCancelMessageBoxShow(pStr, pTitle, ResGoldMessageBoxResult, SmartLocalization.LanguageM.GetTextValue("U_확인"), SmartLocalization.LanguageM.GetTextValue("U_Cancle"));

            return;
        }

        UnRegistBackEvent_ContinuePanelUI();

        csStatic.instance.ui.SetPlayBGMSound(E_BGMType.InGameBGM);
        this.gameObject.SetActiveSelf( false );
        // The gold is deducted only after the panel hides and the in-game music starts.
        Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(-m_ExtraUseGoldVal, true);
        eModeInMission pMode = csStatic.instance.mis.GetCurrentMissionGameModeType();
        int ExtraUse = csStatic.instance.mis.curMission[26];

        if (ExtraUse > 0)
        {
            int ResultScore = csStatic.instance.mis.GetCurrentScore();
            int AddScore = csStatic.instance.mis.GetCurrentMissionLastAddScore();


            // Example: score 50 with a last added score of 10 gives 40, written to result slots 25
            // and 26 and shown; the last added score is then reset to 0.
            int decreasepoint = ResultScore - AddScore;
            csStatic.instance.mis.curMissionResult[25] = decreasepoint;
            csStatic.instance.mis.curMissionResult[26] = decreasepoint;
            csStatic.instance.refreshMyScore(decreasepoint);
            
            csStatic.instance.mis.SetCurrentMissionLastAddScrore(0);
        }

        if (pMode == eModeInMission.arcade)
        {
            csStatic.instance.mis.AddCurrentMissionEXGoal(csStatic.instance.mis.curMission[13]);
        }
        else if (pMode == eModeInMission.notmiss)
        {
            csStatic.instance.mis.AddCurrentMissionEXGoal(1);
        }
        else if (pMode == eModeInMission.timeattack)
        {
            csStatic.instance.mis.AddCurrentMissionEXSec(csStatic.instance.mis.curMission[14]);
        }
        else
        {
            Debug.LogErrorFormat("Mission NullType : {0}", pMode);
        }
        // Counts how many continues were bought this game.
        csStatic.instance.extraCount++;
        UserGoldLabel.text = string.Format("{0}", Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold);

        // 골키퍼 업그레이드 적용하기.
        // 다시 시작하기 적용하기.
        Singleton_Mono<GoalKeeperDataManager>.GetI.GoalKepperGenelicAICom.SetGoalKepperLV(csStatic.instance.mis.curMission[32] - 1);
        // Passes true to signal the continue was bought; _On_NoClick passes false.
        csStatic.instance.ui.SetExtraResultType(true);


    }

    public void _On_RetryMissionMode()
    {
        UnRegistBackEvent_ContinuePanelUI();
        csStatic.instance.ui._On_RetryMissionMode();
    }

    public void _On_NoClick()
    {
        UnRegistBackEvent_ContinuePanelUI();
        this.gameObject.SetActiveSelf( false );

        csStatic.instance.ui.SetExtraResultType(false);
    }

    protected void _On_CallBackEvent_ContinueUI(int p_index)
    {
        // The back key goes home instead of taking the No path.
        _On_HomeBackClick();
    }

    public void RegistBackEvent_ContinuePanelUI()
    {
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN(_On_CallBackEvent_ContinueUI);
    }

    public void UnRegistBackEvent_ContinuePanelUI()
    {
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN(_On_CallBackEvent_ContinueUI);
    }

    public void InitAllSettingLabels()
    {
        SmartLocalization.LanguageM.SetTextLabel("U_이어하기", DF_ContinueBTNLabel);
        SmartLocalization.LanguageM.SetTextLabel("U_Retry", DF_ExitBTNLabel);
        // Formats "MP" with an empty argument through SmartString.
        DF_GoldTitle.text = SmartLocalization.SmartString.Format("MP{0}", string.Empty);
    }


    #region MONO_METHOD
    void OnChangeLanguage(LanguageManager languageManager)
    {
        InitAllSettingLabels();
    }

    void Start()
    {
        // The flag makes the language subscription happen once; OnDestroy removes it only if it
        // was made and the manager still exists.
        if (false == m_ISInitSetting)
        {
            LanguageManager pLocalLanguageManager = LanguageManager.Instance;
            pLocalLanguageManager.OnChangeLanguage += OnChangeLanguage;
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
    #endregion MONO_METHOD
}
