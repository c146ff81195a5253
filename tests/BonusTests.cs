using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BonusTests
{
    /// <summary>
    /// From the menu, stage 10 (index 9) opened and cleared with swipes; its success screen's Bonus opens the
    /// bonus intro, returned once its buttons are live. Returns the gold then.
    /// </summary>
    static int OpenBonus(GameRun p_run)
    {
        p_run.Seconds(2);
        ScrollPagePanelUI_Com.SetAttributeCurrentLevelInStageIndex(9, eLv1Stat.Open);
        GameRun.UI._ScrollPage.UpdateScrollRowItem();
        p_run.StartStage(9);
        for (int i = 0; i < 8 && csStatic.instance.mis.GetCurrentMissionType() == E_MissionStateType.Playing; i++)
        {
            p_run.Shoot(GameRun.TopLeft);
        }
        p_run.Seconds(6);
        GameRun.UI._MissionSuccessCom._On_BonusClick();
        BonusMissionAniPanelUI_Com l_intro = GameRun.UI._MinigameUI.BonusMissAniPanelUICom;
        p_run.Until(() => l_intro.PlayBTN.gameObject.activeSelf && l_intro.PlayBTN.interactable);
        return GameRun.Data.PPlayerInfoData.Gold;
    }

    static MessageBox OpenBox()
    {
        return UnityEngine.Object.FindObjectsOfType<MessageBox>().Last(p_box => p_box.gameObject.activeInHierarchy);
    }

    // A quick swipe (ShootAI: 10 m across and 3 m up per screen height) that crosses the goal line at the panel.
    static void ShootAt(GameRun p_run, int p_panel)
    {
        Vector3 l_at = csStatic.instance.Bonus.Panel[p_panel].transform.position - GoalDetermine.share.transform.position;
        float l_up = l_at.y / 3f;
        EngineHost.Swipe(new Vector2(360f, 200f), new Vector2(360f, 200f) + new Vector2(l_at.x / 10f * l_up, l_up) * 1280f, 2);
        p_run.Until(() => !ShootAI.shareAI.IsShoot);
    }

    /// <summary>
    /// The bonus after stage 10: Home on its intro asks first, and Cancel stays; Play starts the round, the playing
    /// panel showing the clock. Swipes at each panel paying 500 turn it, with the coin-up sound of the table that
    /// pays it (the mended sound: by the count mode's table some played the small coin's), and one at a turned
    /// panel adds nothing. The clock runs out at 15 s (mended: it never moved) and the result screen counts up the
    /// total, which is added to the gold and saved. Its Next opens stage 11's intro.
    /// </summary>
    [Fact]
    public void ABonusRoundPaysItsHitPanelsGoldWhenItsClockRunsOut()
    {
        string l_folder;
        int l_gold;
        using (GameRun l_run = new GameRun())
        {
            l_folder = l_run.Folder;
            l_gold = OpenBonus(l_run);
            BonusMissionAniPanelUI_Com l_intro = GameRun.UI._MinigameUI.BonusMissAniPanelUICom;
            GameRun.UI._MinigameUI._On_HomeBackClick();
            Assert.False(l_intro.PlayBTN.interactable);
            l_run.Seconds(1);
            OpenBox().CancelButtonType.onClick.Invoke();
            Assert.True(l_intro.PlayBTN.interactable);

            l_intro.PlayBTN.onClick.Invoke();
            float l_start = Time.time;
            PlayingPanel_Com l_hud = GameRun.UI._PlayingUI;
            Assert.True(l_hud.BonusTrnas.gameObject.activeSelf);
            Assert.False(l_hud.FireBallBTN.gameObject.activeSelf);
            csTargetBonus l_bonus = csStatic.instance.Bonus;
            int[] l_500 = Enumerable.Range(0, 12).Where(i => l_bonus.Paneltxt[i].text == "500").ToArray();
            AudioCenter.PlayedSounds.Clear();
            foreach (int l_panel in l_500)
            {
                ShootAt(l_run, l_panel);
                Assert.Equal(Vector3.zero, l_bonus.Panel[l_panel].transform.eulerAngles);
            }
            Assert.Equal(l_500.Length, AudioCenter.PlayedSounds.Count(p_sound => p_sound == "coin up"));
            Assert.DoesNotContain("coin_drop", AudioCenter.PlayedSounds);
            ShootAt(l_run, l_500[0]);
            Assert.Equal(l_500.Length, AudioCenter.PlayedSounds.Count(p_sound => p_sound == "coin up"));
            int l_left = 15 - (int)(Time.time - l_start);
            Assert.InRange(int.Parse(l_hud.BonusTimeLabel.text), l_left - 1, l_left);
            Assert.False(GameRun.UI._PlayingMinigameResult.gameObject.activeSelf);

            l_run.Until(() => GameRun.UI._PlayingMinigameResult.gameObject.activeSelf);
            Assert.InRange(Time.time - l_start, 15f, 15.1f);
            Assert.Equal("0", l_hud.BonusTimeLabel.text);
            string l_paid = "+" + 500 * l_500.Length;
            Assert.Equal(l_paid, GameRun.UI._PlayingMinigameResult.ScoreLabel.text);
            l_gold += 500 * l_500.Length;
            Assert.Equal(l_gold, GameRun.Data.PPlayerInfoData.Gold);
            l_run.Seconds(3);
            Assert.Equal(l_paid, GameRun.UI._PlayingMinigameResult.BonusMissionResultAniPanelUICom.ScoreLabel.text);
            GameRun.UI._PlayingMinigameResult._On_NextStageClick();
            l_run.Seconds(1);
            Assert.True(GameRun.UI._MissionBegin.gameObject.activeSelf);
            Assert.Equal(10, csStatic.instance.curLevelIndex);
            Assert.Equal(eMode.Mission, csStatic.instance.Mode);
        }
        using (GameRun l_run = new GameRun(l_folder))
        {
            l_run.Seconds(1);
            Assert.Equal(l_gold, GameRun.Data.PPlayerInfoData.Gold);
        }
    }

    /// <summary>
    /// Leaving the bonus intro by the back key asks first; OK goes home for good: the main menu, the mission mode,
    /// no gold paid.
    /// </summary>
    [Fact]
    public void LeavingTheBonusIntroAsksAndOkGoesHome()
    {
        using (GameRun l_run = new GameRun())
        {
            int l_gold = OpenBonus(l_run);
            EngineHost.PressKey(KeyCode.Escape);
            l_run.Seconds(1);
            Assert.True(GameRun.UI._MinigameUI.gameObject.activeSelf);
            OpenBox().OKButtonType.onClick.Invoke();
            l_run.Seconds(1);
            Assert.False(GameRun.UI._MinigameUI.gameObject.activeSelf);
            Assert.True(GameRun.UI._ScrollPage.gameObject.activeSelf);
            Assert.Equal(eMode.Mission, csStatic.instance.Mode);
            Assert.Equal(l_gold, GameRun.Data.PPlayerInfoData.Gold);
        }
    }
}
