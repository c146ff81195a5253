using UnityEngine;
using Xunit;

/// <summary>A match from the menu's multiplayer button: the lobby, the search, the bot, the match on a clock, the result.</summary>
public class MultiplayerTests
{
    static FingerSoccerRTMGooglePlayManager RTM
    {
        get { return Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM; }
    }

    /// <summary>
    /// Signed out in the options, the player asks for a match: the sign-in comes first and the lobby opens by
    /// itself; the search finds no one, so after its 12 s the bot joins with its name and flag and the match
    /// starts. Corner shots score for the player on the multiplayer HUD while the bot scores on its own; when
    /// the 30 s are up the result shows the win, pays 200 gold, saves the record and hands the counts to the
    /// achievements. Home leaves; a later run keeps the record and the gold.
    /// </summary>
    [Fact]
    public void AMatchAgainstTheBotIsPlayedToItsResultAndSaved()
    {
        string l_folder;
        int l_gold;
        int l_score;
        using (GameRun l_run = new GameRun())
        {
            l_folder = l_run.Folder;
            l_run.Menu();
            GameRun.UI.BottomPanelUICom._On_OptionBTN();
            GameRun.UI._Option._On_DisConnectBTNClick();
            GameRun.UI._Option._On_CloseOptionPanelUICom();
            l_gold = GameRun.Data.PPlayerInfoData.Gold;
            GameRun.UI.BottomPanelUICom._On_MultiBTN();
            MultiPanelUI_Com l_lobby = GameRun.UI.MultiPanelUICom;
            Assert.False(l_lobby.gameObject.activeSelf);
            l_run.Seconds(1);
            Assert.True(l_lobby.gameObject.activeSelf);
            Assert.Equal("Name: LocalPlayer", l_lobby.PlayerInfoPanelUICom.PlayerNameLabel.text);
            Assert.Equal("us", l_lobby.PlayerInfoPanelUICom.FlagThumImg.sprite.name);
            l_run.Seconds(10);
            Assert.Equal("Searching", l_lobby.OtherInfoPanelUICom.PlayerNameLabel.text);
            l_run.Until(() => l_lobby.OtherInfoPanelUICom.PlayerNameLabel.text != "Searching", 2);
            string l_bot = RTM.OtherPlayerName;
            Assert.StartsWith("Player", l_bot);
            Assert.Equal("Name: " + l_bot, l_lobby.OtherInfoPanelUICom.PlayerNameLabel.text);
            Assert.Equal("us", l_lobby.OtherInfoPanelUICom.FlagThumImg.sprite.name);

            PlayingPanel_Com l_hud = GameRun.UI._PlayingUI;
            l_run.Until(() => l_hud.gameObject.activeSelf && GameRun.UI.ISShootEnable && !GameRun.UI.cs321.ing, 3);
            Assert.True(l_hud.MultiRectBG.gameObject.activeSelf);
            Assert.Equal(l_bot, l_hud.OtherNameLabel.text);
            l_run.Shoot(GameRun.TopLeft);
            Assert.True(int.Parse(l_hud.MultiRemineSecLabel.text) < 30);
            Assert.True(l_hud.PlayerGoalMisNotiCom.BGGoal.gameObject.activeSelf);
            l_run.Seconds(1);
            Assert.Equal(csStatic.instance.mis.GetCurrentScore().ToString(), l_hud.MultiMyScoreLabel.text);
            Assert.NotEqual("0", l_hud.MultiMyScoreLabel.text);
            while (l_hud.gameObject.activeSelf)
            {
                l_run.Shoot(GameRun.TopLeft);
            }
            Assert.NotEqual("0", l_hud.OtherScoreLabel.text);

            MultiPlayResultPanelUI_Com l_result = GameRun.UI.MultiResultUICom;
            l_run.Seconds(3);
            Assert.True(l_result.gameObject.activeSelf);
            l_score = csStatic.instance.mis.GetCurrentScore();
            Assert.Equal("You Win", l_result.ResultLabel.text);
            Assert.Equal("My Score : " + l_score, l_result.MyScoreLabel.text);
            Assert.Equal("Score : " + RTM.OtherScore, l_result.OtherScoreLabel.text);
            Assert.True(l_score > RTM.OtherScore && RTM.OtherScore > 0);
            Assert.Equal(l_bot + "/English", l_result.OtherPlayerResultInfoCom.UserNameLabel.text);
            Assert.Equal(RTM.OtherScore.ToString(), l_result.OtherPlayerResultInfoCom.ScoreLabel.text);
            Assert.Equal("X200", l_result.MultiResultAniPanelUICom.PlayerPrizeLabel.text);
            Assert.Equal(l_gold + 200, GameRun.Data.PPlayerInfoData.Gold);
            Assert.Contains("\"VS\":1,\"Win\":1,\"Lose\":0", PlayerPrefs.GetString("MultiData"));
            GooglePlayManager l_play = SA_Singleton<GooglePlayManager>.Instance;
            Assert.Equal(1, l_play.AchievementSteps["achievement_multi_play_time"]);
            Assert.Equal(1, l_play.AchievementSteps["achievement_multi_win"]);
            Assert.Equal(l_score, l_play.AchievementSteps["achievement_multi_score"]);
            Assert.True(l_result.MultiResultAniPanelUICom.HomeBTN.interactable);
            l_result._On_HomeClick();
            l_run.Seconds(1);
            Assert.True(GameRun.UI._ScrollPage.gameObject.activeSelf);
            Assert.False(l_result.gameObject.activeSelf);
        }
        using (GameRun l_run = new GameRun(l_folder))
        {
            l_run.Seconds(2);
            MultiPlayerInfoData l_record = GameRun.Data.MMyPlayerMultiInfoData;
            Assert.Equal(1, l_record.VSCount);
            Assert.Equal(1, l_record.WinCount);
            Assert.Equal(l_score, l_record.MaxScore);
            Assert.Equal(l_gold + 200, GameRun.Data.PPlayerInfoData.Gold);
        }
    }

    /// <summary>
    /// A player who never shoots loses to the bot and is paid 50 gold. The bot's result card counts as goals only
    /// its shots that scored, as the HUD's pop-up showed each (goal or miss; the seeded run's bot misses once). The
    /// bot has left, so there is no rematch; a new match searches again.
    /// </summary>
    [Fact]
    public void TheBotCountsOnlyItsScoringShotsAsGoalsAndWinsAgainstNoShots()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Menu();
            int l_gold = GameRun.Data.PPlayerInfoData.Gold;
            GameRun.UI.BottomPanelUICom._On_MultiBTN();
            l_run.Until(() => GameRun.UI._PlayingUI.gameObject.activeSelf, 16);
            MultiGoalMissNotiMessage_Com l_popup = GameRun.UI._PlayingUI.OtherPlayerGoalMisNotiCom;
            MultiPlayResultPanelUI_Com l_result = GameRun.UI.MultiResultUICom;
            int l_goals = 0;
            int l_misses = 0;
            bool l_goalShown = false;
            bool l_missShown = false;
            for (float l_time = 0f; l_time < 40f && !l_result.gameObject.activeSelf; l_time += EngineHost.FrameTime)
            {
                EngineHost.Step();
                l_goals += !l_goalShown && l_popup.BGGoal.gameObject.activeSelf ? 1 : 0;
                l_misses += !l_missShown && l_popup.BGMiss.gameObject.activeSelf ? 1 : 0;
                l_goalShown = l_popup.BGGoal.gameObject.activeSelf;
                l_missShown = l_popup.BGMiss.gameObject.activeSelf;
            }
            l_run.Seconds(3);
            Assert.Equal("You Lose", l_result.ResultLabel.text);
            Assert.True(l_misses > 0, "the bot missed once at least");
            MultiResultInfoPanelUI_Com l_card = l_result.OtherPlayerResultInfoCom;
            Assert.Equal((l_goals + l_misses).ToString(), l_card.ShootsLabel.text);
            Assert.Equal(l_goals.ToString(), l_card.GoalsLabel.text);
            Assert.Equal("X50", l_result.MultiResultAniPanelUICom.PlayerPrizeLabel.text);
            Assert.Equal(l_gold + 50, GameRun.Data.PPlayerInfoData.Gold);
            Assert.Equal(1, GameRun.Data.MMyPlayerMultiInfoData.LoseCount);
            Assert.False(l_result.RematchBTN.interactable);
            Assert.True(l_result.MultiResultAniPanelUICom.NewMatchingBTN.interactable);
            l_result._On_NewClick();
            l_run.Seconds(1);
            Assert.True(GameRun.UI.MultiPanelUICom.gameObject.activeSelf);
            Assert.Equal("Searching", GameRun.UI.MultiPanelUICom.OtherInfoPanelUICom.PlayerNameLabel.text);
        }
    }

    /// <summary>Home in the lobby, the run's first trip home, goes back to the menu, and no match starts.</summary>
    [Fact]
    public void HomeInTheLobbyLeavesBeforeAMatch()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Menu();
            GameRun.UI.BottomPanelUICom._On_MultiBTN();
            l_run.Seconds(1);
            GameRun.UI.MultiPanelUICom._On_HomeBackClick();
            l_run.Seconds(16);
            Assert.False(GameRun.UI.MultiPanelUICom.gameObject.activeSelf);
            Assert.False(GameRun.UI._PlayingUI.gameObject.activeSelf);
            Assert.True(GameRun.UI._ScrollPage.gameObject.activeSelf);
        }
    }
}
