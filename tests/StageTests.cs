using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests
{
    static csLevel1Panel StageButton(int p_index)
    {
        return Array.Find(UnityEngine.Object.FindObjectsOfType<csLevel1Panel>(), p_stage => p_stage.MapIndexNum == p_index);
    }

    // The saved stage list opens a stage (as clearing the one before does), and the menu shows it.
    static void OpenStage(int p_index)
    {
        ScrollPagePanelUI_Com.SetAttributeCurrentLevelInStageIndex(p_index, eLv1Stat.Open);
        GameRun.UI._ScrollPage.UpdateScrollRowItem();
    }

    /// <summary>
    /// Stage 1 (index 0; arcade, 3 goals with 5 balls, no wall or keeper) cleared with three goals: the success
    /// screens count up and credit the three stars' gold and the XP; Next takes stage 2's fee and its intro
    /// starts by itself; its sixth and last miss brings the continue offer, No the fail screen. A later run
    /// shows stage 1's stars and stage 2 open, stage 3 locked.
    /// </summary>
    [Fact]
    public void AStageClearedSavesItsRewardsAndTheNextStageFailsWhenItsShotsRunOut()
    {
        string l_folder;
        using (GameRun l_run = new GameRun())
        {
            l_folder = l_run.Folder;
            l_run.StartStage(0);
            Assert.False(Wall.share.IsWall);
            Assert.False(GoalKepperGenelicAI_Com.share.gameObject.activeSelf);
            Assert.True(csStatic.instance.stadium._StadiumA.activeSelf);
            PlayingPanel_Com l_hud = GameRun.UI._PlayingUI;
            Assert.Equal("5", l_hud.GoalRemineText.text);
            Assert.Equal("0/3", l_hud.CompareLabel.text);
            l_run.Shoot(GameRun.Centre);
            l_run.Shoot(GameRun.Centre);
            Assert.Equal("2/3", l_hud.CompareLabel.text);
            Assert.Equal("3", l_hud.GoalRemineText.text);
            Assert.Equal("30", l_hud.ScoreLabel.text);
            l_run.Shoot(GameRun.Centre);
            l_run.Seconds(6);
            MissionSuccessAniPanelUI_Com l_ani = GameRun.UI._MissionSuccessCom.MissionAniPanelUICom;
            Assert.True(GameRun.UI._MissionSuccess.activeSelf);
            Assert.Equal("60", l_ani.ScoreLabel.text);
            Assert.Equal("+150", l_ani.SuccesGoldLabel.text);
            Assert.Equal(1650, GameRun.Data.PPlayerInfoData.Gold);
            Assert.Equal(10, GameRun.Data.PPlayerInfoData.EXP);
            Assert.Equal(1, GameRun.Data.PPlayerInfoData.LV);
            Assert.True(l_ani.NextBTN.interactable);

            GameRun.UI._MissionSuccessCom._On_NextStageClick();
            Assert.Equal(1630, GameRun.Data.PPlayerInfoData.Gold);
            l_run.Until(() => GameRun.UI._MissionBegin.gameObject.activeSelf);
            l_run.Until(() => !GameRun.UI._MissionBegin.gameObject.activeSelf && !GameRun.UI.cs321.ing);
            Assert.Equal(1, csStatic.instance.curLevelIndex);
            for (int i = 0; i < 5; i++)
            {
                l_run.Shoot(GameRun.Wide);
            }
            Assert.Equal("1", l_hud.GoalRemineText.text);
            Assert.False(GameRun.UI.ExtraPanelUICom.gameObject.activeSelf);
            l_run.Shoot(GameRun.Wide);
            Assert.True(GameRun.UI.ExtraPanelUICom.gameObject.activeSelf);
            Assert.Equal("+ 6 Ball", GameRun.UI.ExtraPanelUICom.ExtraAddLabel.text);
            GameRun.UI.ExtraPanelUICom._On_NoClick();
            Assert.True(GameRun.UI._MissionFail.gameObject.activeSelf);
            GameRun.UI._MissionFail._On_HomeBackClick();
            l_run.Seconds(1);
            Assert.True(GameRun.UI._ScrollPage.gameObject.activeSelf);
        }
        using (GameRun l_run = new GameRun(l_folder))
        {
            l_run.Seconds(2);
            Assert.Equal(3, StageButton(0).StarImageList.FindAll(p_star => p_star.gameObject.activeSelf).Count);
            Assert.False(StageButton(1).LockImg.gameObject.activeSelf);
            Assert.True(StageButton(2).LockImg.gameObject.activeSelf);
            StageButton(2).GetComponent<Button>().onClick.Invoke();
            l_run.Seconds(2);
            Assert.False(GameRun.UI._MissionBegin.gameObject.activeSelf);
            Assert.Equal(1630, GameRun.Data.PPlayerInfoData.Gold);
        }
    }

    /// <summary>
    /// Stage 8 (index 7) sets a wall of three before each ball and its keeper at level 1 in a uniform from
    /// Resources: a shot at the goal's centre is stopped.
    /// </summary>
    [Fact]
    public void AStageSetsItsWallAndKeeper()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Seconds(2);
            OpenStage(7);
            l_run.StartStage(7);
            GoalKepperGenelicAI_Com l_keeper = GoalKepperGenelicAI_Com.share;
            Assert.True(l_keeper.gameObject.activeSelf);
            Assert.StartsWith("map_npck_nomal", l_keeper.GoalKepperMesh.material.mainTexture.name);
            Assert.Equal("Lv1", GameRun.UI._PlayingUI.MultiGKX1Label.text);
            Assert.True(Wall.share.IsWall);
            Assert.Equal(3, Wall.share.GetComponentsInChildren<WallActor>().Length);
            l_run.Shoot(GameRun.Centre);
            Assert.Equal("0/3", GameRun.UI._PlayingUI.CompareLabel.text);
            Assert.True(Wall.share.IsWall);
        }
    }

    /// <summary>
    /// Time attack (stage 4, 30 s; its tutorial holds the time until the first kick) ends when the time runs
    /// out, the pause by the back key holding it, with the continue offer; the fail screen's Retry starts it
    /// again, the pause's Home leaves. Notmiss (stage 6, 4 goals) ends at the first miss and, continued, is
    /// cleared.
    /// </summary>
    [Fact]
    public void EachModeEndsByItsOwnRule()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Seconds(2);
            OpenStage(3);
            OpenStage(5);
            l_run.StartStage(3);
            Assert.Equal(1460, GameRun.Data.PPlayerInfoData.Gold);
            PlayingPanel_Com l_hud = GameRun.UI._PlayingUI;
            string l_time = l_hud.RemineText.text;
            l_run.Seconds(3);
            Assert.Equal(l_time, l_hud.RemineText.text);
            l_run.Shoot(GameRun.Wide);
            l_run.Seconds(25);
            Assert.False(GameRun.UI.ExtraPanelUICom.gameObject.activeSelf);
            EngineHost.PressKey(KeyCode.Escape);
            l_run.Seconds(5);
            Assert.True(GameRun.UI._Pause.gameObject.activeSelf);
            GameRun.UI._Pause._On_SelectResume();
            l_run.Seconds(5);
            Assert.True(GameRun.UI.ExtraPanelUICom.gameObject.activeSelf);
            Assert.Equal("+ 30 Sec", GameRun.UI.ExtraPanelUICom.ExtraAddLabel.text);
            GameRun.UI.ExtraPanelUICom._On_NoClick();
            GameRun.UI._MissionFail._On_RetryMissionMode();
            l_run.Until(() => GameRun.UI._MissionBegin.gameObject.activeSelf);
            GameRun.UI._MissionBegin._On_PlayClick();
            l_run.Seconds(1);
            Assert.Equal(l_time, l_hud.RemineText.text);
            EngineHost.PressKey(KeyCode.Escape);
            l_run.Seconds(0.5f);
            GameRun.UI._Pause._On_BackMainClick();
            l_run.Seconds(1);
            Assert.True(GameRun.UI._ScrollPage.gameObject.activeSelf);

            l_run.StartStage(5);
            l_run.Shoot(GameRun.TopLeft);
            l_run.Shoot(GameRun.TopLeft);
            Assert.Equal("2/4", l_hud.CompareLabel.text);
            Assert.False(GameRun.UI.ExtraPanelUICom.gameObject.activeSelf);
            l_run.Shoot(GameRun.Wide);
            Assert.True(GameRun.UI.ExtraPanelUICom.gameObject.activeSelf);
            GameRun.UI.ExtraPanelUICom._On_ContinueClick();
            Assert.Equal(400, GameRun.Data.PPlayerInfoData.Gold);
            l_run.Shoot(GameRun.TopLeft);
            l_run.Shoot(GameRun.TopLeft);
            l_run.Seconds(6);
            Assert.True(GameRun.UI._MissionSuccess.activeSelf);
            Assert.Equal(3, GameRun.Data.GetStageStarCount(5));
        }
    }

    /// <summary>
    /// Stage 16 (index 15: pass 1 path ring, 2 goals) shows its path and one ring before each ball: a goal in the
    /// top corner, wide of the ring, does not count; a goal through it (high at the middle, over the keeper) does.
    /// </summary>
    [Fact]
    public void APathRingStageCountsOnlyGoalsThroughItsRing()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Seconds(2);
            OpenStage(15);
            l_run.StartStage(15);
            GoalPathDrawLine_Com l_path = UnityEngine.Object.FindObjectOfType<GoalPathDrawLine_Com>();
            Assert.Equal(new[] { true, false, false }, l_path.InGameUsePathElementComList.ConvertAll(p_ring => p_ring.gameObject.activeInHierarchy));
            Assert.True(l_path.InGameUsePathElementComList[0].transform.Find("GoalPathLineEffect(Clone)").gameObject.activeSelf);
            l_run.Shoot(GameRun.TopLeft);
            Assert.Equal(1, csStatic.instance.mis.CurrentMissionGoalCount);
            Assert.Equal("0/2", GameRun.UI._PlayingUI.CompareLabel.text);
            l_run.Shoot(new Vector2(360f, 1100f));
            Assert.Equal("1/2", GameRun.UI._PlayingUI.CompareLabel.text);
        }
    }

    /// <summary>Clearing stage 10 (index 9) offers the bonus round, once: a second clear does not.</summary>
    /// <summary>
    /// Saved progress to stage 10 and the game's server out of reach: no banner row, and the stage list shows each
    /// stage once, also past the row where the banner would stand.
    /// </summary>
    [Fact]
    public void WithoutTheServerTheStageListShowsEachStageOnce()
    {
        string l_folder;
        using (GameRun l_run = new GameRun())
        {
            l_folder = l_run.Folder;
            l_run.Menu();
            GameRun.Data.PPlayerExtendData.SetSelectLastStageIndex(9);
            GameRun.Data.SavePlayerExtendData(true);
        }
        using (GameRun l_run = new GameRun(l_folder))
        {
            GameServer.Stop();
            l_run.Menu();
            Assert.False(Singleton_Mono<SolteRoManager>.GetI.ISBannerData);
            int[] l_shown = UnityEngine.Object.FindObjectsOfType<csLevel1Panel>().Where(p_stage => p_stage.gameObject.activeInHierarchy).Select(p_stage => p_stage.MapIndexNum).ToArray();
            Assert.Contains(9, l_shown);
            Assert.Equal(l_shown.Length, l_shown.Distinct().Count());
        }
    }

    /// <summary>Stage 2's moving target (shown at every shot) keeps its speed from shot to shot.</summary>
    [Fact]
    public void AStagesTargetKeepsItsSpeedFromShotToShot()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Seconds(2);
            OpenStage(1);
            l_run.StartStage(1);
            float l_speed = TargetStep();
            l_run.Shoot(GameRun.Wide);
            l_run.Shoot(GameRun.Wide);
            EngineHost.Step();
            Assert.True(csStatic.instance.TargetShoot.gameObject.activeSelf);
            Assert.Equal(l_speed, TargetStep(), 4);
        }
    }

    // How far the target's texture moves in one frame.
    static float TargetStep()
    {
        Material l_material = csStatic.instance.TargetShoot.GetComponent<Renderer>().materials[0];
        Vector2 l_before = l_material.GetTextureOffset("_MainTex");
        EngineHost.Step();
        return (l_material.GetTextureOffset("_MainTex") - l_before).magnitude;
    }

    [Fact]
    public void TheTenthStageOpensTheBonusOnce()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Seconds(2);
            OpenStage(9);
            for (int l_clear = 0; l_clear < 2; l_clear++)
            {
                l_run.StartStage(9);
                for (int i = 0; i < 8 && csStatic.instance.mis.GetCurrentMissionType() == E_MissionStateType.Playing; i++)
                {
                    l_run.Shoot(GameRun.TopLeft);
                }
                l_run.Seconds(6);
                Assert.True(GameRun.UI._MissionSuccess.activeSelf);
                Assert.Equal(l_clear == 0, GameRun.UI._MissionSuccessCom.BonusBTN.gameObject.activeSelf);
                GameRun.UI._MissionSuccessCom._On_HomeBackClick();
            }
        }
    }

    /// <summary>
    /// The slips mended: Home on the mission intro stops its auto-start; the ball's extra shot (Unico, +1) is
    /// one more arcade shot; a goal far from stage 9's x2 bonus target is no bonus hit, a goal into it is.
    /// </summary>
    [Fact]
    public void TheIntroHomeTheBallsExtraShotAndTheBonusTargetsBands()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Menu();
            StageButton(0).GetComponent<Button>().onClick.Invoke();
            l_run.Until(() => GameRun.UI._MissionBegin.gameObject.activeSelf);
            GameRun.UI._MissionBegin._On_HomeBackClick();
            l_run.Seconds(3);
            Assert.True(GameRun.UI._ScrollPage.gameObject.activeSelf);
            Assert.False(GameRun.UI._PlayingUI.gameObject.activeSelf);

            GameRun.Data.AddBallData(E_BallItemType.Unico);
            GameRun.Data.SetSelectBall(E_BallItemType.Unico);
            l_run.StartStage(0);
            Assert.Equal("6", GameRun.UI._PlayingUI.GoalRemineText.text);
            for (int i = 0; i < 5; i++)
            {
                l_run.Shoot(GameRun.Wide);
            }
            Assert.False(GameRun.UI.ExtraPanelUICom.gameObject.activeSelf);
            l_run.Shoot(GameRun.Wide);
            Assert.True(GameRun.UI.ExtraPanelUICom.gameObject.activeSelf);
            GameRun.UI.ExtraPanelUICom._On_NoClick();
            GameRun.UI._MissionFail._On_HomeBackClick();

            OpenStage(8);
            l_run.StartStage(8);
            Vector3 l_target;
            do
            {
                // A goal in the far top corner; the next ball's target is clear of the keeper's reach or
                // this goes again.
                l_run.Shoot(BonusTarget().x > 0f ? GameRun.TopLeft : new Vector2(629f, 1096f));
                Assert.Equal("0/1", GameRun.UI._PlayingUI.CompareLabel.text);
                l_target = BonusTarget();
            }
            while (Mathf.Abs(l_target.x) < 1.2f);
            // The swipe that crosses the goal line there (ShootAI: 10 m across and 3 m up per screen height).
            float l_up = l_target.y / 3f;
            l_run.Shoot(new Vector2(360f, 200f) + new Vector2(l_target.x / 10f * l_up, l_up) * 1280f);
            Assert.Equal("1/1", GameRun.UI._PlayingUI.CompareLabel.text);
            Assert.Equal(E_MissionStateType.Susseced, csStatic.instance.mis.GetCurrentMissionType());
        }
    }

    // Where the bonus target shows on the goal mouth now.
    static Vector3 BonusTarget()
    {
        GoalDetermine l_goal = GoalDetermine.share;
        csStatic.instance.TargetShootBonus.saveTarget3dFromBallminmax(new Vector3(l_goal.getLeft().x, l_goal.getRight().x, 0f),
            new Vector3(l_goal.getBottom().y, l_goal.getTop().y, 0f));
        return csStatic.instance.TargetShootBonus.Target3DPos;
    }
}
