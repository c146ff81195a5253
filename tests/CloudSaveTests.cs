using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Cloud save and load from the options panel; the leaderboard and the achievements from the bottom bar.</summary>
public class CloudSaveTests
{
    /// <summary>
    /// A cleared stage, a bought ball and two won matches are saved to the cloud, wiped by the data reset and
    /// loaded back; the service keeps the furthest stage and the match totals, and a later run's bottom bar lists them.
    /// </summary>
    [Fact]
    public void ProgressSavedToTheCloudComesBackAfterADataReset()
    {
        string l_folder;
        using (GameRun l_run = new GameRun())
        {
            l_folder = l_run.Folder;
            l_run.Menu();
            ClearStage(9);
            GameRun.Data.AddBallData(E_BallItemType.Tango);
            GameRun.Data.SetSelectBall(E_BallItemType.Tango);
            GameRun.UI.MultiResultUICom.MultiResultAniPanelUICom.SetMultiResultAniPanelUICom(3, 1);
            GameRun.UI.MultiResultUICom.MultiResultAniPanelUICom.SetMultiResultAniPanelUICom(2, 0);
            int l_gold = GameRun.Data.PPlayerInfoData.Gold;
            int l_stars = GameRun.Data.GetStageStarCount(9);
            string l_page = PlayerPrefs.GetString("stage_1");
            Assert.True(l_stars > 0);
            Assert.StartsWith("0<i>1<i>", l_page);
            GooglePlayManager l_play = SA_Singleton<GooglePlayManager>.Instance;
            Assert.Equal(10, l_play.AchievementSteps["achievement_stage"]);
            Assert.Equal(10, l_play.LeaderboardScores["leaderboard_stage"]);
            Assert.Equal(2, l_play.AchievementSteps["achievement_multi_play_time"]);
            Assert.Equal(2, l_play.AchievementSteps["achievement_multi_win"]);
            Assert.Equal(5, l_play.AchievementSteps["achievement_multi_score"]);

            SaveAndReset(l_run);
            Assert.Equal(500, GameRun.Data.PPlayerInfoData.Gold);
            Assert.False(GameRun.Data.PPlayerBallNMemberData.HasBallType(E_BallItemType.Tango));
            Assert.Equal(0, GameRun.Data.GetStageStarCount(9));
            Assert.False(PlayerPrefs.HasKey("stage_1"));

            Load(l_run);
            Assert.Equal(l_gold, GameRun.Data.PPlayerInfoData.Gold);
            Assert.Equal(l_gold.ToString(), GameRun.UI._TopBarUI.PlayerGoldLabel.text);
            Assert.True(GameRun.Data.PPlayerBallNMemberData.ISSelectBallType(E_BallItemType.Tango));
            Assert.Equal(l_stars, GameRun.Data.GetStageStarCount(9));
            Assert.Equal(l_page, PlayerPrefs.GetString("stage_1"));
            Assert.Equal(10, GameRun.Data.PPlayerExtendData.LastMaxStageIndex);
            Assert.Equal(1, csStatic.instance.curPgIdx);
        }
        using (GameRun l_run = new GameRun(l_folder))
        {
            l_run.Menu();
            GameRun.UI.BottomPanelUICom._On_RankBTN();
            GameRun.UI.BottomPanelUICom._On_AchievementsUIClick();
            Assert.Contains("GooglePlay leaderboards UI: leaderboard_stage 10", EngineHost.LogLines);
            Assert.Contains("GooglePlay achievements UI: achievement_multi_win 2", EngineHost.LogLines);
        }
    }

    /// <summary>
    /// The last stage page is saved and loaded when it is only partly filled: the table's 42 missions fill four pages
    /// of 9 and six stages of a fifth.
    /// </summary>
    [Fact]
    public void APartlyFilledLastStagePageComesBackToo()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Menu();
            Assert.Equal(5, csStatic.instance.maxPg);
            ClearStage(40);
            string l_page = PlayerPrefs.GetString("stage_4");
            SaveAndReset(l_run);
            Assert.False(PlayerPrefs.HasKey("stage_4"));
            Load(l_run);
            Assert.Equal(l_page, PlayerPrefs.GetString("stage_4"));
        }
    }

    /// <summary>The stage picked as its button does, then its success panel, which pays and records the clear.</summary>
    static void ClearStage(int p_index)
    {
        csStatic.instance.SetCurrentMissionSetting(p_index);
        GameRun.UI._MissionSuccessCom.SetVisiblePanelCom();
    }

    /// <summary>Options from the bottom bar: save to the cloud, then reset all data.</summary>
    static void SaveAndReset(GameRun p_run)
    {
        GameRun.UI.BottomPanelUICom._On_OptionBTN();
        GameRun.UI._Option._On_SaveBTNClick();
        p_run.Seconds(1);
        Assert.Equal("Saved to the cloud.", PressOK(p_run));
        Assert.True(GameRun.UI._Option.LastSaveLabel.gameObject.activeSelf);
        GameRun.UI._Option._On_ResetGameDataEvent();
        p_run.Seconds(1);
        PressOK(p_run);
    }

    static void Load(GameRun p_run)
    {
        GameRun.UI._Option._On_LoadBTNClick();
        p_run.Seconds(1);
        PressOK(p_run);
        Assert.Equal("Loaded.", OpenBox().Message.text);
    }

    static MessageBox OpenBox()
    {
        return Object.FindObjectsOfType<MessageBox>().Last(p_box => p_box.gameObject.activeInHierarchy);
    }

    /// <summary>OK on the open message box; returns its message.</summary>
    static string PressOK(GameRun p_run)
    {
        MessageBox l_box = OpenBox();
        l_box.OKButtonType.onClick.Invoke();
        p_run.Seconds(1);
        return l_box.Message.text;
    }
}
