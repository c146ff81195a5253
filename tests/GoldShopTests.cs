using System.Linq;
using UnityEngine;
using Xunit;

public class GoldShopTests
{
    /// <summary>The text of the message box on top, then its OK as the player presses it.</summary>
    static string TakeMessage()
    {
        MessageBox l_box = Object.FindObjectsOfType<MessageBox>().Last();
        string l_text = l_box.Message.text;
        l_box.OKButtonType.onClick.Invoke();
        return l_text;
    }

    /// <summary>
    /// A pack bought off a phone is refused with the game's message and pays nothing (the Java billing plugin is
    /// not there); a store's unpaid answer is refused too; the Java side's paid answer, as a test sends it, pays the
    /// pack's gold with the server's 10% sale bonus, shown and stored.
    /// </summary>
    [Fact]
    public void PacksAreRefusedUnpaidAndAPaidAnswerAddsThePackWithTheSaleBonus()
    {
        using (GameRun l_run = new GameRun().Menu())
        {
            GameRun.UI._TopBarUI._On_CoinAddBTN();
            l_run.Seconds(0.5f);
            Transform l_pack = GameRun.UI.BuyGoldPanelUICom.ParentCloneRect.transform.Find("CloneBuyGold_0");
            Assert.Equal("+100", l_pack.GetComponent<BuyGold_Element_Com>().BuyDoller.text);
            l_pack.GetComponent<BuyGold_Element_Com>()._On_PurchItemClickEvent();
            l_run.Seconds(0.5f);
            Assert.Equal("Billing setup failed 60001", TakeMessage());
            SolteroBillingManager.GetI._Java_BillingResult("{\"result\":0,\"response\":1,\"sku\":\"fs_gold_1\",\"msg\":\"\"}");
            Assert.Equal("The purchase was not made.", TakeMessage());
            Assert.Equal(1500, GameRun.Data.PPlayerInfoData.Gold);
            SolteroBillingManager.GetI._Java_BillingResult("{\"result\":1,\"response\":0,\"sku\":\"fs_gold_1\",\"msg\":\"\"}");
            Assert.Equal("Purchase complete.", TakeMessage());
            Assert.Equal(2600, GameRun.Data.PPlayerInfoData.Gold);
            Assert.Equal("2600", GameRun.UI.BuyGoldPanelUICom.GoldLabel.text);
            Assert.Contains("\"Gold\":2600", PlayerPrefs.GetString("PlayerInfoData"));
        }
    }

    /// <summary>
    /// The gold shop's ad-shop button opens the free gold panel; each rewarded video (AdMob, AdColony, Vungle)
    /// pays its row's 200 gold, and so does the top bar's video button.
    /// </summary>
    [Fact]
    public void EachRewardedVideoPaysItsRowsGold()
    {
        using (GameRun l_run = new GameRun().Menu())
        {
            GameRun.UI._TopBarUI._On_CoinAddBTN();
            l_run.Seconds(0.5f);
            GameRun.UI.BuyGoldPanelUICom._On_FreeCoinBTNClick();
            l_run.Seconds(0.5f);
            Assert.True(GameRun.UI.FreeGoldPanelUICom.gameObject.activeInHierarchy);
            Assert.False(GameRun.UI.BuyGoldPanelUICom.gameObject.activeInHierarchy);
            ADVGold_Element_Com[] l_rows = GameRun.UI.FreeGoldPanelUICom.ParentCloneRect.GetComponentsInChildren<ADVGold_Element_Com>();
            Assert.Equal(5, l_rows.Length);
            int l_gold = 1500;
            for (int i = 0; i < 3; i++)
            {
                l_rows[i]._On_ItemBTNClickEvent();
                l_run.Seconds(0.5f);
                l_gold += 200;
                Assert.Equal(l_gold, GameRun.Data.PPlayerInfoData.Gold);
                Assert.Equal(l_gold.ToString(), GameRun.UI.FreeGoldPanelUICom.GoldLabel.text);
            }
            GameRun.UI.FreeGoldPanelUICom._On_ClosePanel();
            l_run.Seconds(0.5f);
            GameRun.UI._TopBarUI.On_ShowVideo();
            l_run.Seconds(0.5f);
            Assert.Equal("2300", GameRun.UI._TopBarUI.PlayerGoldLabel.text);
        }
    }

    /// <summary>Gold near the cap stays at the cap after a reward, rather than wrapping round to 0.</summary>
    [Fact]
    public void GoldNearTheCapStopsAtTheCap()
    {
        using (GameRun l_run = new GameRun().Menu())
        {
            GameRun.Data.PPlayerInfoData.Gold = int.MaxValue - 100;
            GameRun.UI._TopBarUI.On_ShowVideo();
            l_run.Seconds(0.5f);
            Assert.Equal(2147483637, GameRun.Data.PPlayerInfoData.Gold);
        }
    }

    /// <summary>
    /// Home from a stage's pause panel shows the full-screen ad of the network the server's config puts first
    /// (AdMob), and the menu comes back when it closes.
    /// </summary>
    [Fact]
    public void GoingHomeFromAStageShowsTheFullScreenAd()
    {
        using (GameRun l_run = new GameRun().Menu())
        {
            // Into stage 1 as its button does once the fee is paid, then the begin panel's play and the countdown.
            csStatic.instance.SetCurrentMissionSetting(0);
            GameRun.UI._PlayingUI.SetMissionCompareUI();
            GameRun.UI.selectSingleRoomInMission();
            l_run.Seconds(0.5f);
            GameRun.UI._MissionBegin._On_PlayClick();
            l_run.Seconds(5);
            EngineHost.PressKey(KeyCode.Escape);
            l_run.Seconds(0.5f);
            Assert.True(GameRun.UI._Pause.gameObject.activeInHierarchy);
            int l_admob = GoogleMobileAd.InterstitialsShown;
            int l_facebook = AudienceNetwork.InterstitialAd.Shown;
            GameRun.UI._Pause._On_BackMainClick();
            l_run.Seconds(1);
            Assert.Equal(l_admob + 1, GoogleMobileAd.InterstitialsShown);
            Assert.Equal(l_facebook, AudienceNetwork.InterstitialAd.Shown);
            Assert.True(GameRun.UI._ScrollPage.gameObject.activeInHierarchy);
            Assert.False(GameRun.UI._PlayingUI.gameObject.activeInHierarchy);
        }
    }
}
