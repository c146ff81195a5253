using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Xunit;

public class OptionsTests
{
    /// <summary>
    /// Music and effects ticked off in the options are muted and saved; a restart reads them back; in a stage the
    /// pause's music toggle turns the music on again, which waits for the resume to play.
    /// </summary>
    [Fact]
    public void SoundTogglesAreSavedAcrossARestartAndFollowedFromThePause()
    {
        string l_folder;
        using (GameRun l_run = new GameRun().Menu())
        {
            l_folder = l_run.Folder;
            GameRun.UI.BottomPanelUICom._On_OptionBTN();
            GameRun.UI._Option.BGMToggleBtn.isOn = true;
            GameRun.UI._Option.EffectToggleBtn.isOn = true;
            Assert.True(NewSoundManager.share.MemAudioSource.mute);
            Assert.False(NewSoundManager.share.IsSFXOn);
        }
        using (GameRun l_run = new GameRun(l_folder).Menu())
        {
            Assert.EndsWith("\"Music\":false,\"EffectSound\":false}", PlayerPrefs.GetString("OptionD"));
            Assert.False(NewSoundManager.share.IsBGMusicOn);
            GameRun.UI.BottomPanelUICom._On_OptionBTN();
            Assert.True(GameRun.UI._Option.BGMToggleBtn.isOn);
            GameRun.UI._Option._On_CloseOptionPanelUICom();
            StartStage(l_run, 0);
            EngineHost.PressKey(KeyCode.Escape);
            l_run.Seconds(0.5f);
            Assert.True(GameRun.UI._Pause.gameObject.activeSelf);
            Assert.True(GameRun.UI._Pause.BGMSoundTlg.isOn);
            GameRun.UI._Pause.BGMSoundTlg.isOn = false;
            Assert.True(GameRun.Data.PPlayerOptionData.ISBGM);
            Assert.False(NewSoundManager.share.MemAudioSource.isPlaying);
            GameRun.UI._Pause._On_SelectResume();
            l_run.Seconds(0.5f);
            Assert.True(NewSoundManager.share.MemAudioSource.isPlaying);
            Assert.False(NewSoundManager.share.MemAudioSource.mute);
            Assert.Contains("\"Music\":true", PlayerPrefs.GetString("OptionD"));
        }
    }

    /// <summary>
    /// Korean from the language list relabels the options, the list and the help, and a stage's mission text follows;
    /// English from the list brings the English labels back.
    /// </summary>
    [Fact]
    public void TheLanguageListRelabelsThePanelsAndTheMissionText()
    {
        using (GameRun l_run = new GameRun().Menu())
        {
            OptionPanelUI_Com l_option = GameRun.UI._Option;
            GameRun.UI.BottomPanelUICom._On_OptionBTN();
            Language(l_run, E_ContryType.Korea);
            Assert.Equal("언어", l_option.LangPanelUICom.DF_LangTitleLabel.text);
            Assert.Equal("게임 초기화", l_option.DF_ResetGameBTNLabel.text);
            Assert.Contains("\"Langue\":\"Korea\"", PlayerPrefs.GetString("OptionD"));
            l_option._On_HideLangPanel();
            l_option._On_ShowHelpInfoPanelView();
            l_run.Seconds(0.2f);
            Assert.False(l_option.OptionPanelUICom.gameObject.activeSelf);
            Assert.Equal("게임 방법", l_option.HelperInfoPanelUICom.DF_HelperTitleLabel.text);
            l_option._On_BackHelperInfoViewClick();
            Assert.False(l_option.gameObject.activeSelf);
            StartStage(l_run, 0);
            Assert.Equal("5개의 공으로 3골을 넣으세요.", GameRun.UI._MissionBegin.MissionDescriptLabel.text);
            EngineHost.PressKey(KeyCode.Escape);
            l_run.Seconds(0.5f);
            GameRun.UI._Pause._On_BackMainClick();
            l_run.Seconds(2);
            Assert.True(GameRun.UI.BottomPanelUICom.gameObject.activeInHierarchy);
            GameRun.UI.BottomPanelUICom._On_OptionBTN();
            Language(l_run, E_ContryType.English);
            Assert.Equal("Reset Game", l_option.DF_ResetGameBTNLabel.text);
            Assert.Equal("How to Play", l_option.HelperInfoPanelUICom.DF_HelperTitleLabel.text);
            Assert.Equal("Score 3 goals with 5 balls.", GameRun.UI.GetCurrentMissionCommentString());
        }
    }

    /// <summary>
    /// A language the list offers without a table (Italian, after Korean) shows English, and the language manager
    /// keeps Italian's code (it kept the last language's).
    /// </summary>
    [Fact]
    public void ALanguageWithoutATableShowsEnglishUnderItsOwnCode()
    {
        using (GameRun l_run = new GameRun().Menu())
        {
            GameRun.UI.BottomPanelUICom._On_OptionBTN();
            Language(l_run, E_ContryType.Korea);
            Language(l_run, E_ContryType.Italian);
            Assert.Equal("Reset Game", GameRun.UI._Option.DF_ResetGameBTNLabel.text);
            Assert.Equal("it-IT", FingerSoccerLanguageManager.GetI.CurrentLocalizeCode);
        }
    }

    /// <summary>
    /// The support button asks the server for an ID and shows it. The game sends the saved ID as its code (it has
    /// no code field), so a gift code written there is paid through the gift panel; an unknown one gets the game's
    /// error box.
    /// </summary>
    [Fact]
    public void TheServerGivesASupportIdAndAnswersGiftCodes()
    {
        using (GameRun l_run = new GameRun().Menu())
        {
            OptionPanelUI_Com l_option = GameRun.UI._Option;
            GameRun.UI.BottomPanelUICom._On_OptionBTN();
            l_option._On_GameBoostClick();
            Answer(l_run, "Your ID is registered. Contact: help@company.example").OKButtonType.onClick.Invoke();
            string l_id = GameRun.Data.PPlayerInfoData.SolteRoID;
            Assert.StartsWith("CS", l_id);
            Assert.Equal("GameID : " + l_id, l_option.SolteRoUserID.text);
            Assert.Contains(l_id, PlayerPrefs.GetString("PlayerInfoData"));
            GameRun.Data.PPlayerInfoData.SolteRoID = "GIFT-GOLD-3000";
            l_option._On_GameBoostClick();
            Box("Your ID is registered. Contact: help@support.example").OKButtonType.onClick.Invoke();
            Until(l_run, () => GameRun.UI.DailyGiftPanelUICom.gameObject.activeSelf);
            Assert.Equal("+3000", GameRun.UI.DailyGiftPanelUICom.GiftDescriptLabel.text);
            GameRun.UI.DailyGiftPanelUICom._On_OKBTNClickEvent();
            Assert.Equal(4500, GameRun.Data.PPlayerInfoData.Gold);
            GameRun.Data.PPlayerInfoData.SolteRoID = "GIFT-GOLD-9999";
            l_option._On_GameBoostClick();
            Box("Your ID is registered. Contact: help@support.example").OKButtonType.onClick.Invoke();
            Answer(l_run, "No reply to your inquiry yet.");
            Assert.Equal(4500, GameRun.Data.PPlayerInfoData.Gold);
        }
    }

    /// <summary>
    /// Reset asks first: Cancel keeps the data, OK empties PlayerPrefs and writes the defaults again, which a restart
    /// reads (first-run gold, and the daily gift offered again).
    /// </summary>
    [Fact]
    public void ResetAfterItsBoxWritesTheDefaults()
    {
        string l_folder;
        using (GameRun l_run = new GameRun().Menu())
        {
            l_folder = l_run.Folder;
            string l_name = GameRun.Data.PPlayerInfoData.PlayerName;
            GameRun.UI.BottomPanelUICom._On_OptionBTN();
            GameRun.UI._Option._On_ResetGameDataEvent();
            Box("Reset all data?").CancelButtonType.onClick.Invoke();
            Assert.Equal(1500, GameRun.Data.PPlayerInfoData.Gold);
            GameRun.UI._Option._On_ResetGameDataEvent();
            Box("Reset all data?").OKButtonType.onClick.Invoke();
            Assert.Equal(500, GameRun.Data.PPlayerInfoData.Gold);
            Assert.NotEqual(l_name, GameRun.Data.PPlayerInfoData.PlayerName);
            Assert.Equal("500", GameRun.UI._TopBarUI.PlayerGoldLabel.text);
            Assert.Contains("\"Gold\":500", PlayerPrefs.GetString("PlayerInfoData"));
        }
        using (GameRun l_run = new GameRun(l_folder))
        {
            l_run.Seconds(2);
            Assert.Equal(500, GameRun.Data.PPlayerInfoData.Gold);
            Assert.True(GameRun.UI.DailyGiftPanelUICom.gameObject.activeSelf);
        }
    }

    /// <summary>What a stage button does (csLevel1Panel.clickButton, without its fee), up to the mission's begin panel.</summary>
    static void StartStage(GameRun p_run, int p_stage)
    {
        csStatic.instance.SetCurrentMissionSetting(p_stage);
        GameRun.UI.selectSingleRoomInMission();
        p_run.Seconds(1);
        GameRun.UI._MissionBegin._On_PlayClick();
        p_run.Seconds(5);
    }

    /// <summary>The options' language list opened, the language's element pressed.</summary>
    static void Language(GameRun p_run, E_ContryType p_language)
    {
        GameRun.UI._Option._On_ShowLangPanel();
        p_run.Seconds(0.2f);
        Element(p_language)._On_SelectLang();
    }

    static LangCheckElementUI_Com Element(E_ContryType p_language)
    {
        return GameRun.UI._Option.LangPanelUICom.GridGroupCom.transform.GetChild((int)p_language).GetComponent<LangCheckElementUI_Com>();
    }

    /// <summary>The newest message box showing p_message.</summary>
    static MessageBox Box(string p_message)
    {
        MessageBox l_box = Array.FindLast(UnityEngine.Object.FindObjectsOfType<MessageBox>(), p_b => p_b.Message.text == p_message);
        Assert.NotNull(l_box);
        return l_box;
    }

    /// <summary>The box the game shows with the server's answer.</summary>
    static MessageBox Answer(GameRun p_run, string p_message)
    {
        Until(p_run, () => Array.Exists(UnityEngine.Object.FindObjectsOfType<MessageBox>(), p_b => p_b.Message.text == p_message));
        return Box(p_message);
    }

    /// <summary>Frames until the server's answer has come (a few seconds of real time at most).</summary>
    static void Until(GameRun p_run, Func<bool> p_done)
    {
        Stopwatch l_watch = Stopwatch.StartNew();
        while (!p_done() && l_watch.ElapsedMilliseconds < 5000)
        {
            Thread.Sleep(5);
            p_run.Seconds(0.02f);
        }
    }
}
