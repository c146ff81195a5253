/*
 * Runs the options screen: sound toggles, language choice, a full data reset, Google Play connect,
 * save and load, a user-ID request, a review link and a help view. Each tap writes to the option
 * data in PlayerDataManager, saves it and passes it on to NewSoundManager or the language manager.
 * The option body, the help view and the language panel share one area, and only one of them is
 * shown at a time. Every sub-view that opens adds its own back-key callback and removes it on
 * close. Labels are filled on Start and again on each language change.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using ICSharpCode.SharpZipLib.Zip;
using GF.UI;
using DG.Tweening;
public class OptionPanelUI_Com : MonoBehaviour
{
   
    public Text VersionLabel;
    public Toggle BGMToggleBtn;
    public Toggle EffectToggleBtn;

    [Header("[구글연결용]")]
    public Button GoogleConnectBTN;
    public Button GoogleDisConnectBTN;
    public Button GoogleSaveBTN;
    public Button GoogleLoadBTN;
    public Text LastSaveLabel;
    public Text SolteRoUserID;

    [Header("[도움말]")]
    public RectTransform OptionPanelUICom;
    public HelperInfoPanelUI_Com HelperInfoPanelUICom;

    [Header("[언어선택창]")]
    public LangPanelUI_Com LangPanelUICom;

    [Header("[DefaultLabel]")]
    public Text DF_ResetGameBTNLabel;
    public Text DF_CSBTNLabel;
    public Text DF_ReviewBTNLabel;
    public Text DF_GoogleLoginBTNLabel;
    public Text DF_GoogleDisconnectBTNLabel;

    /// <summary>
    /// Set once Start has subscribed to OnChangeLanguage. OnDestroy unsubscribes only when this is
    /// true, so it never removes a handler that was not added.
    /// </summary>
    private bool m_ISLabelInitSetting = false;

    protected bool m_ISMusic = true;
    protected bool m_ISSoundEffect = true;

    /// <summary>
    /// Passed as the argument to the localized customer-service message in _On_GameBoostClick.
    /// </summary>
    public string CSMailStr = "help@support.example";

    //게임리셋
    public void _On_ResetGameDataEvent()
    {
        string text = LanguageM.GetTextValue("Reset All Data Clear");
        string title = LanguageM.GetTextValue("Warring");
        // Nothing is reset here. The work waits for the OK answer, which arrives in
        // SetResetResultDialog.
        ModalTopCanvas.OkCancelBGMessageBoxShow(text, title,  SetResetResultDialog,
            "OK", "Cancel");
    }
    protected void SetResetResultDialog(DialogResult p_result)
    {
        if (p_result == DialogResult.OK)
        {
            // The order matters. Prefs and player data are wiped first and then reloaded, so that
            // the max page, scroll list, top bar and option toggles are rebuilt from fresh
            // defaults rather than stale values. The final PlayerPrefs.Save flushes the emptied
            // store.
            PlayerPrefs.DeleteAll();
            Singleton_Mono<PlayerDataManager>.GetI.ResetAllPlayerDatas();

            // After the reset, the data is loaded again before any UI refresh reads it.
            Singleton_Mono<PlayerDataManager>.GetI.LoadAllPlayerData(false);
            Singleton_Mono<PlayerDataManager>.GetI.SettingLastMaxPage();

            csStatic.instance.ui._ScrollPage.InitSettingScroll();
            csStatic.instance.ui._ScrollPage.UpdateScrollRowItem();

            csStatic.instance.ui._TopBarUI.UpdateTopBarPanelUICom();
            // This refresh only has an effect if the option panel is active, because
            // UpdateOptionSettingDatas returns early otherwise.
            csStatic.instance.ui._Option.UpdateOptionSettingDatas();
            PlayerPrefs.Save();
        }
    }


    //언어변경
    public void _On_ChangeContryType(int p_index)
    {
        // Only logs the index. The real language change happens in SetChangeContryType.
        Debug.LogFormat(" _On_ChangeContryType : {0}", p_index);
    }
    public void SetChangeContryType(int p_index)
    {
        Debug.LogFormat(" SetChangeContryType : {0}", p_index);
        // The index is cast straight to E_ContryType, so it must match that enum's order. The
        // option data is saved before the language manager switches.
        Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.LangueType = (E_ContryType)p_index;
        Singleton_Mono<PlayerDataManager>.GetI.SaveOptionDatas();
        Singleton_Mono<FingerSoccerLanguageManager>.GetI.SetChangeLanguage(Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.LangueType);
    }

    //사운드
    public void _On_MusicOnToggle(bool p_flag)
    {
        // Turns music on whatever p_flag holds. The new value is copied to the sound manager and
        // then saved.
        Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISBGM = true;
        NewSoundManager.share.IsBGMusicOn = Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISBGM;
        Singleton_Mono<PlayerDataManager>.GetI.SaveOptionDatas();

        // Main-menu music is not started while the pause panel is active in the hierarchy.
        if (csStatic.instance.ui._Pause.gameObject.activeInHierarchy == false)
        {
            csStatic.instance.ui.SetPlayBGMSound(E_BGMType.MainMenuBGM);
        }
    }
    public void _On_MusicOffToggle(bool p_flag)
    {
        // Turns music off whatever p_flag holds. Unlike the on-handler, it starts no music.
        Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISBGM = false;
        NewSoundManager.share.IsBGMusicOn = Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISBGM;
        Singleton_Mono<PlayerDataManager>.GetI.SaveOptionDatas();
    }
    public void _On_EffectSoundOnToggle(bool p_flag)
    {
        // Both effect handlers ignore p_flag and set a fixed value, then save.
        Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISEffectSound = true;
        NewSoundManager.share.IsSFXOn = Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISEffectSound;
        Singleton_Mono<PlayerDataManager>.GetI.SaveOptionDatas();
    }
    public void _On_EffectSoundOffToggle(bool p_flag)
    {
        Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISEffectSound = false;
        NewSoundManager.share.IsSFXOn = Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISEffectSound;
        Singleton_Mono<PlayerDataManager>.GetI.SaveOptionDatas();
    }

    //UI세팅.
    protected void OnDisable()
    {
    }

    /// <summary>
    /// The order matters. The back callback is added first, and the object is activated before
    /// UpdateOptionSettingDatas runs, because that method returns at once while the object is
    /// inactive. The help view is hidden, which also brings back the option body.
    /// </summary>
    public void SetVisibleOptionSettingDatas()
    {
        RegistBackEvent_Option();
        gameObject.SetActiveSelf(true);
        SetShowHelperInfoPanel(false);
        UpdateOptionSettingDatas();
    }

    /// <summary>
    /// Opens the help view through the same path as the help button. This path registers only the
    /// help back callback, not the option one.
    /// </summary>
    public void SetDirectVisibleHelper()
    {
        Debug.Log("헬프유아이");
        _On_ShowHelpInfoPanelView();
    }
    
    public void UpdateOptionSettingDatas()
    {
        // Skips the refresh while the panel is hidden. Callers such as the reset dialog can
        // therefore call this at any time.
        if (gameObject.activeSelf == false)
            return;

        VersionLabel.text = string.Format("Ver {0}", "1.0.21");
        // The toggles are inverted: a checked toggle means the sound is off. For example, ISBGM
        // false gives isOn true. _On_ChangeBGMTlg and _On_ChangeEffectTlg undo this inversion.
        BGMToggleBtn.isOn = Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISBGM == false;
        EffectToggleBtn.isOn = Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISEffectSound == false;


        string solteroID = Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.SolteRoID;
        // A missing or empty ID leaves just the bare label prefix.
        if(string.IsNullOrEmpty(solteroID) == true)
        {
            SolteRoUserID.text = "GameID :";
        }
        else
        {
            SolteRoUserID.text = SmartLocalization.SmartString.Format("GameID : {0}", solteroID);
        }

        UpdateGooglePlay();
        UpdateLastSaveLabel();
    }

    protected void UpdateGoogleBTNDatas()
    {   
    }

    public void UpdateLastSaveLabel()
    {
        long pcLastPlayTime = Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastSaveTime;
        // A value of -1 or lower hides the label. Any other value is read as a tick count and
        // shown as a yyyy-MM-dd date inside the localized string.
        if (pcLastPlayTime <= -1L)
        {
            LastSaveLabel.gameObject.SetActive(false);
        }
        else
        {
            LastSaveLabel.gameObject.SetActiveSelf(true);
            System.DateTime currnetDate = TimerDataExtend.GetDateTimeTick(pcLastPlayTime);

            LastSaveLabel.text = SmartLocalization.SmartString.Format("U_마지막저장시간", currnetDate.ToString("yyyy-MM-dd"));
        }
    }

    public void UpdateGooglePlay()
    {
        // Only the connect and disconnect buttons swap with the connection state. Save and load
        // stay visible in both states, because their handlers deal with a missing connection
        // themselves.
        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            GoogleConnectBTN.gameObject.SetActiveSelf(false);
            GoogleDisConnectBTN.gameObject.SetActiveSelf(true);
            GoogleSaveBTN.gameObject.SetActiveSelf(true);
            GoogleLoadBTN.gameObject.SetActiveSelf(true);
                        
        }
        else
        {
            GoogleConnectBTN.gameObject.SetActiveSelf(true);
            GoogleDisConnectBTN.gameObject.SetActiveSelf(false);
            GoogleSaveBTN.gameObject.SetActiveSelf(true);
            GoogleLoadBTN.gameObject.SetActiveSelf(true);
        }
    }
    public void _On_ConnectBTNClick()
    {
        Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.SetConncetPlay();
    }
    public void _On_DisConnectBTNClick()
    {
        Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.SetDisConnectPlay();
    }
    public void _On_SaveBTNClick()
    {
        // When not connected, this starts a connection, sets trySave and returns without saving
        // anything on this path.
        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.SetConncetPlay();
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.trySave = true;
            return;
        }

        // When connected, both pending markers are cleared and the last save time is stamped
        // before the data is gathered, so the save carries the current time.
        Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.trySave = false;
        Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.tryLoad = false;
        Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.SetCurrentLastTime();


        // The JSON built here is only written to the log. The save itself is done by
        // Google_LocalPlayManager.
        SimpleJSON.JSONNode playdataJS = Singleton_Mono<PlayerDataManager>.GetI.GetJsonPlayerAllGoogleData();
        Debug.LogFormat(" playdata : \n{0}", playdataJS.ToString());

        Singleton_Mono<Google_LocalPlayManager>.GetI.SaveGooglePlayerData();
    }

    public void _On_LoadBTNClick()
    {

        // Mirrors the save button. When offline, this starts a connection, sets tryLoad and
        // returns.
        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.SetConncetPlay();
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.tryLoad = true;
            return;
        }

        Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.trySave = false;
        Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.tryLoad = false;
        // Loading overwrites local data, so it goes through an OK/Cancel box. ResultLoadBox
        // performs the load only on OK.
        string msg = LanguageM.GetTextValue("기존데이터에 덮어씌우게 됩니다. 그래도 로드하겠습니까?");
        string title = LanguageM.GetTextValue("Notice");
        ModalTopCanvas.OkCancelBGMessageBoxShow(msg, title, ResultLoadBox);
    }


    /// <summary>
    /// OK starts a Google Play connection. Any other answer clears both trySave and tryLoad.
    /// </summary>
    private void ResMessageBoxResult(DialogResult p_result)
    {
        Debug.LogFormat("ResMessageBoxResult : {0}", p_result);
        if (p_result == DialogResult.OK)
        {
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.SetConncetPlay();
        }
        else
        {
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.trySave = false;
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.tryLoad = false;
            return;
        }
    }

    protected void ResultLoadBox(DialogResult p_result)
    {
        if (p_result == DialogResult.OK)
        {
            // Any answer other than OK does nothing.
            Singleton_Mono<Google_LocalPlayManager>.GetI.DirectLoadPlayerData();
        }

    }

    public void _On_ChangeBGMTlg(bool p_flag)
    {
        // Inverts the toggle value to get the wanted ISBGM. For example, checked (true) becomes
        // false, meaning music off. If the stored value already matches, the method returns
        // without saving or touching the sound manager.
        p_flag = !p_flag;
        if (Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISBGM == p_flag)
            return;

        Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISBGM = p_flag;

        NewSoundManager.share.IsBGMusicOn = Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISBGM;

        Singleton_Mono<PlayerDataManager>.GetI.SaveOptionDatas();


        // Music is restarted only when turning it on and only while the pause panel is not active.
        if (p_flag == true && csStatic.instance.ui._Pause.gameObject.activeInHierarchy == false)
        {
            csStatic.instance.ui.SetPlayBGMSound(E_BGMType.MainMenuBGM);
        }

        
    }
    public void _On_ChangeEffectTlg(bool p_flag)
    {
        // Uses the same inversion and early return as the music toggle.
        p_flag = !p_flag;
        if (Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISEffectSound == p_flag)
            return;

        Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISEffectSound = p_flag;

        NewSoundManager.share.IsSFXOn = Singleton_Mono<PlayerDataManager>.GetI.PPlayerOptionData.ISEffectSound;

        Singleton_Mono<PlayerDataManager>.GetI.SaveOptionDatas(p_flag);
    }

    //CS MAIL
    public void _On_GameBoostClick()
    {
        // With no user ID stored, an ID is requested. Otherwise an OK box is shown, and confirming
        // it calls SendResultItemUserID through ResCSMessageBoxResult.
        if (Singleton_Mono<PlayerDataManager>.GetI.ISSolteRoUserID() == false)
        {
            Singleton_Mono<SolteRoManager>.GetI.SendCreateUserID();
        }
        else
        {
            string msg = SmartLocalization.SmartString.Format("아이디가정상적으로 등록되었습니다_01", CSMailStr);
            string title = " ";
            ModalTopCanvas.OKBGMessageBoxShow(msg, title, ResCSMessageBoxResult,
                SmartLocalization.LanguageM.GetTextValue("U_확인"));
        }
    }

    private void ResCSMessageBoxResult(DialogResult p_result)
    {
        Debug.LogFormat("ResMessageBoxResult : {0}", p_result);
        if (p_result == DialogResult.OK)
        {
            Singleton_Mono<SolteRoManager>.GetI.SendResultItemUserID();
        }
    }

    public void _On_ReviewClick()
    {
        string url;
        url = "market://details?id=com.example.app";

        // Hands the store URI to the OS through Application.OpenURL.
        Application.OpenURL(url);
    }
    //도움말버튼.
    public void _On_ShowHelpInfoPanelView()
    {
        Debug.Log("헬프유아이");
        RegistBackEvent_HelperUI();
        SetShowHelperInfoPanel(true);
    }
    public void _On_BackHelperInfoViewClick()
    {
        // Leaving help closes the whole options panel, not just the help view, and it also removes
        // the option back callback.
        Debug.Log("헬프유아이Back");
        UnRegistBackEvent_HelperUI();
        SetShowHelperInfoPanel(false);
        _On_CloseOptionPanelUICom();
    }

    /// <summary>
    /// The option body and the help view are shown in opposite states, and the language panel is
    /// always hidden. For example, true shows help only, and false shows the option body only.
    /// </summary>
    protected void SetShowHelperInfoPanel(bool p_flag)
    {
        OptionPanelUICom.gameObject.SetActiveSelf(!p_flag);
        LangPanelUICom.gameObject.SetActiveSelf(false);
        HelperInfoPanelUICom.gameObject.SetActiveSelf(p_flag);
    }


    public void _On_ShowLangPanel()
    {
        RegistBackEvent_LangUI();
        SetShowLangSelectPanel(true);
    }
    public void _On_HideLangPanel()
    {
        UnRegistBackEvent_LangUI();
        SetShowLangSelectPanel(false);
    }

    public void _On_SelectLangType(int p_langindex)
    {
    }
    public void SetSelectLangType(int p_langindex)
    {
    }

    /// <summary>
    /// Same exclusive switch as for help. When the language panel opens, it is also asked to
    /// refresh its contents.
    /// </summary>
    protected void SetShowLangSelectPanel(bool p_flag)
    {
        OptionPanelUICom.gameObject.SetActiveSelf(!p_flag);
        HelperInfoPanelUICom.gameObject.SetActiveSelf(false);
        LangPanelUICom.gameObject.SetActiveSelf(p_flag);
        if (p_flag)
            LangPanelUICom.SetVisibleLangPanelUICom();
    }


    // Use this for initialization
    void Start()
    {
        if (m_ISLabelInitSetting == false)
        {
            var manager = LanguageManager.Instance;
            // Subscribes to language changes before the first label fill, so that later switches
            // relabel the panel.
            manager.OnChangeLanguage += OnChangeLanguage;
            InitAllSettingLabels();

            m_ISLabelInitSetting = true;
        }
    }

    void OnDestroy()
    {
        // HasInstance is checked before Instance is touched during teardown.
        if (m_ISLabelInitSetting && LanguageManager.HasInstance)
        {
            LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
        }
    }

    /// <summary>
    /// Removing the option back callback also clears the Google Play trySave and tryLoad markers.
    /// </summary>
    public void _On_CloseOptionPanelUICom()
    {
        UnRegistBackEvent_Option();
        gameObject.SetActiveSelf(false);
    }

    ///////////////Back_Evnet
    protected void _On_CallBackEvent_Option(int p_index)
    {
        _On_CloseOptionPanelUICom();
    }


    public void RegistBackEvent_Option()
    {
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN(_On_CallBackEvent_Option);
    }

    public void UnRegistBackEvent_Option()
    {
        // Closing the panel clears the pending save and load markers that the save and load
        // buttons set while offline.
        Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.trySave = false;
        Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.tryLoad = false;
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN(_On_CallBackEvent_Option);
    }

    //도움말  사용.
    ///////////////Back_Evnet
    protected void _On_CallBackEvent_HelperUI(int p_index)
    {
        // Pressing the back key in help acts the same as the help Back button, which also closes
        // the options panel.
        _On_BackHelperInfoViewClick();
    }


    public void RegistBackEvent_HelperUI()
    {
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN(_On_CallBackEvent_HelperUI);
    }

    public void UnRegistBackEvent_HelperUI()
    {
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN(_On_CallBackEvent_HelperUI);
    }

    //언어 선택.
    ///////////////Back_Evnet
    protected void _On_CallBackEvent_LangUI(int p_index)
    {
        _On_HideLangPanel();        
    }


    public void RegistBackEvent_LangUI()
    {
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN(_On_CallBackEvent_LangUI);
    }

    public void UnRegistBackEvent_LangUI()
    {
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN(_On_CallBackEvent_LangUI);
    }










    ////////////////언어 포로 그램 관련.


    public void InitAllSettingLabels()
    {
        // Fills each button label from its localization key. This runs on Start and again on every
        // language change.
        LanguageM.SetTextLabel("U_ResetGame", DF_ResetGameBTNLabel);
        LanguageM.SetTextLabel("U_CustomServie", DF_CSBTNLabel);
        LanguageM.SetTextLabel("U_Review", DF_ReviewBTNLabel);

        LanguageM.SetTextLabel("U_GoogleLogin", DF_GoogleLoginBTNLabel);
        LanguageM.SetTextLabel("U_GoogleDisConnect", DF_GoogleDisconnectBTNLabel);


    }

    private void OnChangeLanguage(LanguageManager languageManager)
    {
        InitAllSettingLabels();
        // The last-save label comes from a localized format, so it is rebuilt too.
        UpdateLastSaveLabel();
    }


}
