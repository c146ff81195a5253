/*
 * Switches the game's UI panels, cameras, music and ads as the player moves between the home
 * screen, the mission modes, bonus play, multiplayer and the shop panels. Awake collects every
 * panel into the allUI array, indexed by eUI value. activeUIOnly, activeUIAdd and inactiveUI are
 * the only routes that show or hide those panels, and each asks the tween helpers whether an
 * animation will do the hiding or showing. Mission starts share one path: the mission is chosen on
 * csStatic, the main camera and a new goalkeeper are set, shoot AI is started, and
 * selectMissioinMenu opens the begin panel. The 3-2-1 countdown then calls back into
 * selectPlayingMission_inGameUI. The mission text builders reuse three shared StringBuilder
 * fields, so each result must be taken before the same builder is called again.
 */
using UnityEngine;
using System.Collections;
using DG;
using DG.Tweening;
using System.Collections.Generic;
using DG.Tweening.Plugins.Options;
using FingerSoccerLibrary;
using SmartLocalization;
using Boomlagoon.JSON;
using velodrome;
using System.Text;
using UnityEngine.UI;
using Cid;
using UnityEngine.Events;
using System;
using RTM;
using com.ootii.Messages;
using TownsSDK;
using MessageID = System.String;
using StringBuilder = System.Text.StringBuilder;
/// <summary>
/// 각 게임 UI 패널 화면전환
/// </summary>
public class csUIControl : MonoBehaviour
{
    #region UIPanelObjectData
    /// <summary>
    /// Each panel reference below is placed into allUI in Awake, so every one must be assigned in
    /// the Inspector; Awake reads .gameObject on most of them and throws if one is missing.
    /// </summary>
    [Header("--- UI Panel Object")]
    public GameObject _FirstUI;
    public TopBarPanelUI_Com _TopBarUI;
    public PlayingPanel_Com _PlayingUI;
    public BonusMissionPanelUI_Com _MinigameUI;
    public BonusMissionResultPanelUI_Com _PlayingMinigameResult;
    public PausePanelUI_Com _Pause;
    public GameObject _3210;
    public OptionPanelUI_Com _Option;
    public ScrollPagePanelUI_Com _ScrollPage;
    public MissionBeginPanelUI_Com _MissionBegin;
    public MissionFailPanelUI_Com _MissionFail;
    public GameObject _MissionSuccess;
    public MissionSuccessPanel_Com _MissionSuccessCom;
    public ExtraPanelUI_Com ExtraPanelUICom;
    public BottomPanelUI_Com BottomPanelUICom;
    public MultiPanelUI_Com MultiPanelUICom;
    public MultiPlayResultPanelUI_Com MultiResultUICom;
    public BuyGoldPanelUI_Com BuyGoldPanelUICom;
    public FreeGoldPanelUI_Com FreeGoldPanelUICom;
    public QuitPanelUI_Com QuitPanelUICom;
    #endregion

    #region _321 카운트다운
    [Header("--- 카운트 다운")]
    public cs321Ok cs321;

    #endregion

    #region Message Panel UIData
    /// <summary>
    /// Message 판넬
    /// </summary>
    [SerializeField] private csMessagePanel csMessage;
    /// <summary>
    /// 예버튼 메시지 판넬
    /// </summary>
    private System.Action actYes;
    /// <summary>
    /// 아니오 버튼 메시지 판넬
    /// </summary>
    private System.Action actNo;
    /// <summary>
    /// Chooses how result and gold panels appear: when true they are layered over the playing UI
    /// with activeUIAdd, and when false they replace everything with activeUIOnly.
    /// </summary>
    private bool m_ISAddtiveUI = true;
    #endregion

    #region 미션 텍스트
    /// <summary>
    /// Shared buffer for GetCurrentMissionOutString; it is cleared at the start of each call, so
    /// the returned string stays valid but the buffer does not.
    /// </summary>
    private StringBuilder m_MissionBuilderString = new StringBuilder();
    /// <summary>
    /// Shared by GetGoalPathMissionVal, GetModeTargetMissionVal, GetModeBonusTargetMissionVal and
    /// GetExCompareGoalVal; each call clears it, so the result of one must be taken before calling
    /// another.
    /// </summary>
    private StringBuilder m_TempStringOut = new StringBuilder();
    /// <summary>
    /// Separate buffer for GetScoreNGoalVal, so its result can be combined with the m_TempStringOut
    /// results without being overwritten.
    /// </summary>
    private StringBuilder m_TempOutstr = new StringBuilder();
    #endregion
    #region 스크롤 페이지
    /// <summary>
    /// 전체 컴포넌트 리스트
    /// </summary>
    [Header("--- 페이지 스크롤")]
    private GameObject[] allUI;
    public bool runtex = false;

    /// <summary>
    /// Set to true by selectFirstUI before the ad check and set to false again by GoHome.
    /// </summary>
    public bool m_IsHome = false;
    #endregion

    #region 판넬 애니메이션 컨트롤
    /// <summary>
    /// Only the x component is used, as the small end of the scale tweens in both directions: for
    /// example, a panel grows from 0.5 to 1 when shown and shrinks from 1 to 0.5 when hidden.
    /// </summary>
    [Header("[판넬애니메이션용]")]
    public Vector3 m_InitMinSize = new Vector3(0.5f, 0.5f, 0.5f);
    /// <summary>
    /// Length of each panel scale tween in seconds; with the default of 0.2, a panel finishes
    /// opening 0.2 seconds after it is activated.
    /// </summary>
    public float m_DurationSec = 0.2f;
    public LeanTweenType m_EaseType = LeanTweenType.easeInBounce;
    /// <summary>
    /// Master switch for panel tweens: while false, both tween helpers return early, so panels are
    /// activated and deactivated at once and the ad banner check in ShowTweenAniPanelUIUpdate is
    /// the only step that still runs.
    /// </summary>
    private bool m_ISTweenAnimationUI = false;
    /// <summary>
    /// Holds the pending one-second delay started by _On_RetryMissionMode, so that stoptween can
    /// kill it before a second retry or once it completes.
    /// </summary>
    private DG.Tweening.Tween CallDelay;
    #endregion

    #region 카메라 무빙굿
    [Header("--- 카메라 오브젝트")]
    public GameObject _MainCam;
    /// <summary>
    /// Moves the camera between the numbered positions used by the room, player, ball and stadium
    /// methods.
    /// </summary>
    [SerializeField] private csCameraEventMovement CamRoomMov;
    public Transform WaitingRoomTransform;
    /// <summary>
    /// Read through ISShootEnable; it is turned off when the pause, extra or mission-fail panels
    /// open and turned on again when play resumes.
    /// </summary>
    protected bool m_ISShootEnable = false;
    #endregion

    #region [데일리 보상 처리]
    [Header("[데일리보상]")]
    public DailyGiftPanelUI_Com DailyGiftPanelUICom;
    #endregion

    /// <summary>
    /// True from SetMultiPlayGame until GoHome. While it is set, selectMissioinMenu skips the begin
    /// panel and uses a random stadium instead.
    /// </summary>
    bool m_ISMultiGameStart = false;



    #region SoundManager
    public void SetPlayBGMSound(E_BGMType p_type ,bool p_direct = false)
    {
        NewSoundManager.share.SetPlayBackGround(p_type);
    }
    public void SetPlayDirectBGMSound(E_BGMType p_type , SOUND_NAME p_soundtype)
    {
        NewSoundManager.share.SetPlayBackGround(p_type);
    }

    #endregion

    /// <summary>
    /// Raised by selectFirstUI just before an interstitial may show. OnApplicationPause checks it
    /// so that losing focus to the ad does not pause the game, and clears it on return.
    /// </summary>
    public bool CheckIsShowAd = false;
    #region Awake

    private void Awake()
    {
        // The slot order must match the eUI values, because every show/hide call casts an eUI
        // straight to an index here. For example, eUI._MissionSuccess must be 11 for
        // selectMissionResult to find the success panel. The array length of 19 bounds the loop in
        // activeUIOnly.
        allUI = new GameObject[19];
        allUI[0] = _FirstUI;
        allUI[1] = _TopBarUI.gameObject;
        allUI[2] = _PlayingUI.gameObject;
        allUI[3] = _MinigameUI.gameObject;
        allUI[4] = _PlayingMinigameResult.gameObject;
        allUI[5] = _Pause.gameObject;
        allUI[6] = _3210;
        allUI[7] = _Option.gameObject;
        allUI[8] = _ScrollPage.gameObject;
        allUI[9] = _MissionBegin.gameObject;
        allUI[10] = _MissionFail.gameObject;
        allUI[11] = _MissionSuccess;
        allUI[12] = ExtraPanelUICom.gameObject;
        allUI[13] = BottomPanelUICom.gameObject;
        allUI[14] = MultiPanelUICom.gameObject;
        allUI[15] = MultiResultUICom.gameObject;
        allUI[16] = BuyGoldPanelUICom.gameObject;
        allUI[17] = FreeGoldPanelUICom.gameObject;
        allUI[18] = QuitPanelUICom.gameObject;

        // The daily gift panel is not part of allUI, so activeUIOnly never touches it; it starts
        // hidden here and is only opened through InitOpenGiftPanelUICom.
        DailyGiftPanelUICom.gameObject.SetActiveSelf(false);
    }

    #endregion
    #region Start

    void Start()
    {
        Debug.Log("여기는 타냐?");
        // Shows the first UI and the scroll page immediately. Mission table loading and sound
        // setup follow, and the current background music is stopped before Gift may start the menu
        // track.
        init();
        csStatic.instance.mis.InitMisstableDataLoad();
        NewSoundManager.share.init();
        NewSoundManager.share.SetStopCurrentBackGroundSound();
        // Staggered start-up: at 0.2 s the first UI gives way to the top and bottom bars, at 0.5 s
        // the daily gift check runs, and at 1 s the Google services and playing UI notice are
        // initialised.
        LeanTween.delayedCall(0.2f, () =>
        {
            deselectFirstUIAbout();
        });
        LeanTween.delayedCall(0.5f, () =>
        {
            Gift();
        });

        LeanTween.delayedCall(1f, () =>
              {
                  Singleton_Mono<Google_LocalPlayManager>.GetI.InitSettingLocalPlayDatas();
                  Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.InitSetConnectGooglePlay();
                  _PlayingUI.ResetNotice();
              });
    }

    private void Gift()
    {
        // With no pending gift the menu music starts here; otherwise this method starts no music
        // and only opens the gift panel.
        if (Singleton_Mono<PlayerDataManager>.GetI.ISLastGiftData() == false)
        {
            SetPlayBGMSound(E_BGMType.MainMenuBGM);
            return;
        }

        InitOpenGiftPanelUICom();
    }

    #endregion

    #region Init

    private void init()
    {
        // Start calls this before anything else, so the first UI and scroll page are visible from
        // the first frame.
        selectFirstUIAbout();
    }
    #endregion

    /// <summary>
    /// 첫 UI 선택
    /// </summary>
    public void selectFirstUIAbout()
    {
        //UI Active
        activeUIOnly(eUI._FirstUI);
        // The first UI is made the only active panel and the scroll page is layered on top of it.
        // deselectFirstUIAbout later hides the first UI while keeping the scroll page.
        activeUIAdd(eUI._ScrollPage);
        _ScrollPage.SetVisibleScrollpagePanelUI();
    }
    public void deselectFirstUIAbout()
    {
        // Run from Start after 0.2 s. It removes the first UI without hiding the scroll page, adds
        // the top and bottom bars, and turns the main camera off for the menu.
        inactiveUI(eUI._FirstUI);
        activeUIAdd(eUI._TopBarUI);
        activeUIAdd(eUI.BottomPanelUI);
        BottomPanelUICom.SetMultiBtn();

        OffMainCamera();
    }

    public void _On_HomeMainUI()
    {
        // Delegates to selectFirstUI, which may show an interstitial before going home.
        selectFirstUI();
    }

    private bool CheckFaceBookLoad()
    {
        Debug.Log("FaceBookAdManager.GetI.IsLoading :" + Singleton_Mono<FaceBookAdManager>.GetI.IsLoading);
        return Singleton_Mono<FaceBookAdManager>.GetI.IsLoading;
    }

    private bool AddMobLoad()
    {
        Debug.Log("FingerSoccerAdMobManager.GetI.IsInterstisialsAdReady" + Singleton_Mono<FingerSoccerAdMobManager>.GetI.IsInterstisialsAdReady);
        return Singleton_Mono<FingerSoccerAdMobManager>.GetI.IsInterstisialsAdReady;
    }

    public void SetShowStageShowFullADV()
    {
        Debug.Log("SetShowStageShowFullADV");
        // The first BanerSetting entry picks the preferred network. With "FBad", Facebook is tried
        // first and AdMob second; with "AdMob", the order is reversed; any other value shows
        // nothing.
        switch (Singleton_Mono<FingerSoccerAdMobManager>.GetI.BanerSetting[0])
        {
            case "FBad":
                if (CheckFaceBookLoad())
                {
                    Singleton_Mono<FaceBookAdManager>.GetI.ShowInterstitial();
                }
                else if (AddMobLoad())
                {
                    Singleton_Mono<FingerSoccerAdMobManager>.GetI.ShowInterstitialAd();
                }
                else
                {
                    Debug.Log("No have Ad");
                }
                break;
            case "AdMob":
                if (AddMobLoad())
                {
                    Singleton_Mono<FingerSoccerAdMobManager>.GetI.ShowInterstitialAd();
                }
                else if (CheckFaceBookLoad())
                {
                    Singleton_Mono<FaceBookAdManager>.GetI.ShowInterstitial();
                }
                else
                {
                    Debug.Log("No have Ad");
                }
                break;
            default:
                Debug.Log("No have Ad");
                break;
        }

        // The in-game counter is reset whether or not an ad was shown.
        csStatic.instance.mis.ResetInGameCount();
    }
    public void SetShowBackMainUIShowFullADV()
    {
        // An ad is tried only after at least one trip home. Before that, or when no ad is
        // available, the screen goes home directly; when one shows, going home is left to the ad
        // flow. Both counters reset each time.
        if (csStatic.instance.mis.HomeMoveCount >= 1)
        {
            switch (Singleton_Mono<FingerSoccerAdMobManager>.GetI.BanerSetting[0])
            {
                case "FBad":
                    if (CheckFaceBookLoad())
                    {
                        Singleton_Mono<FaceBookAdManager>.GetI.ShowInterstitial();
                    }
                    else if (AddMobLoad())
                    {
                        Singleton_Mono<FingerSoccerAdMobManager>.GetI.ShowInterstitialAd();
                    }
                    else
                    {
                        csStatic.instance.ui.GoHome();
                        Debug.Log("No have Ad");
                    }
                    break;
                case "AdMob":
                    if (AddMobLoad())
                    {
                        Singleton_Mono<FingerSoccerAdMobManager>.GetI.ShowInterstitialAd();
                    }
                    else if (CheckFaceBookLoad())
                    {
                        Singleton_Mono<FaceBookAdManager>.GetI.ShowInterstitial();
                    }
                    else
                    {
                        csStatic.instance.ui.GoHome();
                        Debug.Log("No have Ad");
                    }
                    break;
                default:
                    csStatic.instance.ui.GoHome();
                    Debug.Log("No have Ad");
                    break;
            }
        }
        else
        {
            // No ad is attempted on this path, so the flag raised by selectFirstUI is cleared here
            // to keep OnApplicationPause from treating the next focus loss as an ad.
            CheckIsShowAd = false;
            csStatic.instance.ui.GoHome();
        }
        csStatic.instance.mis.ResetHomeMoveCount();
        csStatic.instance.mis.ResetInGameCount();
    }
    public void GoHome() //메인화면으로 돌아가기..
    {
        // Resets tutorial, bonus and mission-fail state before switching screens, so that a later
        // mission starts from clean flags.
        m_IsHome = false;
        _PlayingUI.ResetTutorialRect();
        csStatic.instance.ui._PlayingUI.m_IsTutorialFinish = true;
        csStatic.instance.Bonus.timeEnd = true;
        csStatic.instance.checkMisstionFail = false;

        m_ISMultiGameStart = false;
        // The match is left through both the RTM matchmaker and the game's own RTM wrapper, which
        // is told it is no longer waiting in a room.
        RTM.Matchmaker.LeaveMatch();
        Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.isRoomWaiting = false;
        csStatic.instance.ui._PlayingUI.GetIsMultiPlay = false;

        csStatic.instance.curRoomCamera = eCam.Begin;
        csStatic.instance.Mode = eMode.Mission;
        // The scroll page is shown alone first, so every in-game panel is hidden; only then are
        // the top and bottom bars layered on top.
        activeUIOnly(eUI._ScrollPage);
        activeUIAdd(eUI._TopBarUI);
        activeUIAdd(eUI.BottomPanelUI);
        NewSoundManager.share.SetPlayBackGround(E_BGMType.MainMenuBGM);
        _ScrollPage.SetVisibleScrollpagePanelUI();
        Debug.LogFormat("selectFirstUI : ");
        Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.LeaveMatch();

        // The menu runs without the main camera; ChangeToCameraMain turns it back on when a
        // mission starts.
        OffMainCamera();
    }
    #region selectFirstUI

    //FIRST
    public void selectFirstUI()
    {
        // Entry point for returning home. It refreshes the multiplayer button, marks the home
        // state and the ad flag, and then lets SetShowBackMainUIShowFullADV decide between an
        // interstitial and going straight home.
        BottomPanelUICom.SetMultiBtn();

        m_IsHome = true;
        csStatic.instance.ui.CheckIsShowAd = true;
        SetShowBackMainUIShowFullADV();
    }

    #endregion
    #region Single_RoomReady
    public void selectSingleUI()
    {
        // In Mission mode this resets to the menu layout under the main camera; in any other mode
        // only the top bar is added and the room camera is recorded.
        if (csStatic.instance.Mode == eMode.Mission)
        {
            ChangeToCameraMain();
            activeUIOnly(eUI._ScrollPage);
            activeUIAdd(eUI._TopBarUI);
            activeUIAdd(eUI.BottomPanelUI);
            _ScrollPage.SetVisibleScrollpagePanelUI();
        }
        else
        {
            activeUIAdd(eUI._TopBarUI);
            csStatic.instance.curRoomCamera = eCam.Room;
        }
    }
    #endregion
    #region Single_Default
    public void selectSingleRoom()
    {
        // Switches the shooter to Shoot mode and moves to the room view by turning off the main
        // camera.
        csStatic.instance.TargetShoot.changeMode(eMode.Shoot);
        ChangeToCameraRoom();
        activeUIAdd(eUI._TopBarUI);

    }
    #endregion
    //InMission <simple ms , bonus>
    public void selectSingleRoomInMission()
    {
        Debug.Log("패널 누르고 호출 되는지?");
        // Records the room camera and puts the shooter in Mission mode. The current skins are
        // applied before selectPlay so the player and ball match the selection when play starts.
        csStatic.instance.curRoomCamera = eCam.Room;
        csStatic.instance.TargetShoot.changeMode(eMode.Mission);
        SetCurrentMemberNBallSkinChange();
        selectPlay();
    }
    #region ChangeAlwaysSkinType
    /// <summary>
    /// 현재 선택된 멤버와 볼을 재확인하여 미리 스킨을 변경해준다.
    /// </summary>
    protected void SetCurrentMemberNBallSkinChange()
    {
        // Reads the currently selected ball and member table rows and reapplies their skins, so
        // the visible model matches the stored selection.
        BallTableData ballTableData = Singleton_Mono<PlayerDataManager>.GetI.GetCurrentBallTableData();
        MemberTableData memberTableData = Singleton_Mono<PlayerDataManager>.GetI.GetCurrentMemberTableData();
        Singleton_Mono<PlayerDataManager>.GetI.SetMemberSkinChange(memberTableData.MemberItemID);
        Singleton_Mono<PlayerDataManager>.GetI.SetBallSkinChange(ballTableData.BallItemType);
    }
    #endregion
    #region 아케이드 모드
    public void selectArcade()
    {
        // Arcade, time attack and no-miss set-up differ only in the mode passed to changeMode:
        // each switches to the room view, adds the top bar and refreshes skins.
        csStatic.instance.TargetShoot.changeMode(eMode.Arcade);
        ChangeToCameraRoom();

        activeUIAdd(eUI._TopBarUI);
        SetCurrentMemberNBallSkinChange();
    }
    #endregion
    #region 타임 어택 모드
    public void selectTimeAttack()
    {
        csStatic.instance.TargetShoot.changeMode(eMode.TimeAttack);
        ChangeToCameraRoom();

        activeUIAdd(eUI._TopBarUI);
        SetCurrentMemberNBallSkinChange();
    }
    #endregion
    #region 노 미스 모드
    public void selecNotMiss()
    {
        csStatic.instance.TargetShoot.changeMode(eMode.NotMiss);
        ChangeToCameraRoom();

        activeUIAdd(eUI._TopBarUI);
        SetCurrentMemberNBallSkinChange();
    }
    #endregion
    #region Tour Challenge
    public void selectResetChallenge()
    {
        // Both the yes and no actions here call the empty defaultActNoSetting, so either button
        // only closes the prompt's action path.
        csMessage.setComment("TourReset?");
        SetBtnYesDelegate(() =>
        {
            defaultActNoSetting();
        });
        SetBtnNoDelegate(defaultActNoSetting);
        // AddListener adds another listener on each call; Destroy_YesListenerButton and
        // Destroy_NoListenerButton remove all of them.
        Start_YesListenerButton();
        Start_NoListenerButton();
    }
    #endregion
    #region Pause
    /// <summary>
    /// 일시 정지 UI
    /// </summary>
    public void selectPause()
    {
        // The pause panel's content is prepared and shooting is disabled before the panel is made
        // the only visible UI, so no shot can fire while it opens.
        _Pause.SetVisiblePausePanelUICom();
        csStatic.instance.ui.SetShootEnable(false);
        activeUIOnly(eUI._Pause);
    }
    #endregion

    #region MissSuccess
    public void selectMissionResult()
    {
        // The success panel is fetched through allUI, so it relies on the eUI._MissionSuccess slot
        // set in Awake.
        MissionSuccessPanel_Com panelcom = allUI[(int)eUI._MissionSuccess].GetComponent<MissionSuccessPanel_Com>();
        if (m_ISAddtiveUI)
        {
            // In additive mode the playing UI stays underneath, so its back-button handling is
            // removed first to keep back presses from reaching it.
            _PlayingUI.SetDirectUnRegistBackEventDisable();
        }
        panelcom.SetStartClearAni();
        Debug.Log("보상 받는거 옮긴다. >> panelcom.SetVisiblePanelCom();");
    }
    #endregion

    #region MissFail
    public void selectMissionFail(bool p_isdirectfail)
    {
        if (csStatic.instance.mis.ISExtra())
        {
        }

        // A non-direct failure opens the extra (continue) panel instead; SetExtraResultType later
        // calls back in with true when the player declines.
        if (!p_isdirectfail)
        {
            SetVisbleExtraPanelUI();
            return;
        }

        NewSoundManager.share.ShotSoundSFX(SOUND_NAME.slidePopup);
        // Additive mode keeps the playing UI underneath and drops its back handler; exclusive mode
        // hides every other panel.
        if (m_ISAddtiveUI)
        {
            _PlayingUI.SetDirectUnRegistBackEventDisable();
            activeUIAdd(eUI._MissionFail);
        }
        else
        {
            activeUIOnly(eUI._MissionFail);
        }
        _MissionFail.SetVisibleMissionFailPanelCom();
        // Applies csStatic.MissionFailGoldVal to the player's gold after the fail panel is shown.
        Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(csStatic.MissionFailGoldVal);
    }
    /// <summary>
    /// 마지막에 UI 설정을 위해 코루틴
    /// </summary>
    /// <returns></returns>
    private IEnumerator SetSelectMissionFailCoroutine()
    {
        // Runs the same steps as the direct-fail branch of selectMissionFail, but waits one frame
        // between activating the panel and filling it.
        if (m_ISAddtiveUI)
        {
            _PlayingUI.SetDirectUnRegistBackEventDisable();
            activeUIAdd(eUI._MissionFail);
        }
        else
        {
            activeUIOnly(eUI._MissionFail);
        }
        // The one-frame yield lets the newly active panel run its own activation before
        // SetVisibleMissionFailPanelCom fills it.
        yield return null;
        _MissionFail.SetVisibleMissionFailPanelCom();
        Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(csStatic.MissionFailGoldVal);
        yield break;
    }
    #endregion

    #region OptionUI
    public void OnDirectVisibleHelperPanel()
    {
        // Opens the option panel straight on its helper view rather than the settings view used by
        // selectOption.
        activeUIAdd(eUI._Option);
        _Option.SetDirectVisibleHelper();
    }
    public void selectOption()
    {
        activeUIAdd(eUI._Option);
        _Option.SetVisibleOptionSettingDatas();
    }
    #endregion

    #region InMissionPlayingUI
    public void selectNext_challenge()
    {
        // Moves to the next mission row by adding one to curLevelIndex. DirectSelectPlay then
        // returns without doing anything if that index is past the last row of the mission table.
        csStatic.instance.SetCurrentMissionSetting(csStatic.instance.curLevelIndex + 1);
        SetChangeInitGoalKepper();

        DirectSelectPlay();
    }

    public void _On_EditorModeDirectBonusMode()
    {
        // Forces mission row 0 and enters bonus mode directly, without the usual mission menu.
        csStatic.instance.SetCurrentMissionSetting(0);
        ChangeToCameraMain();
        PrevSelectBonusMode();
    }

    public void _On_DirectBonusMode()
    {
        ChangeToCameraMain();
        PrevSelectBonusMode();
    }
    /// <summary>
    /// 재미션 진입전 준비 코루틴 후 결과 셋팅
    /// </summary>
    private void DelayStartMission()
    {
        // Runs one second after _On_RetryMissionMode fades the screen to black. It reloads the
        // same mission row, picks a new goalkeeper and restarts the shoot AI before opening the
        // mission menu.
        csStatic.instance.SetCurrentMissionSetting(csStatic.instance.curLevelIndex);
        ChangeToCameraMain();
        SetChangeInitGoalKepper();
        csStatic.instance.OnStartShootAI();
        Singleton_Mono<GoalKeeperDataManager>.GetI.SetVisibleByMode();
        selectMissioinMenu();
    }
    public void _On_RetryMissionMode()
    {
        Debug.Log("여기 안타냐?");
        Debug.Log("PlayerDataManager.GetI.PPlayerExtendData.LastMaxStageIndex : " + Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex);
        Debug.Log("csStatic.instance.curLevelIndex : " + csStatic.instance.curLevelIndex);

        // Gold is checked only when the current stage index is above the furthest recorded stage.
        // For example, with LastMaxStageIndex 4 and curLevelIndex 5 the continue cost applies; at
        // curLevelIndex 3 it does not.
        if (Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex < csStatic.instance.curLevelIndex)
        {
            // When gold is short, the dialog's OK opens the buy-gold panel and Cancel goes home,
            // both through ResGoldMessageBoxResult.
            if (Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold < csStatic.instance.mis.GetContinueMissionGold())
            {
                string message = LanguageM.GetTextValue("돈 부족");
                string caption = LanguageM.GetTextValue("Warring");                
                ModalTopCanvas.OkCancelMessageBoxShow(message,caption, ResGoldMessageBoxResult,LanguageM.GetTextValue("U_확인"),LanguageM.GetTextValue("U_Cancle"));
                return;
            }
            
        }

        // Any earlier pending retry delay is killed first, so two quick retries cannot start the
        // mission twice.
        stoptween();
        // The one-second fade matches the one-second delay below, so the mission is rebuilt while
        // the screen is fully black.
        csStatic.instance._UICam.gotoBlackFull(1f);

        // The false argument makes the delay follow Time.timeScale, so it stops advancing while
        // OnApplicationPause holds timeScale at 0. OnComplete calls stoptween, which clears
        // CallDelay and the success panel's window.
        CallDelay = DOVirtual.DelayedCall(1f, DelayStartMission, false).OnComplete<Tween>(stoptween);
    }

    private void stoptween()
    {
        // Does nothing when no delay is pending, so it can be called before every retry.
        if (CallDelay != null)
        {
            TweenExtensions.Kill(CallDelay, false);
            CallDelay = null;
            _MissionSuccessCom.ClearAnirectWindow();
        }
    }

    private IEnumerator SetRetryMissionModeCoroutine()
    {
        // Performs the first half of DelayStartMission across two frames; it does not open the
        // mission menu.
        csStatic.instance.SetCurrentMissionSetting(csStatic.instance.curLevelIndex);
        ChangeToCameraMain();
        SetChangeInitGoalKepper();
        yield return null;
        csStatic.instance.OnStartShootAI();
        Singleton_Mono<GoalKeeperDataManager>.GetI.SetVisibleByMode();
        yield break;
    }
    /// <summary>
    /// 골키퍼 최초 셋팅
    /// </summary>
    public void SetChangeInitGoalKepper()
    {
        // Asks the goalkeeper manager for a random goalkeeper, so every entry that calls this can
        // face a different goalkeeper.
        Singleton_Mono<GoalKeeperDataManager>.GetI.GetRandomGoalKeeperData();
    }
    public void DirectSelectPlay()
    {
        // Stops when the level index is past the mission table. For example, with 30 rows, index
        // 30 returns at once and leaves the current screen as it is.
        if (csStatic.instance.curLevelIndex >= csStatic.instance.mis.misTable.NumRows())
        {
            return;
        }
        ChangeToCameraMain();
        eModeInMission misn = csStatic.instance.mis.GetCurrentMissionGameModeType();

        // Bonus rows go through PrevSelectBonusMode; every other row keeps the current goalkeeper,
        // because this path does not call SetChangeInitGoalKepper.
        if (misn == eModeInMission.bonus)
        {
            PrevSelectBonusMode();
        }
        else
        {
            // changeMode is only called when the mode really changes, so a shooter already in
            // Mission mode is not reset.
            if (csStatic.instance.Mode != eMode.Mission)
            {
                csStatic.instance.TargetShoot.changeMode(eMode.Mission);
            }
            csStatic.instance.OnStartShootAI();
            Singleton_Mono<GoalKeeperDataManager>.GetI.SetVisibleByMode();
            selectMissioinMenu();
        }
    }
    private IEnumerator SetDirectSelectPlayCoroutinue()
    {
        if (csStatic.instance.Mode != eMode.Mission)
        {
            csStatic.instance.TargetShoot.changeMode(eMode.Mission);
        }
        csStatic.instance.OnStartShootAI();
        Singleton_Mono<GoalKeeperDataManager>.GetI.SetVisibleByMode();
        yield return null;
        selectMissioinMenu();
        yield break;
    }
    public void selectPlay()
    {
        // Unlike DirectSelectPlay, this path records the room camera and has no table bounds check
        // before reading the mission type.
        csStatic.instance.curRoomCamera = eCam.Room;
        ChangeToCameraMain();
        eModeInMission misn = csStatic.instance.mis.GetCurrentMissionGameModeType();
        if (misn == eModeInMission.bonus)
        {
            PrevSelectBonusMode();
        }
        else
        {
            // selectSingleUI runs first to set the menu panels and camera for Mission mode;
            // selectMissioinMenu then replaces them with the begin panel.
            selectSingleUI();
            SetChangeInitGoalKepper();
            csStatic.instance.OnStartShootAI();
            Singleton_Mono<GoalKeeperDataManager>.GetI.SetVisibleByMode();
            selectMissioinMenu();
        }
    }
    private IEnumerator SetSelectPlayCoroutine()
    {
        SetChangeInitGoalKepper();
        yield return null;
        csStatic.instance.OnStartShootAI();
        Singleton_Mono<GoalKeeperDataManager>.GetI.SetVisibleByMode();
        selectMissioinMenu();
        yield break;
    }
    protected string GetCurrentMissionOutString(int[] p_currentmissionarr, bool p_editor)
    {
        // Clears the shared builder. The sentence is then assembled from fragments in a fixed
        // order: mode, ring colour, bonus icon, goal-wall area, rings passed, goalkeeper level,
        // in-a-row marker, goal count and score.
        m_MissionBuilderString.Remove(0, m_MissionBuilderString.Length);
        string outstr = string.Empty;
        // Index 2 of the mission row selects the mode fragment. Arcade prepends the value at index
        // 13, time attack the value at index 14, and no-miss adds only its text.
        eModeInMission eModeType = (eModeInMission)p_currentmissionarr[2];

        switch (eModeType)
        {
            case eModeInMission.arcade:
                m_MissionBuilderString.Append(p_currentmissionarr[13].ToString());
                outstr = LanguageM.GetTextValue("U_개의 공으로");
                m_MissionBuilderString.Append(outstr);
                break;
            case eModeInMission.timeattack:
                m_MissionBuilderString.Append(p_currentmissionarr[14].ToString());
                outstr = LanguageM.GetTextValue("U_초동안");
                m_MissionBuilderString.Append(outstr);
                break;
            case eModeInMission.notmiss:
                outstr = LanguageM.GetTextValue("U_실수없이");
                m_MissionBuilderString.Append(outstr);
                break;
            case eModeInMission.bonus:
                break;
            case eModeInMission.multimode:
                break;
            case eModeInMission.empty:
            case eModeInMission.none:
            default:
                Debug.LogErrorFormat("None Type : {0}", eModeType);
                break;
        }
        // Index 3 selects the ring colour, index 10 the bonus icon and index 17 the goal-wall
        // area; empty and none add nothing.
        eColorInMission eColorType = (eColorInMission)p_currentmissionarr[3];
        switch (eColorType)
        {
            case eColorInMission.blue:
                outstr = LanguageM.GetTextValue("U_파란색원에");
                m_MissionBuilderString.Append(outstr);
                break;
            case eColorInMission.red:
                outstr = LanguageM.GetTextValue("U_빨간색원에");
                m_MissionBuilderString.Append(outstr);
                break;
            case eColorInMission.yellow:
                outstr = LanguageM.GetTextValue("U_노란색원에");
                m_MissionBuilderString.Append(outstr);
                break;
            case eColorInMission.empty:
            case eColorInMission.none:
                break;
            default:
                Debug.LogErrorFormat("None ColorInMission : {0}", eColorType);
                break;
        }
        eBonusInMission eBounsType = (eBonusInMission)p_currentmissionarr[10];
        switch (eBounsType)
        {
            case eBonusInMission.x2:
                outstr = LanguageM.GetTextValue("U_X2 아이콘에");
                m_MissionBuilderString.Append(outstr);
                break;
            case eBonusInMission.x4:
                outstr = LanguageM.GetTextValue("U_X3 아이콘에");
                m_MissionBuilderString.Append(outstr);
                break;
            case eBonusInMission.x6:
                outstr = LanguageM.GetTextValue("U_X4 아이콘에");
                m_MissionBuilderString.Append(outstr);
                break;
            case eBonusInMission.ball:
                outstr = LanguageM.GetTextValue("U_볼 아이콘에");
                m_MissionBuilderString.Append(outstr);
                break;
            case eBonusInMission.time:
                outstr = LanguageM.GetTextValue("U_Time 아이콘에");
                m_MissionBuilderString.Append(outstr);
                break;
            case eBonusInMission.empty:
            case eBonusInMission.none:
                break;
            default:
                Debug.LogErrorFormat("None eBonusInMission : {0}", eBounsType);
                break;
        }
        E_PostNWallSideType eWallGoalType = (E_PostNWallSideType)p_currentmissionarr[17];
        switch (eWallGoalType)
        {
            case E_PostNWallSideType.wallSide:
                outstr = LanguageM.GetTextValue("U_골대 양옆 쪽으로");
                m_MissionBuilderString.Append(outstr);
                break;
            case E_PostNWallSideType.wallConer:
                outstr = LanguageM.GetTextValue("U_골대 상단 양끝 쪽으로");
                m_MissionBuilderString.Append(outstr);
                break;
            case E_PostNWallSideType.wallTop:
                outstr = LanguageM.GetTextValue("U_골대 상단 쪽으로");
                m_MissionBuilderString.Append(outstr);
                break;
            case E_PostNWallSideType.goalPost:
                outstr = LanguageM.GetTextValue("U_골 포스트를 맞춰서");
                m_MissionBuilderString.Append(outstr);
                break;
            case E_PostNWallSideType.none:
                break;
            default:
                break;
        }
        // The rings-passed fragment needs both index 15 and index 13 above zero. For example, 2
        // and 5 add " 2" plus the localized rings text, while 2 and 0 add nothing.
        if (p_currentmissionarr[15] > 0 && p_currentmissionarr[13] > 0)
        {
            m_MissionBuilderString.Append(" ");
            m_MissionBuilderString.Append(p_currentmissionarr[15].ToString());
            outstr = LanguageM.GetTextValue("U_개의 원을 통과해서");
            m_MissionBuilderString.Append(outstr);
        }
        // Index 22 above zero wraps that number between two localized texts.
        if (p_currentmissionarr[22] > 0)
        {
            outstr = LanguageM.GetTextValue("U_골키퍼 레벨");
            m_MissionBuilderString.Append(outstr);
            m_MissionBuilderString.Append(p_currentmissionarr[22].ToString());
            outstr = LanguageM.GetTextValue("U_이상에서");
            m_MissionBuilderString.Append(outstr);
        }
        // Index 23 only adds a marker text; its number is not written out.
        if (p_currentmissionarr[23] > 0)
        {
            outstr = LanguageM.GetTextValue("U_연속");
            m_MissionBuilderString.Append(outstr);
        }
        // Index 24 and index 25 each add a space, their number and a localized ending. For
        // example, index 24 = 3 adds " 3" followed by the goal text.
        if (p_currentmissionarr[24] > 0)
        {
            m_MissionBuilderString.Append(" ");
            m_MissionBuilderString.Append(p_currentmissionarr[24].ToString());
            outstr = LanguageM.GetTextValue("U_골을 넣으세요");
            m_MissionBuilderString.Append(outstr);
        }
        if (p_currentmissionarr[25] > 0)
        {
            m_MissionBuilderString.Append(" ");
            m_MissionBuilderString.Append(p_currentmissionarr[25].ToString());
            outstr = LanguageM.GetTextValue("U_점을 달성하세요");
            m_MissionBuilderString.Append(outstr);
        }
        // Returns a new string, so later calls that clear the shared builder do not change what
        // the caller received.
        return m_MissionBuilderString.ToString();
    }

    /// <summary>
    /// 다국어 포멧에 맞게 미션을 보여준다.
    /// </summary>
    /// <returns></returns>
    public string GetCurrentMissionCommentString()
    {
        string outstr = string.Empty;
        // Reads the live mission row from csStatic. The string returned is the one built by
        // FingerSoccerLanguageManager from that row.
        int[] p_currentmissionarr = csStatic.instance.mis.curMission;
        outstr = GetCurrentMissionOutString(p_currentmissionarr, true);
        outstr = Singleton_Mono<FingerSoccerLanguageManager>.GetI.GetCurrentMissionOutStringString(p_currentmissionarr, true);
        return outstr;
    }





    public string GetGoalPathMissionVal(eModeInMission p_type, int[] p_currentmissionarr, bool p_editor)
    {
        m_TempStringOut.Remove(0, m_TempStringOut.Length);
        // Index 15 drives this fragment. For example, 2 gives ", Target<color=#22ff22> 2</color>
        // Hit" outside the editor; 0 or less gives an empty string.
        int goalNode = p_currentmissionarr[15];

        if (p_editor)
        {
            if (goalNode > 0)
            {
                m_TempStringOut.Append(", 중간타겟<color=#22ff22> ").Append(goalNode.ToString()).Append("</color> 이상명중");
            }
        }
        else
        {
            if (goalNode > 0)
            {
                m_TempStringOut.Append(", Target<color=#22ff22> ").Append(goalNode.ToString()).Append("</color> Hit");
            }
        }
        return m_TempStringOut.ToString();
    }

    public string GetModeTargetMissionVal(eModeInMission p_type, int[] p_currentmissionarr, bool p_editor)
    {
        m_TempStringOut.Remove(0, m_TempStringOut.Length);


        // Only colours whose enum value is below 4 are considered, and among those only blue, red
        // and yellow add text; every other value returns an empty string.
        eColorInMission colorType = (eColorInMission)p_currentmissionarr[3];

        if (p_editor)
        {
            if ((int)colorType < 4)
            {
                switch (colorType)
                {
                    case eColorInMission.blue:
                        m_TempStringOut.Append(", 과녁 <color=#344FFF>Blue</color> 명중 ");
                        break;

                    case eColorInMission.red:
                        m_TempStringOut.Append(", 과녁 <color=#FF7070>Red</color> 명중 ");
                        break;

                    case eColorInMission.yellow:
                        m_TempStringOut.Append(", 과녁 <color=#ffff22>Yellow</color> 명중 ");
                        break;

                    case eColorInMission.empty:
                    case eColorInMission.none:
                    default:
                        break;
                }
            }
        }
        else
        {
            if ((int)colorType < 4)
            {
                switch (colorType)
                {
                    case eColorInMission.blue:
                        m_TempStringOut.Append(", Circel <color=#344FFF>Blue</color> Hit ");
                        break;

                    case eColorInMission.red:
                        m_TempStringOut.Append(", Circel <color=#FF7070>Red</color> Hit ");
                        break;

                    case eColorInMission.yellow:
                        m_TempStringOut.Append(", Circel <color=#ffff22>Yellow</color> Hit ");
                        break;

                    case eColorInMission.empty:
                    case eColorInMission.none:
                    default:
                        break;
                }
            }
        }


        return m_TempStringOut.ToString();
    }

    public string GetModeBonusTargetMissionVal(eModeInMission p_type, int[] p_currentmissionarr, bool p_editor)
    {
        m_TempStringOut.Remove(0, m_TempStringOut.Length);
        // Bonus values of 6 and above return an empty string, as do empty and none.
        eBonusInMission bonusType = (eBonusInMission)p_currentmissionarr[10];

        if (p_editor)
        {
            if ((int)bonusType < 6)
            {

                switch (bonusType)
                {
                    case eBonusInMission.x2:
                        m_TempStringOut.Append(", 보너스과녁 <color=#FF7070>X2</color> 명중 ");
                        break;

                    case eBonusInMission.x4:
                        m_TempStringOut.Append(", 보너스과녁 <color=#FF7070>X4</color> 명중 ");
                        break;

                    case eBonusInMission.x6:
                        m_TempStringOut.Append(", 보너스과녁 <color=#FF7070>X2</color> 명중 ");
                        break;

                    case eBonusInMission.ball:
                        m_TempStringOut.Append(", 보너스과녁 <color=#FF7070>Ball</color> 명중 ");
                        break;

                    case eBonusInMission.time:
                        m_TempStringOut.Append(", 보너스과녁 <color=#FF7070>Time</color> 명중 ");
                        break;
                    case eBonusInMission.empty:
                    case eBonusInMission.none:
                    default:
                        break;
                }
            }
        }
        else
        {
            if ((int)bonusType < 6)
            {
                switch (bonusType)
                {
                    case eBonusInMission.x2:
                        m_TempStringOut.Append(", Bonus <color=#FF7070>X2</color> Hit ");
                        break;

                    case eBonusInMission.x4:
                        m_TempStringOut.Append(", Bonus <color=#FF7070>X4</color> Hit ");
                        break;

                    case eBonusInMission.x6:
                        m_TempStringOut.Append(", Bonus <color=#FF7070>X2</color> Hit ");
                        break;

                    case eBonusInMission.ball:
                        m_TempStringOut.Append(", Bonus <color=#FF7070>Ball</color> Hit ");
                        break;

                    case eBonusInMission.time:
                        m_TempStringOut.Append(", Bonus <color=#FF7070>Time</color> Hit ");
                        break;
                    case eBonusInMission.empty:
                    case eBonusInMission.none:
                    default:
                        break;
                }
            }
        }
        return m_TempStringOut.ToString();
    }
    public string GetExCompareGoalVal(eModeInMission p_type, int[] p_currentmissionarr, bool p_editor)
    {
        m_TempStringOut.Remove(0, m_TempStringOut.Length);
        // Index 17 selects the goal-wall fragment; values of 4 and above, or none, return an empty
        // string.
        E_PostNWallSideType wallStateType = (E_PostNWallSideType)p_currentmissionarr[17];

        if (p_editor)
        {
            if ((int)wallStateType < 4)
            {
                switch (wallStateType)
                {
                    case E_PostNWallSideType.wallSide:
                        m_TempStringOut.Append(", <color=#ff22ff>골대좌우외각부분")
                            .Append("</color> ");
                        break;

                    case E_PostNWallSideType.wallConer:
                        m_TempStringOut.Append(", <color=#ff22ff>골대좌우코너부분")
                            .Append("</color> ");
                        break;

                    case E_PostNWallSideType.wallTop:
                        m_TempStringOut.Append(", <color=#ff22ff>골대상단부분")
                            .Append("</color> ");
                        break;

                    case E_PostNWallSideType.goalPost:
                        m_TempStringOut.Append(", <color=#ff22ff>골포스터맞추기")
                            .Append("</color> ");
                        break;
                    case E_PostNWallSideType.none:
                    default:
                        break;
                }
            }
        }
        else
        {
            if ((int)wallStateType < 4)
            {
                switch (wallStateType)
                {
                    case E_PostNWallSideType.wallSide:
                        m_TempStringOut.Append(", GoalPoster Near Side <color=#ff22ff>")
                            .Append("</color> ");
                        break;

                    case E_PostNWallSideType.wallConer:
                        m_TempStringOut.Append(", GoalPoster Near Coner <color=#ff22ff>")
                            .Append("</color> ");
                        break;

                    case E_PostNWallSideType.wallTop:
                        m_TempStringOut.Append(", GoalPoster Near Top <color=#ff22ff>")
                            .Append("</color> ");
                        break;

                    case E_PostNWallSideType.goalPost:
                        m_TempStringOut.Append(", GoalPoster Collision <color=#ff22ff>")
                            .Append("</color> ");
                        break;
                    case E_PostNWallSideType.none:
                    default:
                        break;
                }
            }
        }

        return m_TempStringOut.ToString();
    }
    public string GetScoreNGoalVal(eModeInMission p_type, int[] p_currentmissionarr, bool p_editor)
    {
        // Fragments are appended in a fixed order: goals (index 24), score (index 25), exact
        // points (index 26), in a row (index 23) and goalkeeper level (index 22). Each is added
        // only when its value is above zero.
        m_TempOutstr.Remove(0, m_TempOutstr.Length);
        m_TempOutstr.Append(string.Empty);

        if (p_editor)
        {
            if (p_currentmissionarr[24] > 0)
            {
                m_TempOutstr.Append("골 <color=#FF7070>")
                .Append(p_currentmissionarr[24].ToString())
                .Append(" 골이상</color> ");
            }
            if (p_currentmissionarr[25] > 0)
            {
                m_TempOutstr.Append("점수 <color=#22ff00>")
                    .Append(p_currentmissionarr[25].ToString())
                    .Append(" 이상</color> ");
            }
            if (p_currentmissionarr[26] > 0)
            {
                m_TempOutstr.Append("점수정확히 <color=#344FFF>")
                    .Append(p_currentmissionarr[26].ToString())
                    .Append("점</color> ");
            }
            if (p_currentmissionarr[23] > 0)
            {
                m_TempOutstr.Append(", 연속골횟수 <color=#344FFF>")
                .Append(p_currentmissionarr[23].ToString())
                .Append("회</color> ");
            }

            if (p_currentmissionarr[22] > 0)
            {
                m_TempOutstr.Append(", 골키퍼 LV <color=#344FFF>")
                    .Append(p_currentmissionarr[22].ToString())
                    .Append("이상</color> ");
            }
        }
        else
        {
            if (p_currentmissionarr[24] > 0)
            {
                m_TempOutstr.Append("Goal <color=#FF7070>")
                .Append(p_currentmissionarr[24].ToString())
                .Append("</color> ");
            }
            if (p_currentmissionarr[25] > 0)
            {
                m_TempOutstr.Append("Score <color=#22ff00>")
                    .Append(p_currentmissionarr[25].ToString())
                    .Append("</color> ");
            }
            if (p_currentmissionarr[26] > 0)
            {
                m_TempOutstr.Append("PointExactly <color=#344FFF>")
                    .Append(p_currentmissionarr[26].ToString())
                    .Append("</color> ");
            }
            if (p_currentmissionarr[23] > 0)
            {
                m_TempOutstr.Append(", InARow <color=#344FFF>")
                .Append(p_currentmissionarr[23].ToString())
                .Append("</color> ");
            }

            if (p_currentmissionarr[22] > 0)
            {
                m_TempOutstr.Append(", GoalKeeper LV <color=#344FFF>")
                    .Append(p_currentmissionarr[22].ToString())
                    .Append("</color> ");
            }
        }
        // For example, outside the editor, index 24 = 3 and index 22 = 2 give "Goal
        // <color=#FF7070>3</color> , GoalKeeper LV <color=#344FFF>2</color> ".
        return m_TempOutstr.ToString();
    }

    public string GetModeInMissionCompareVal(eModeInMission p_type, int[] p_currentmissionarr, bool p_editor)
    {
        // Arcade shows index 13 and time attack shows index 14. No-miss always shows 1. Every
        // other mode logs an error and returns an empty string.
        string outstr = string.Empty;
        if (p_editor)
        {
            switch (p_type)
            {
                case eModeInMission.arcade:
                    outstr = string.Format("공 <color=#FF7070>{0}</color>회기회", p_currentmissionarr[13]);
                    break;

                case eModeInMission.timeattack:
                    outstr = string.Format("시간 <color=#FF7070>{0}</color> 초", p_currentmissionarr[14]);
                    break;

                case eModeInMission.notmiss:
                    outstr = string.Format("연속골 <color=#FF7070>{0}</color> 회", 1);
                    break;

                case eModeInMission.empty:
                case eModeInMission.bonus:
                case eModeInMission.multimode:
                case eModeInMission.none:
                default:
                    Debug.LogErrorFormat("GetModeInMission To Compare String Null : {0}", p_type);
                    break;
            }
        }
        else
        {
            switch (p_type)
            {
                case eModeInMission.arcade:
                    outstr = string.Format("<color=#FF7070>{0}</color> Shoot Times", p_currentmissionarr[13]);
                    break;

                case eModeInMission.timeattack:
                    outstr = string.Format("<color=#FF7070>{0}</color> Sec", p_currentmissionarr[14]);
                    break;

                case eModeInMission.notmiss:
                    outstr = string.Format("<color=#FF7070>{0}</color> Continue Goal ", 1);
                    break;

                case eModeInMission.empty:
                case eModeInMission.bonus:
                case eModeInMission.multimode:
                case eModeInMission.none:
                default:
                    Debug.LogErrorFormat("GetModeInMission To Compare String Null : {0}", p_type);
                    break;
            }
        }

        return outstr;
    }
    public string GetModeInMissionTOString(eModeInMission p_type, bool p_editor)
    {
        // Returns the display name of a mode in Korean for the editor or in English otherwise;
        // empty and none log an error and return an empty string.
        string outstr = string.Empty;
        if (p_editor)
        {
            switch (p_type)
            {
                case eModeInMission.arcade:
                    outstr = ("아케이드");
                    break;

                case eModeInMission.timeattack:
                    outstr = ("타임어택");
                    break;

                case eModeInMission.notmiss:
                    outstr = ("노골");
                    break;

                case eModeInMission.bonus:
                    outstr = ("보너스");
                    break;

                case eModeInMission.multimode:
                    outstr = ("멀티");
                    break;
                case eModeInMission.empty:
                case eModeInMission.none:
                default:
                    Debug.LogErrorFormat("GetModeInMission To String Null : {0}", p_type);
                    break;
            }
        }
        else
        {
            switch (p_type)
            {
                case eModeInMission.arcade:
                    outstr = ("Arcade");
                    break;

                case eModeInMission.timeattack:
                    outstr = ("TimeAttack");
                    break;

                case eModeInMission.notmiss:
                    outstr = ("Not MisTake");
                    break;

                case eModeInMission.bonus:
                    outstr = ("Bonus");
                    break;

                case eModeInMission.multimode:
                    outstr = ("Multi");
                    break;
                case eModeInMission.empty:
                case eModeInMission.none:
                default:
                    Debug.LogErrorFormat("GetModeInMission To String Null : {0}", p_type);
                    break;
            }
        }

        return outstr;
    }
    #endregion

    #region Mission Handle

    private void SetStageTxt()
    {
        // Shows the value at index 0 of the current mission plus one, so 0 displays as stage 1.
        // The distance label is also reset to zero.
        _PlayingUI.m_CurStageTxt.text = SmartString.Format("스테이지 : {0}", csStatic.instance.mis.curMission[0] + 1);

        csStatic.instance.ui._PlayingUI.UpdateDistlabel(0f);
    }

    private void DealayBeginCall()
    {
        // Makes the mission-begin panel the only visible panel.
        activeUIOnly(eUI._MissionBegin);
    }

    private void selectMissioinMenu()
    {
        Debug.Log("selectMissioinMenu() ");
        // Outside bonus mode, a level index past the table stops here, before any in-game state is
        // reset.
        if (csStatic.instance.Mode != eMode.Bonus)
        {
            if (csStatic.instance.curLevelIndex >= csStatic.instance.mis.misTable.NumRows())
            {
                return;
            }
        }

        // In-game state is reset before any panel is prepared, so the panels below read fresh
        // values.
        csStatic.instance.ResetInGame();

        // Single play shows the begin panel alone with the stage number; multiplayer skips that
        // panel, picks a random stadium and labels the stage "MultiMode".
        if (m_ISMultiGameStart == false)
        {
            activeUIOnly(eUI._MissionBegin);
            _MissionBegin.SetVisibleBeginPanelUICom();
            SetStageTxt();
        }
        else
        {
            csStatic.instance.selectStadium1ByRandom();
            _PlayingUI.m_CurStageTxt.text = "MultiMode";
        }


        Debug.Log(csStatic.instance.Mode);
        // Bonus mode only prepares the bonus playing panel; the other modes first add the playing
        // UI under the begin panel, then prepare it for their mission type.
        if (csStatic.instance.Mode == eMode.Bonus)
        {
            _PlayingUI.SetPrevVisiblSettingBonusModePanelCom();
        }
        else
        {
            activeUIAdd(eUI._PlayingUI);

            eModeInMission modeInMission = csStatic.instance.mis.GetCurrentMissionGameModeType();
            switch (modeInMission)
            {
                case eModeInMission.arcade:
                    _PlayingUI.SetPrevVisibleSettingPlayingPanelCom();
                    break;
                case eModeInMission.timeattack:
                    _PlayingUI.SetPrevVisibleSettingPlayingPanelCom();
                    break;
                case eModeInMission.notmiss:
                    _PlayingUI.SetPrevVisibleSettingPlayingPanelCom();
                    break;
                case eModeInMission.bonus:
                    _PlayingUI.SetPrevVisiblSettingBonusModePanelCom();
                    break;
                case eModeInMission.multimode:
                    _PlayingUI.SetPrevVisibleMultiPlayingPanelCom();
                    // Multiplayer has no begin panel to wait on, so it goes straight to the
                    // countdown.
                    selectPlayingMission_clickPlay();
                    break;
                case eModeInMission.empty:
                case eModeInMission.none:
                default:
                    Debug.LogErrorFormat("Mission InGameUI : {0}", modeInMission);
                    break;
            }
        }
    }

    #region 아직미정Old

    private void SetMissionHideAnimation()
    {
        // Shrinks the begin panel from full size to m_InitMinSize.x; MissionHideCompleteTween
        // deactivates it when the tween ends.
        RectTransform panel = _MissionBegin.GetComponent<RectTransform>();
        Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(panel,
            1f, m_InitMinSize.x, m_DurationSec,
            MissionHideCompleteTween, m_EaseType,
            true);
    }
    private void MissionHideCompleteTween()
    {
        // Deactivation waits for the hide tween to finish; HideTweenAniPanelUIUpdate returns true
        // for this panel so that activeUIOnly does not hide it early.
        _MissionBegin.gameObject.SetActiveSelf(false);
    }

    private void SetMissionOpenAnimation()
    {
        // The panel must be active before its scale tween starts, or the growth would not be
        // visible.
        _MissionBegin.gameObject.SetActiveSelf(true);
        RectTransform panel = _MissionBegin.GetComponent<RectTransform>();
        Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(panel,
            m_InitMinSize.x, 1f, m_DurationSec,
            null, m_EaseType,
            true);
    }
    #endregion

    private void selectPlayingMission_inGameUI()
    {
        // Called by the countdown when it finishes; it picks the playing set-up from
        // csStatic.Mode, then from the mission row's mode type.
        if (csStatic.instance.Mode == eMode.Bonus)
        {
            SelectPlayingBonusMode();
        }
        else
        {
            eModeInMission modeInMission = csStatic.instance.mis.GetCurrentMissionGameModeType();
            switch (modeInMission)
            {
                case eModeInMission.arcade:
                    selectPlayingArcade();
                    break;
                case eModeInMission.timeattack:
                    selectPlayingTimeAttack();
                    break;
                case eModeInMission.notmiss:
                    selectPlayingNotMiss();
                    break;
                case eModeInMission.bonus:
                    SelectPlayingBonusMode();
                    break;
                case eModeInMission.multimode:
                    SelectMultiMode();
                    break;
                case eModeInMission.empty:
                case eModeInMission.none:
                default:
                    Debug.LogErrorFormat("Mission InGameUI : {0}", modeInMission);
                    break;
            }
        }
    }

    private void selectPlayingArcade()
    {
        // The arcade, time attack and no-miss set-ups are identical: the playing UI alone, its
        // play settings, then all playing panel parts.
        activeUIOnly(eUI._PlayingUI);
        _PlayingUI.SetVisibleSettingPlayingPanelCom();
        _PlayingUI.SetPrevVisibleAllPalyingPanelComUI();
    }

    private void selectPlayingTimeAttack()
    {
        activeUIOnly(eUI._PlayingUI);
        _PlayingUI.SetVisibleSettingPlayingPanelCom();
        _PlayingUI.SetPrevVisibleAllPalyingPanelComUI();
    }

    private void selectPlayingNotMiss()
    {
        activeUIOnly(eUI._PlayingUI);
        _PlayingUI.SetVisibleSettingPlayingPanelCom();
        _PlayingUI.SetPrevVisibleAllPalyingPanelComUI();
    }

    /// <summary>
    /// 직접 진입시 보너스 모드로~
    /// </summary>
    private void PrevSelectBonusMode()
    {
        // The shooter is switched only when it is not already in bonus mode, so repeated bonus
        // entries do not reset it.
        if (csStatic.instance.Mode != eMode.Bonus)
        {
            csStatic.instance.TargetShoot.changeMode(eMode.Bonus);
        }

        csStatic.instance.OnStartShootAI();
        Singleton_Mono<GoalKeeperDataManager>.GetI.SetVisibleByMode();

        #region Modify

        Singleton_Mono<GoalPathDataManager>.GetI.SetUseGoalTargetPath(0, 0);

        #endregion
        // Bonus state is initialised before the bonus panel opens, so the panel reads fresh
        // values.
        csStatic.instance.Bonus.init();
        ChangeToCameraMain();
        // The minigame panel replaces every other panel; the stage label is blanked and the
        // distance label reset to zero.
        activeUIOnly(eUI._MinigameUI);
        _PlayingUI.m_CurStageTxt.text = " ";
        _PlayingUI.UpdateDistlabel(0f);
        _MinigameUI.SetVisibleBonusMissionPanelUI();
    }



    #region MultiGame
    private void SelectMultiMode()
    {
        // Shooting is enabled at once, because multiplayer reaches this point straight after the
        // countdown.
        activeUIOnly(eUI._PlayingUI);
        csStatic.instance.ui.SetShootEnable(true);
        _PlayingUI.SetVisibleMultiPlayingPanelCom();
        _PlayingUI.SetPrevVisibleAllPalyingPanelComUI();

        // When the RTM session reports a fake opponent, a bot start is logged and automatic
        // opponent scoring begins; otherwise a user start is logged.
        if (Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.GetIsFake())
        {
            Singleton_Mono_NotDestroy<FingerSoccerAnalyticsManager>.GetI.SuccessedInMultiGameBotStart();
            Debug.Log("접속 아닐때");
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.StartAutoMultiScore();
        }
        else
        {
            Singleton_Mono_NotDestroy<FingerSoccerAnalyticsManager>.GetI.SuccessedInMultiGameUserStart();
        }
    }
    #endregion
    private void SelectPlayingBonusMode()
    {
        // Enables shooting and shows the playing UI set up for bonus play.
        activeUIOnly(eUI._PlayingUI);
        csStatic.instance.ui.SetShootEnable(true);
        _PlayingUI.SetVisiblSettingBonusModePanelCom();
        _PlayingUI.SetPrevVisibleAllPalyingPanelComUI();
    }

    /// <summary>
    /// 미션 플레잉 설정 넘겨주기
    /// </summary>
    public void selectPlayingMission_clickPlay()
    {
        // The countdown panel replaces everything else. Its delegate is set before runCount, so
        // the finish callback is in place when counting starts.
        activeUIOnly(eUI._3210);
        //321 -> Callback -> PlayingmissionDelegate
        cs321Ok temp_cs321 = csStatic.instance.ui.cs321;
        temp_cs321.SetDelegate(selectPlayingMission_inGameUI);
        temp_cs321.runCount();

        // The playing UI is added under the countdown and given its pre-play layout, so it is
        // ready when selectPlayingMission_inGameUI runs.
        activeUIAdd(eUI._PlayingUI);
        if (csStatic.instance.Mode == eMode.Bonus)
        {
            _PlayingUI.SetPrevVisiblSettingBonusModePanelCom();
        }
        else
        {
            eModeInMission modeInMission = csStatic.instance.mis.GetCurrentMissionGameModeType();
            switch (modeInMission)
            {
                case eModeInMission.arcade:
                    _PlayingUI.SetPrevVisibleSettingPlayingPanelCom();
                    break;
                case eModeInMission.timeattack:
                    _PlayingUI.SetPrevVisibleSettingPlayingPanelCom();
                    break;
                case eModeInMission.notmiss:
                    _PlayingUI.SetPrevVisibleSettingPlayingPanelCom();
                    break;
                case eModeInMission.bonus:
                    _PlayingUI.SetPrevVisiblSettingBonusModePanelCom();
                    break;
                case eModeInMission.multimode:
                    _PlayingUI.SetPrevVisibleMultiPlayingPanelCom();
                    break;
                case eModeInMission.empty:
                case eModeInMission.none:
                default:
                    Debug.LogErrorFormat("Mission InGameUI : {0}", modeInMission);
                    break;
            }
        }
    }


    //Res
    public void selectResume()
    {
        // Returns from pause: the playing UI becomes the only panel and shooting is enabled again.
        activeUIOnly(eUI._PlayingUI);
        _PlayingUI.SetPrevVisibleAllPalyingPanelComUI();

        csStatic.instance.ui.SetShootEnable(true);
    }

    public void selectPlayingBonus()
    {
        activeUIOnly(eUI._PlayingUI);
        _PlayingUI.SetPrevVisibleAllPalyingPanelComUI();
        csStatic.instance.ui.SetShootEnable(true);
    }

    public void selectBackFromPlaying()
    {
        // Every mode except bonus opens the pause panel. Bonus mode asks for confirmation instead,
        // and only OK leads home through ResMessageBoxResult.
        ChangeToCameraMain();
        switch (csStatic.instance.Mode)
        {
            case eMode.Shoot:
                selectPause();
                break;
            case eMode.Bonus:
                ModalTopCanvas.OkCancelMessageBoxShow("지금 나가면 보너스모드를 다시할수 없습니다.", LanguageM.GetTextValue("Notice"), ResMessageBoxResult, "나가기", "계속하기");
                Debug.Log("보너스모드 백버튼");
                break;
            case eMode.TimeAttack:
                selectPause();
                break;
            case eMode.Arcade:
                selectPause();
                break;
            case eMode.NotMiss:
                selectPause();
                break;
            case eMode.Mission:
                selectPause();
                break;
            default:
                selectPause();
                break;
        }
    }

    private void ResMessageBoxMultiResult(DialogResult p_result)
    {
        Debug.LogFormat("ResMessageBoxResult : {0}", p_result);
        // OK starts a Google Play connection with tryMulti set to true; any other answer goes home
        // and clears tryMulti.
        if (p_result == DialogResult.OK)
        {
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.SetConncetPlay();
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.tryMulti = true;
        }
        else
        {
            selectFirstUI();
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.tryMulti = false;
        }
    }

    private void ResMessageBoxResult(DialogResult p_result)
    {
        Debug.LogFormat("ResMessageBoxResult : {0}", p_result);
        // Only OK leaves for home; any other answer keeps the current screen.
        if (p_result == DialogResult.OK)
        {
            selectFirstUI();
        }
    }
    #region GoldMessageBox
    private void ResGoldMessageBoxResult(DialogResult p_result)
    {
        Debug.LogFormat("ResMessageBoxResult : {0}", p_result);
        // OK opens the buy-gold panel; any other answer returns home through selectFirstUI.
        if (p_result == DialogResult.OK)
        {
            csStatic.instance.ui.SetChnageBuyGoldPanel();
        }
        else
        {
            selectFirstUI();
        }
    }
    #endregion
    public void selectPlayMinigameResult(int p_lastval)
    {
        // Shows the bonus result alone, then passes the final value to AddNSubGold with the extra
        // true flag.
        activeUIOnly(eUI._PlayingMinigameResult);
        _PlayingMinigameResult.SetVisibleBonusMissionResultPanelCom(p_lastval);

        Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(p_lastval, true);
    }
    #endregion

    #region YesListner
    private void Start_YesListenerButton()
    {
        // The listener calls clickYesButton instead of actYes directly, so changing actYes later
        // through SetBtnYesDelegate takes effect without re-adding the listener.
        csMessage.BtnYes.onClick.AddListener(() =>
        {
            clickYesButton();
        });
    }

    private void clickYesButton()
    {

        // A null action is skipped, so pressing the button before a delegate is set does nothing.
        if (actYes != null)
        {
            actYes();
        }
    }

    public void Destroy_YesListenerButton()
    {
        csMessage.BtnYes.onClick.RemoveAllListeners();
    }

    #endregion

    #region SetActionButtonYes
    public void SetBtnYesDelegate(System.Action a)
    {
        // Replaces any earlier yes action; only the latest delegate runs.
        actYes = a;
    }

    #endregion

    #region NoListner
    private void Start_NoListenerButton()
    {
        csMessage.BtnNo.onClick.AddListener(() =>
        {
            clickNoButton();
        });
    }

    private void clickNoButton()
    {
        if (actNo != null)
        {
            actNo();
        }
    }

    public void Destroy_NoListenerButton()
    {
        csMessage.BtnNo.onClick.RemoveAllListeners();
    }
    #endregion

    public void SetBtnNoDelegate(System.Action a)
    {
        actNo = a;
    }
    //Default Setting
    public void defaultActNoSetting()
    {
    }
    #region Quit
    public void selectQuit()
    {
        // Listeners are attached before the delegates are set; pressing yes quits the application
        // and pressing no does nothing.
        Start_YesListenerButton();
        Start_NoListenerButton();
        SetBtnYesDelegate(() =>
        {
            Application.Quit();
        });
        SetBtnNoDelegate(() =>
        {
            defaultActNoSetting();
        });
        // The message panel shows the exit text stored on csStatic.
        csMessage.setComment(csStatic.instance.msgExit);
    }
    #endregion
    public void OffMainCamera()
    {
        Debug.Log("카메라 닫는다.");
        // Turns the main camera off; ChangeToCameraMain turns it back on.
        _MainCam.SetActiveSelf(false);
    }
    public void ChangeToCameraMain()
    {
        // Goal flashing is completed before the main camera is turned on, so no flashing effect
        // carries into the new view.
        GoalDetermine.share.AllcompleteFlashing();
        _MainCam.SetActiveSelf(true);
    }
    public void ChangeToCameraRoom()
    {
        // The room view is shown by turning off the main camera only; no room camera is activated
        // here.
        _MainCam.SetActiveSelf(false);
    }
    public void movetoRoomCam()
    {
        // Position 1 is the room; BackStore also moves there, re-adds the top bar and refreshes
        // skins.
        CamRoomMov.gotoPos(1);
        BackStore();
    }

    public void movetoPlayerCam()
    {
        CamRoomMov.gotoPos(2);
    }

    public void movetoBallCam()
    {
        // Position 3 is the ball view; SetBallSelectNStore targets the same position.
        CamRoomMov.gotoPos(3);
        SetBallSelectNStore();
    }

    public void movetoStadiumCam()
    {
        CamRoomMov.gotoPos(4);
    }
    #region Button Active
    /// <summary>
    /// 지정한 UI만 활성화하고 나머지는 숨긴다.
    /// </summary>
    public void activeUIOnly(eUI _ui)
    {
        // Walks every slot and casts each index back to eUI, so panel indexes and eUI values must
        // stay in the same order.
        eUI tmp = eUI._None;
        for (int i = 0; i < allUI.Length; i++)
        {
            tmp = (eUI)i;
            // The chosen panel is activated if needed and its show tween is given the chance to
            // run.
            if ((int)_ui == i)
            {
                if (allUI[i].activeSelf == false)
                {
                    allUI[i].SetActiveSelf(true);
                }

                ShowTweenAniPanelUIUpdate(tmp);
            }
            else
            {
                // Every other panel is hidden here only when the hide helper returns false; true
                // means the slot is empty, the panel is already inactive, or a tween will
                // deactivate it.
                if (false == HideTweenAniPanelUIUpdate(tmp))
                {
                    if (allUI[i].activeSelf == true)
                    {
                        allUI[i].SetActiveSelf(false);
                    }
                }
            }
        }
        // The top bar refreshes its content whenever it is shown this way.
        if (_ui == eUI._TopBarUI)
        {
            _TopBarUI.SetVisibleTopBarPanelUICom();
        }
    }


    /// <summary>
    /// 지정한 UI를 추가로 활성화한다.
    /// </summary>
    public void activeUIAdd(eUI _ui)
    {
        // An empty slot is skipped, so a missing panel reference does not throw here.
        if (null == allUI[(int)_ui])
        {
            return;
        }
        if (allUI[(int)_ui].activeSelf == false)
        {
            allUI[(int)_ui].SetActive(true);
        }
        ShowTweenAniPanelUIUpdate(_ui);
        if (_ui == eUI._TopBarUI)
        {
            // Adding the top bar hides the AdMob banner, while showing the playing UI brings it
            // back in ShowTweenAniPanelUIUpdate.
            Singleton_Mono<FingerSoccerAdMobManager>.GetI.HideBanner();
            _TopBarUI.SetVisibleTopBarPanelUICom();
        }
    }

    /// <summary>
    /// 지정한 UI를 비활성화한다.
    /// </summary>
    public void inactiveUI(eUI _ui)
    {
        // Deactivates the panel directly only when no hide tween has taken over.
        if (false == HideTweenAniPanelUIUpdate(_ui))
        {
            if (allUI[(int)_ui].activeSelf)
            {
                allUI[(int)_ui].SetActiveSelf(false);
            }
        }
    }
    #endregion

    #region Panel UI 액션
    /// <summary>
    /// 표시될 트윈 패널 UI들만 호출해준다.
    /// </summary>
    private bool ShowTweenAniPanelUIUpdate(eUI p_uitype)
    {
        // The banner is shown for the playing UI before the tween check, so this step runs even
        // while tweens are off.
        if (p_uitype == eUI._PlayingUI)
        {
            Singleton_Mono<FingerSoccerAdMobManager>.GetI.ShowBanner();
        }

        // With tweens off the caller must handle visibility; the true and false results below are
        // only reached when tweens are on.
        if (m_ISTweenAnimationUI == false) return false;

        if (p_uitype == eUI._MissionBegin)
        {
            SetMissionOpenAnimation();
            return true;
        }
        else
        {
            // The playing UI has no open tween, but it still reports true.
            if (p_uitype == eUI._PlayingUI) return true;
            if (p_uitype == eUI._MissionSuccess)
            {
                RectTransform panel = _MissionSuccess.GetComponent<RectTransform>();
                Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(panel,
                    m_InitMinSize.x, 1f, m_DurationSec,
                    null, m_EaseType,
                    true);
            }
            else if (p_uitype == eUI._MissionFail)
            {
                RectTransform panel = _MissionFail.GetComponent<RectTransform>();
                Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(panel,
                    m_InitMinSize.x, 1f, m_DurationSec,
                    null, m_EaseType,
                    true);
            }
            else if (p_uitype == eUI._Pause)
            {
                RectTransform panel = _Pause.GetComponent<RectTransform>();
                Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(panel,
                    m_InitMinSize.x, 1f, m_DurationSec,
                    null, m_EaseType,
                    true);
            }
            else if (p_uitype == eUI.BuyGoldPanelUI)
            {
                RectTransform panel = BuyGoldPanelUICom.GetComponent<RectTransform>();
                Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(panel,
                    m_InitMinSize.x, 1f, m_DurationSec,
                    null, m_EaseType,
                    true);
            }
            else if (p_uitype == eUI.FreeGoldPanelUI)
            {
                RectTransform panel = FreeGoldPanelUICom.GetComponent<RectTransform>();
                Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(panel,
                    m_InitMinSize.x, 1f, m_DurationSec,
                    null, m_EaseType,
                    true);
            }
            else if (p_uitype == eUI.QuitPanelUI)
            {
                RectTransform panel = QuitPanelUICom.GetComponent<RectTransform>();
                Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(panel,
                    m_InitMinSize.x, 1f, m_DurationSec,
                    null, m_EaseType,
                    true);
            }
            else
            {
                // Panels without a show tween return false.
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 사라질 트윈 패널 UI들만 호출해준다.
    /// </summary>
    private bool HideTweenAniPanelUIUpdate(eUI p_uitype)
    {
        // An empty slot or an inactive panel reports true, so callers neither deactivate it nor
        // touch a null reference.
        if (allUI[(int)p_uitype] == null) return true;
        if (allUI[(int)p_uitype].activeSelf == false) return true;

        // False tells the caller to deactivate the panel itself.
        if (m_ISTweenAnimationUI == false) return false;

        if (p_uitype == eUI._MissionBegin)
        {
            SetMissionHideAnimation();
            return true;
        }

        if (p_uitype == eUI._MissionSuccess)
        {
            RectTransform panel = _MissionSuccess.GetComponent<RectTransform>();
            Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(panel,
                1f, m_InitMinSize.x,
                m_DurationSec,
                () =>
                {
                    // The panel is deactivated only after it has shrunk, so the shrink can be
                    // seen.
                    panel.gameObject.SetActiveSelf(false);
                },
                m_EaseType,
                true);
        }
        else if (p_uitype == eUI._MissionFail)
        {
            RectTransform panel = _MissionFail.GetComponent<RectTransform>();
            Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(panel,
                1f, m_InitMinSize.x,
                m_DurationSec,
                () =>
                {
                    panel.gameObject.SetActiveSelf(false);
                },
                m_EaseType,
                true);
        }
        else if (p_uitype == eUI._Pause)
        {
            RectTransform panel = _Pause.GetComponent<RectTransform>();
            Singleton_Mono<PanelEventAniManager_Com>.GetI.SetScaleAnimation(panel,
                1f, m_InitMinSize.x,
                m_DurationSec,
                () =>
                {
                    panel.gameObject.SetActiveSelf(false);
                },
                m_EaseType,
                true);
        }
        else
        {
            return false;
        }
        return true;
    }
    #endregion
    public bool ISShootEnable
    {
        get { return m_ISShootEnable; }
    }

    public void SetShootEnable(bool p_flag)
    {
        // Sets the flag read by ISShootEnable; the pause, extra and fail paths set it to false and
        // the play paths set it to true.
        m_ISShootEnable = p_flag;
    }

    /// <summary>
    /// 보관함에서 볼 셋팅 카메라 이동
    /// </summary>
    public void SetBallSelectNStore()
    {
        CamRoomMov.gotoPos(3);
    }
    /// <summary>
    /// 보관함에서 멤버 셋팅 카메라 이동
    /// </summary>
    public void SetMemberSelectNStore()
    {
        CamRoomMov.gotoPos(2);
    }

    /// <summary>
    /// 다시 메인 카메라로 이동 시킨다.
    /// </summary>
    public void BackStore()
    {
        // Returns to room position 1, re-adds the top bar and reapplies the current skins.
        CamRoomMov.gotoPos(1);
        activeUIAdd(eUI._TopBarUI);
        SetCurrentMemberNBallSkinChange();
    }

    public void SetVisbleExtraPanelUI()
    {
        // Shooting is disabled before the extra panel replaces every other panel.
        SetShootEnable(false);
        activeUIOnly(eUI.ExtraPanelUI);
        ExtraPanelUICom.SetVisibleExtraPanelUICom();
    }

    private IEnumerator SetVisbleExtraPanelUICoroutine()
    {
        // Runs the same steps as SetVisbleExtraPanelUI, with a one-frame wait before the panel is
        // filled.
        SetShootEnable(false);
        activeUIOnly(eUI.ExtraPanelUI);
        yield return null;
        ExtraPanelUICom.SetVisibleExtraPanelUICom();
        yield break;
    }

    public void SetExtraResultType(bool p_flag)
    {
        csStatic.instance.ui.SetShootEnable(false);
        // True continues the mission; false resets the attack timer and takes the direct-fail
        // path, which shows the fail panel and applies the fail gold.
        if (p_flag)
        {
            SetExtraContinue();
        }
        else
        {
            _PlayingUI.ResetAttackTimer();
            selectMissionFail(true);
        }

    }

    protected void SetExtraContinue()
    {
        // The mission is set back to Playing before the playing UI returns, and shooting is
        // enabled before the score label, shoot AI and goalkeeper are refreshed.
        csStatic.instance.mis.SetCurrentMissionType(E_MissionStateType.Playing);
        activeUIOnly(eUI._PlayingUI);
        _PlayingUI.SetPrevVisibleAllPalyingPanelComUI();
        _PlayingUI.SetGoalNTimeAttackPlay();
        SetShootEnable(true);

        _PlayingUI.UpdateScoreLabel();
        ShootAI.shareAI.reset();
        SetChangeInitGoalKepper();
    }

    public void BackExtraPanelUI()
    {

    }

    #region GiftPanelUI Message box result
    public void InitOpenGiftPanelUICom()
    {
        // Hands the decision to the gift panel, which checks the daily gift state itself.
        DailyGiftPanelUICom.UpdateCheckDailyGiftUI();
    }


    #endregion

    #region MultiPanel Message box result
    /// <summary>
    /// 배팅 패널 불러오기
    /// </summary>
    public void SetSelectMultiPanel()
    {
        // Without a Google Play connection, this method only starts connecting, sets tryMulti and
        // returns without opening the betting panel.
        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.SetConncetPlay();
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.tryMulti = true;
            return;
        }
        else
        {
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.tryMulti = false;
        }
        Debug.Log("MultiPanelUICom.MultiPay : " + MultiPanelUICom.MultiPay);
        // The stake must not exceed the player's gold. For example, a stake of 100 with 80 gold
        // opens the shortage dialog; 80 with 80 opens the panel.
        if (MultiPanelUICom.MultiPay > Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold)
        {
            string message = LanguageM.GetTextValue("돈 부족");
            ModalTopCanvas.OkCancelMessageBoxShow(message, LanguageM.GetTextValue("Notice"), ResGoldMessageBoxResult, LanguageM.GetTextValue("U_확인"), LanguageM.GetTextValue("U_Cancle"));
            return;
        }
        activeUIOnly(eUI.MultiPanelUI);
        MultiPanelUICom.SetVisibleMultiPanelUICom();
    }

    #endregion

    #region MultiResultPanelUI
    public void ChangeResultMultiPanel()
    {
        // The result panel replaces everything else, and the end whistle plays in both the win and
        // the loss case.
        activeUIOnly(eUI.MultiResultUI);
        int _nowscore = csStatic.instance.mis.GetCurrentScore();
        int _otherscore = Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.OtherScore;
        NewSoundManager.share.ShotSoundSFX(SOUND_NAME.InGame_EndWhistle);
        // A tie counts as a win: 3 against 3 plays the success music, while 2 against 3 plays the
        // crowd-out sound and stops the background music.
        if (_nowscore >= _otherscore)
        {
            SetPlayDirectBGMSound(E_BGMType.InGameResultBGM, SOUND_NAME.InGame_MissionSuccess);
        }
        else
        {
            NewSoundManager.share.OnCrowdOutSound();
            NewSoundManager.share.SetStopCurrentBackGroundSound();
        }
        MultiResultUICom.SetVisibleMultiPlayResultPanel(_nowscore, _otherscore);

    }
    #endregion
    public bool ISMultiGameStart
    {
        get { return m_ISMultiGameStart; }
    }
    /// <summary>
    /// 멀티 플레이를 시작한다.
    /// </summary>
    public void SetMultiPlayGame()
    {
        // The flag must be set before selectMissioinMenu runs, so that it takes the multiplayer
        // branch and goes straight to the countdown.
        m_ISMultiGameStart = true;
        csStatic.instance.SetMultiMissionSetting();
        ChangeToCameraMain();
        SetChangeInitGoalKepper();
        csStatic.instance.OnStartShootAI();
        Singleton_Mono<GoalKeeperDataManager>.GetI.SetVisibleByMode();
        selectMissioinMenu();
    }

    public void SetChnageBuyGoldPanel()
    {
        // In additive mode the free-gold panel is closed and the buy panel layered over the
        // current screen; otherwise the buy panel replaces everything.
        if (m_ISAddtiveUI)
        {
            inactiveUI(eUI.FreeGoldPanelUI);
            activeUIAdd(eUI.BuyGoldPanelUI);
        }
        else
        {
            activeUIOnly(eUI.BuyGoldPanelUI);
        }
        BuyGoldPanelUICom.SetVisibleGoldPanelUICom();
    }
    public void SetChangeFreeGoldPanel()
    {
        // Mirrors SetChnageBuyGoldPanel: closes the buy panel and layers the free-gold panel, or
        // shows it alone when not additive.
        if (m_ISAddtiveUI)
        {
            inactiveUI(eUI.BuyGoldPanelUI);
            activeUIAdd(eUI.FreeGoldPanelUI);
        }
        else
        {
            activeUIOnly(eUI.FreeGoldPanelUI);
        }
        FreeGoldPanelUICom.SetVisibleFreePanelUICom();
    }



    public void SetChangeQuitPanel()
    {
        // The quit panel replaces every other panel before its content is prepared.
        activeUIOnly(eUI.QuitPanelUI);
        QuitPanelUICom.SetVisibleQuitPanelUICom();
    }

    #region 객관식작업코드 다국어 변환
    public string Editor_GetCurrentMissionCommentString(int[] p_currendMission)
    {
        string outstr = string.Empty;
        int[] p_currentmissionarr = p_currendMission;
        // Builds the mission text for any given row through the language manager, so editor code
        // can preview rows other than the current mission.
        outstr = Singleton_Mono<FingerSoccerLanguageManager>.GetI.GetCurrentMissionOutStringString(p_currentmissionarr, true);
        return outstr;
    }
    #endregion

    private void OnApplicationPause(bool pause)
    {
        // On losing focus, nothing happens while an ad, a review or the ball purchase panel is up.
        // Only an active playing UI triggers the pause.
        if (pause)
        {
            if (CheckIsShowAd)
            {
                return;
            }
            else if (csStatic.instance.ui._MissionSuccessCom.MissionAniPanelUICom.IsReview)
            {
                return;
            }
            else if (csStatic.instance.ui._PlayingUI.MemBuyItemPanel.gameObject.activeInHierarchy) // 볼구매패널 있을때 실행 안함
            {
                return;
            }
            else if (true ==  csStatic.instance.ui._PlayingUI.gameObject.activeInHierarchy) // 인게임일때만
            {
                // The success and fail panels are flagged before pausing, so they can tell that
                // the pause happened while they were open.
                if (csStatic.instance.ui._MissionSuccess.activeInHierarchy)
                {
                    csStatic.instance.ui._MissionSuccessCom.isActive = true;
                }
                if (csStatic.instance.ui._MissionFail.gameObject.activeInHierarchy)
                {
                    csStatic.instance.ui._MissionFail.isActive = true;
                }
                // Time is frozen before the back handler is removed and the pause or bonus prompt
                // opens. This also halts the retry delay, which runs on scaled time.
                Time.timeScale = 0;
                csStatic.instance.ui._PlayingUI.UnRegistBackEvent_PlayingPanelComUI();
                csStatic.instance.ui.selectBackFromPlaying();
            }
        }
        else
        {
            // On return, only the ad and review cases clear their flag and set timeScale back to
            // 1; after an in-game pause, time stays frozen here until play resumes elsewhere.
            if (CheckIsShowAd)
            {
                CheckIsShowAd = false;
                Time.timeScale = 1;
                return;
            }
            else if (csStatic.instance.ui._MissionSuccessCom.MissionAniPanelUICom.IsReview)
            {
                csStatic.instance.ui._MissionSuccessCom.MissionAniPanelUICom.IsReview = false;
                Time.timeScale = 1;
                return;
            }
        }
    }
}
