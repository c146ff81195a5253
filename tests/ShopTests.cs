using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// A tap on the lobby's ball takes the camera to it; the arrows wrap at both ends; a ball is bought for exactly
    /// its gold, then one beyond the gold left is refused with the warning and nothing taken.
    /// </summary>
    [Fact]
    public void ABallIsBoughtFromTheLobbyAndOneShortOfGoldIsRefused()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Menu();
            TapOn("Ball");
            l_run.Seconds(2);
            Assert.Equal(eCam.Ball, csStatic.instance.curRoomCamera);
            Assert.True(Vector3.Distance(Object.FindObjectOfType<csList_Cam_Taget>().Cams[3].position,
                Object.FindObjectOfType<csCameraEventMovement>().transform.position) < 0.05f);
            BallPanelUI_Com l_shop = Object.FindObjectOfType<BallPanelUI_Com>();
            BallInfoPanelUI_Com l_info = l_shop.ChildBallInfoPanelUICom;
            l_shop._On_RightClick();
            Assert.Equal("USE", l_info.SelectLabel.text);
            l_shop._On_LeftClick();
            Assert.Equal("40000", l_info.GoldLabel.text);
            l_shop._On_RightClick();
            Assert.Equal("USE", l_info.SelectLabel.text);
            l_shop._On_RightClick();
            l_shop._On_RightClick();
            Assert.Equal("1500", l_info.GoldLabel.text);
            l_info._On_BuyBallItem();
            Assert.Equal("Purch Item Buy Success", Box().Message.text);
            Assert.Equal("0", GameRun.UI._TopBarUI.PlayerGoldLabel.text);
            Assert.Contains("\"Tango\"", PlayerPrefs.GetString("BallNMemberData"));
            Assert.True(l_info.SelectBTN.gameObject.activeSelf);
            Box().OKButtonType.onClick.Invoke();
            l_run.Seconds(1);
            l_shop._On_RightClick();
            l_info._On_BuyBallItem();
            Assert.Equal("Item Purcher Not Enough Gold..", Box().Message.text);
            Assert.Equal(0, GameRun.Data.PPlayerInfoData.Gold);
            Assert.False(GameRun.Data.PPlayerBallNMemberData.HasBallType(E_BallItemType.Axteca));
        }
    }

    /// <summary>
    /// A kicker tapped in the lobby is bought and selected (its picture saved, the wall dressed); a ball with one
    /// extra shot is bought and selected, and the next stage's HUD counts that shot. A restart keeps it all.
    /// </summary>
    [Fact]
    public void ABoughtKickerAndBallAreSelectedAndTheBallsExtraShotCountsInTheNextStage()
    {
        string l_folder;
        using (GameRun l_run = new GameRun())
        {
            l_folder = l_run.Folder;
            l_run.Menu();
            // Gold the player has earned elsewhere: 12000, the kicker's 3000 and the ball's 9000.
            GameRun.Data.AddNSubGold(10500, true);
            TapOn("Player");
            l_run.Seconds(2);
            Assert.Equal(eCam.Player, csStatic.instance.curRoomCamera);
            MemberPanelUI_Com l_kickers = Object.FindObjectOfType<MemberPanelUI_Com>();
            for (int i = 0; i < 3; i++)
            {
                l_kickers._On_RightClick();
            }
            l_kickers.ChildMemberInfoPanelUICom._On_BuyMemberItem();
            Assert.Equal(9000, GameRun.Data.PPlayerInfoData.Gold);
            l_kickers.ChildMemberInfoPanelUICom._On_SelectMemberItem();
            Assert.Contains("\"ThumImg\":\"pc_kicke_cloth3\"", PlayerPrefs.GetString("PlayerInfoData"));
            Assert.NotNull(Wall.share.ClothMaterial.mainTexture);
            // On past the 7000 kicker: the 1500 one has its own row, and a type with no row leaves it shown.
            for (int i = 0; i < 2; i++)
            {
                l_kickers._On_RightClick();
            }
            Assert.Equal("1500", l_kickers.ChildMemberInfoPanelUICom.GoldLabel.text);
            l_kickers._On_RightClick();
            Assert.Equal("1500", l_kickers.ChildMemberInfoPanelUICom.GoldLabel.text);
            Box().OKButtonType.onClick.Invoke();
            l_run.Seconds(1);
            BallPanelUI_Com l_balls = Object.FindObjectOfType<BallPanelUI_Com>();
            for (int i = 0; i < 5; i++)
            {
                l_balls._On_RightClick();
            }
            Assert.Equal("+1", l_balls.ChildBallInfoPanelUICom.AddExtendLabel.text);
            l_balls.ChildBallInfoPanelUICom._On_BuyBallItem();
            l_balls.ChildBallInfoPanelUICom._On_SelectBallItem();
            Assert.Equal(0, GameRun.Data.PPlayerInfoData.Gold);
            // Stage 1 (arcade, 5 shots) from its button, its intro's Play, then the countdown.
            TapStage(1);
            l_run.Seconds(2);
            GameRun.UI._MissionBegin._On_PlayClick();
            l_run.Seconds(4);
            Assert.True(GameRun.UI._PlayingUI.gameObject.activeSelf);
            Assert.Equal("6", GameRun.UI._PlayingUI.GoalRemineText.text);
        }
        using (GameRun l_run = new GameRun(l_folder))
        {
            l_run.Seconds(2);
            Assert.Equal(0, GameRun.Data.PPlayerInfoData.Gold);
            Assert.True(GameRun.Data.PPlayerBallNMemberData.HasMemberType(E_MemberItemType.AryenRoben));
            Assert.True(GameRun.Data.PPlayerBallNMemberData.ISSelectMemberType(E_MemberItemType.AryenRoben));
            Assert.True(GameRun.Data.PPlayerBallNMemberData.ISSelectBallType(E_BallItemType.Unico));
            PlayerPrefs.SetString("BallNMemberData", "{\"SelectBall\":\"Unico\",\"SelectMember\":\"AryenRoben\",\"MemberList\":\"AryenRoben\"}");
        }
        // A save without its ball list and with no list of kickers still loads, and the start goes on.
        using (GameRun l_run = new GameRun(l_folder))
        {
            l_run.Seconds(2);
            Assert.True(GameRun.Data.PPlayerBallNMemberData.ISSelectMemberType(E_MemberItemType.AryenRoben));
            Assert.True(GameRun.UI._TopBarUI.gameObject.activeInHierarchy);
        }
    }

    /// <summary>A tap on a lobby object, where the room camera shows it.</summary>
    static void TapOn(string p_name)
    {
        csClickCollision l_target = Object.FindObjectsOfType<csClickCollision>().First(p_c => p_c.name == p_name);
        EngineHost.Tap(l_target.Cam.WorldToScreenPoint(l_target.transform.position));
    }

    /// <summary>A tap on a stage's button, as the stage list makes it (labelled with the stage's number).</summary>
    static void TapStage(int p_number)
    {
        GameObject l_button = new GameObject("Stage" + p_number, typeof(Button));
        l_button.AddComponent<csLevel1Panel>().LevelNum = new GameObject("LevelNum").AddComponent<Text>();
        l_button.GetComponent<csLevel1Panel>().LevelNum.text = p_number.ToString();
        EngineHost.Step(1);
        l_button.GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>The one message box shown.</summary>
    static MessageBox Box()
    {
        return Object.FindObjectsOfType<MessageBox>().Single();
    }
}
