using System.Linq;
using UnityEngine;
using Xunit;

public class SkillTests
{
    static void OpenStage(int p_index)
    {
        ScrollPagePanelUI_Com.SetAttributeCurrentLevelInStageIndex(p_index, eLv1Stat.Open);
        GameRun.UI._ScrollPage.UpdateScrollRowItem();
    }

    // A swipe end under the bar at the goal's middle.
    static readonly Vector2 Top = new Vector2(360f, 1060f);

    static int Score()
    {
        return int.Parse(GameRun.UI._PlayingUI.ScoreLabel.text);
    }

    /// <summary>
    /// Stage 12 (index 11, a score mission) offers the fire ball and the double score. The fire ball takes one
    /// and makes the ball the TeamGiste for one shot; the last double score doubles its goal's score.
    /// With none left its button opens the buy panel; too little gold sends the player to the gold shop, a pack
    /// bought there pays, and back on the panel three double scores are bought for 1700 gold, play resuming.
    /// </summary>
    [Fact]
    public void SkillsAreUsedForOneShotEachAndBoughtWithGold()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Seconds(2);
            OpenStage(11);
            PlayerPrefs.SetInt("Sk_Score2X", 1);
            l_run.StartStage(11);
            PlayingPanel_Com l_hud = GameRun.UI._PlayingUI;
            Assert.Equal("3", l_hud.FireBallBTNCnt.text);
            Assert.Equal("1", l_hud.Score2XBTNCnt.text);

            l_hud._On_FireBallBtnClick();
            Assert.Equal(2, PlayerPrefs.GetInt("Sk_FireShoot"));
            Assert.Contains("\"SkillFB\":\"2\"", PlayerPrefs.GetString("ExtendData"));
            Assert.Equal(E_BallItemType.TeamGiste, GameRun.Data.GetCurrentBallTableData().BallItemType);
            Assert.True(ShootAI.shareAI.BallChangeEffects[0].activeSelf);
            Assert.False(l_hud.Score2XBTN.interactable);
            l_run.Shoot(GameRun.TopLeft);
            Assert.Equal(90, Score());
            Assert.Equal(E_BallItemType.Santiago, GameRun.Data.GetCurrentBallTableData().BallItemType);
            Assert.False(ShootAI.shareAI.BallChangeEffects[0].activeSelf);

            // A miss ends the run of goals; the double score is taken on a ball with no wall before it.
            do
            {
                l_run.Shoot(GameRun.Wide);
            }
            while (Wall.share.IsWall);
            l_hud._On_Score2xSkillClick();
            Assert.Equal(0, PlayerPrefs.GetInt("Sk_Score2X"));
            Assert.True(l_hud.Score2XBTNBacgGround[1].activeSelf);
            l_run.Shoot(GameRun.TopLeft);
            Assert.Equal(90 + 180, Score());

            l_hud._On_Score2xSkillClick();
            BuyItemPanelUI_Com l_buy = l_hud.MemBuyItemPanel;
            Assert.True(l_buy.gameObject.activeInHierarchy);
            Assert.Equal("1700", l_buy.SkillPay.text);
            Assert.Equal("1380", l_buy.MemPlayerMoneyTxt.text);
            l_buy.OnItemBuyBtnClick();
            Assert.True(GameRun.UI.BuyGoldPanelUICom.gameObject.activeInHierarchy);
            SolteroBillingManager.GetI._Java_BillingResult("{\"result\":1,\"response\":0,\"sku\":\"fs_gold_1\",\"msg\":\"\"}");
            Object.FindObjectsOfType<MessageBox>().Last().OKButtonType.onClick.Invoke();
            Assert.Equal("2480", l_buy.MemPlayerMoneyTxt.text);
            GameRun.UI.BuyGoldPanelUICom._On_ClosePanel();
            Assert.True(l_buy.gameObject.activeInHierarchy);
            l_buy.OnItemBuyBtnClick();
            Assert.False(l_buy.gameObject.activeInHierarchy);
            Assert.Equal(3, PlayerPrefs.GetInt("Sk_Score2X"));
            Assert.Equal("3", l_hud.Score2XBTNCnt.text);
            Assert.Equal(780, GameRun.Data.PPlayerInfoData.Gold);
            Assert.True(GameRun.UI.ISShootEnable);
        }
    }

    /// <summary>
    /// Stage 42 (index 41, a wall-top mission with no score goal) shows the big-ball button. Pressed, it grows the
    /// ball and takes one; its shot goes through the wall and the keeper under the bar, scored with the selected
    /// Questra's x3; then the ball is put back, and the next shot there is stopped.
    /// </summary>
    [Fact]
    public void TheBigBallPassesTheWallAndKeeperWithTheSelectedBallsStats()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Seconds(2);
            OpenStage(41);
            // The player scrolls the stage list down to stage 42's row, four stages a row.
            ScrollPagePanelUI_Com l_list = GameRun.UI._ScrollPage;
            l_list.ChildInfiniteScroll.SetDirectPos(41 / 4, l_list.ChildRowItemCom.RotItemComSize);
            GameRun.Data.AddBallData(E_BallItemType.Questra);
            GameRun.Data.SetSelectBall(E_BallItemType.Questra);
            l_run.StartStage(41);
            PlayingPanel_Com l_hud = GameRun.UI._PlayingUI;
            Assert.True(l_hud.BigBallBTN.gameObject.activeInHierarchy && l_hud.BigBallBTN.interactable);
            Assert.False(l_hud.Score2XBTN.gameObject.activeInHierarchy);
            l_hud.BigBallBTN.onClick.Invoke();
            Assert.Equal(2, PlayerPrefs.GetInt("Sk_BigBall"));
            l_run.Seconds(1);
            Assert.Equal(0.065f, ShootAI.shareAI.transform.localScale.x, 3);
            Assert.True(Wall.share.IsWall);
            l_run.Shoot(Top);
            Assert.Equal("1/3", l_hud.CompareLabel.text);
            Assert.Equal(180, Score());
            Assert.Equal(0.043f, ShootAI.shareAI.transform.localScale.x, 3);
            l_run.Shoot(Top);
            Assert.Equal("1/3", l_hud.CompareLabel.text);
            Assert.Equal(180, Score());
        }
    }

    /// <summary>
    /// A cloud save holding one double score, loaded on a device whose data never held the big ball's count: the
    /// double score's count comes back from the save, the big ball's starts at 3.
    /// </summary>
    [Fact]
    public void ALoadedSaveSetsEachSkillsOwnCount()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Menu();
            PlayerPrefs.SetInt("Sk_Score2X", 1);
            GameRun.UI.BottomPanelUICom._On_OptionBTN();
            GameRun.UI._Option._On_SaveBTNClick();
            l_run.Seconds(1);
            PressOK(l_run);
            PlayerPrefs.SetInt("Sk_Score2X", 3);
            PlayerPrefs.DeleteKey("Sk_BigBall");
            GameRun.UI._Option._On_LoadBTNClick();
            l_run.Seconds(1);
            PressOK(l_run);
            Assert.Equal(1, PlayerPrefs.GetInt("Sk_Score2X"));
            Assert.Equal(3, PlayerPrefs.GetInt("Sk_BigBall"));
        }
    }

    static void PressOK(GameRun p_run)
    {
        Object.FindObjectsOfType<MessageBox>().Last(p_box => p_box.gameObject.activeInHierarchy).OKButtonType.onClick.Invoke();
        p_run.Seconds(1);
    }
}
