using UnityEngine;
using Xunit;

public class BootTests
{
    /// <summary>
    /// A first run writes the defaults and offers the daily gift; its OK pays and saves; a second run reads the
    /// gold back and offers no gift that day.
    /// </summary>
    [Fact]
    public void FirstRunSavesTheDefaultsAndTheGiftOnceAndALaterRunReadsThemBack()
    {
        string l_folder;
        using (GameRun l_run = new GameRun())
        {
            l_folder = l_run.Folder;
            l_run.Seconds(2);
            Assert.Equal(500, GameRun.Data.PPlayerInfoData.Gold);
            Assert.StartsWith("Player_", GameRun.Data.PPlayerInfoData.PlayerName);
            Assert.Equal(3, PlayerPrefs.GetInt("Sk_FireShoot"));
            Assert.True(GameRun.UI.DailyGiftPanelUICom.gameObject.activeSelf);
            GameRun.UI.DailyGiftPanelUICom._On_OKBTNClickEvent();
            l_run.Seconds(1);
            Assert.False(GameRun.UI.DailyGiftPanelUICom.gameObject.activeSelf);
            Assert.Equal("1500", GameRun.UI._TopBarUI.PlayerGoldLabel.text);
            Assert.True(NewSoundManager.share.MemAudioSource.isPlaying);
            Assert.NotNull(NewSoundManager.share.MemAudioSource.clip);
        }
        using (GameRun l_run = new GameRun(l_folder))
        {
            l_run.Seconds(2);
            Assert.Equal(1500, GameRun.Data.PPlayerInfoData.Gold);
            Assert.False(GameRun.UI.DailyGiftPanelUICom.gameObject.activeSelf);
            Assert.True(GameRun.UI._TopBarUI.gameObject.activeInHierarchy);
        }
    }

    /// <summary>The back key on the menu opens the quit panel; No closes it, Yes ends the run.</summary>
    [Fact]
    public void BackKeyOpensTheQuitPanel()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Menu();
            EngineHost.PressKey(KeyCode.Escape);
            l_run.Seconds(0.2f);
            Assert.True(GameRun.UI.QuitPanelUICom.gameObject.activeSelf);
            GameRun.UI.QuitPanelUICom._On_CancelBTN();
            l_run.Seconds(0.5f);
            Assert.False(GameRun.UI.QuitPanelUICom.gameObject.activeSelf);
            EngineHost.PressKey(KeyCode.Escape);
            l_run.Seconds(0.2f);
            GameRun.UI.QuitPanelUICom._On_QuitGameBTN();
            Assert.True(EngineHost.QuitRequested);
        }
    }
}
