using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class DevToolsTests
{
    /// <summary>
    /// The developer panels show the shot's and the camera's values; a value set through a panel's handler
    /// changes the next shot: twice the control sensitivity puts the same swipe twice as far across the line,
    /// and a camera height follow of 0 keeps the camera level while the ball rises.
    /// </summary>
    [Fact]
    public void TheDevelopPanelsTuneTheNextShot()
    {
        using (GameRun l_run = new GameRun())
        {
            StartStage(l_run, 0);
            float l_rise = Shot();
            Vector3 l_first = GoalDetermine.share.getCurrent();

            DevelopPanelUI_Com l_dev = GameRun.UI.GetComponentInChildren<DevelopPanelUI_Com>(true);
            l_dev.gameObject.SetActive(true);
            Assert.Equal(1f, l_dev.ControlSlider.value);
            Assert.Equal(40f, l_dev.BallDragControlSlider.value);
            l_dev._On_ShootDragMoveSense(2f);
            l_dev._On_CloseDevPanel();
            Develop2PanelUI_Com l_dev2 = GameRun.UI.GetComponentInChildren<Develop2PanelUI_Com>(true);
            l_dev2.gameObject.SetActive(true);
            Assert.Equal(0.3f, l_dev2.BallFloowHeightSlider.value);
            l_dev2._On_BallFloowHeightSliderChangeVal(0f);
            l_dev2._On_CloseDevPanel();

            float l_rise2 = Shot();
            Assert.Equal(2f * l_first.x, GoalDetermine.share.getCurrent().x, 0.05f);
            Assert.True(l_rise > 0.2f);
            Assert.Equal(0f, l_rise2);
        }
    }

    /// <summary>
    /// The goal-path editor menus gather a path's markers and draw its line; the path check is false until the
    /// ball has passed every marker in use, true after, false again once the markers are reset, and false
    /// when no path is in use.
    /// </summary>
    [Fact]
    public void TheGoalPathToolsDrawThePathAndCheckItsMarkers()
    {
        using (GameRun l_run = new GameRun())
        {
            l_run.Seconds(1);
            EffectManager l_effects = Singleton_Mono<EffectManager>.GetI;
            l_effects.GoalPathLineEffectList.Add(new GameObject("GoalPathLineEffect").transform);
            l_effects.GoalPathLineHitEffectList.Add(new GameObject("GoalPathLineHitEffect").transform);
            GoalPathDataManager l_paths = new GameObject("GoalPaths").AddComponent<GoalPathDataManager>();
            GoalPathDrawLine_Com l_path = Part<GoalPathDrawLine_Com>(l_paths, "Path0");
            l_path.Editor_StartPos = Part<Transform>(l_path, "Start");
            l_path.Editor_StartPos.position = new Vector3(0f, 0f, -1f);
            l_path.Editor_EndPos = Part<Transform>(l_path, "End");
            l_path.ChildLineRenderer = Part<LineRenderer>(l_path, "Line");
            l_path.EditorGizmo = Part<Transform>(l_path, "Gizmo");
            l_path.Editor_PathRootTransform = Part<Transform>(l_path, "EditorPath");
            l_path.InGameUsePathRootTransform = Part<Transform>(l_path, "InGamePath");
            for (int i = 0; i < 2; i++)
            {
                Editor_GoalPathElement_Com l_editorMark = Part<Editor_GoalPathElement_Com>(l_path.Editor_PathRootTransform, "Mark" + i);
                l_editorMark.ChildSpriteRenderer = Part<SpriteRenderer>(l_editorMark, "Sprite");
                GoalPathElement_Com l_mark = Part<GoalPathElement_Com>(l_path.InGameUsePathRootTransform, "Mark" + i);
                l_mark.ChildSpriteRenderer = Part<SpriteRenderer>(l_mark, "Sprite");
                l_mark.ChildLineSpriteRenderer = Part<SpriteRenderer>(l_mark, "Line");
            }

            Menu(l_paths, "Editor_SetChildGoalPathCom");
            Menu(l_path, "Editor_AdjustInGameGoalPath");
            Menu(l_path.GoalPathElementComList[0], "Editor_SetGoalPath");
            Menu(l_path.InGameUsePathElementComList[1], "Editor_SetGoalPath");
            Assert.Equal(new List<GoalPathDrawLine_Com> { l_path }, l_paths.ChildPathCoreComList);
            Assert.Equal(2, l_path.InGameUsePathElementComList.Count);
            Assert.Equal(20, l_path.ChildLineRenderer.positionCount);
            Assert.Equal(new Vector3(0f, 0f, -1f), l_path.ChildLineRenderer.GetPosition(0));
            Assert.False(l_path.ChildLineRenderer.gameObject.activeSelf);

            l_paths.SetUseGoalTargetPath(1, 0);
            Assert.Same(l_path, l_paths.SetRandomGoalPathDrawLine());
            GoalPathElement_Com l_used = l_path.InGameUsePathElementComList[0];
            Assert.False(l_path.InGameUsePathElementComList[1].ISUse);
            Assert.False(l_paths.ISCurrentGoalPathDrawLine());
            l_used.OnTriggerEnter(null);
            Assert.True(l_paths.ISCurrentGoalPathDrawLine());
            GoalPathCore_Com l_core = Part<GoalPathCore_Com>(l_paths, "Core");
            l_core.ClonePathElementCom = new List<GoalPathElement_Com> { l_used };
            l_core.SetInitSettingPath();
            Assert.False(l_paths.ISCurrentGoalPathDrawLine());
            l_used.OnTriggerEnter(null);
            l_paths.SetUseGoalTargetPath(0, 0);
            Assert.False(l_paths.ISCurrentGoalPathDrawLine());
        }
    }

    /// <summary>
    /// The mission table tool reads every row of the table (a comment for each) and a row's values as the
    /// stage setup reads them: stage 16 is arcade, with one path ring, for 160 gold.
    /// </summary>
    [Fact]
    public void TheMissionTableToolReadsEveryRow()
    {
        using (GameRun l_run = new GameRun())
        {
            StartStage(l_run, 3);
            Editor_MissionData_Com l_tool = new GameObject("MissionData").AddComponent<Editor_MissionData_Com>();
            l_tool.Editror_csvMission = Resources.Load<TextAsset>("MissionTable");
            l_tool.LinkUIControl = GameRun.UI;
            l_tool.Editor_MisstableDataLoad();
            Assert.Equal(42, l_tool.MissionCommentStrList.Count);
            int l_pay = 0;
            int l_skillPay = 0;
            int[] l_row = l_tool.Editor_GetMission(15, ref l_pay, ref l_skillPay);
            Assert.Equal((int)eModeInMission.arcade, l_row[2]);
            Assert.Equal(1, l_row[15]);
            Assert.Equal(160, l_pay);
        }
    }

    /// <summary>
    /// SpriteManager finds a sprite by name (the first of a repeated name), a localized one by language, and
    /// gives the placeholder (or null when asked) for an unknown name and before its tables are built.
    /// </summary>
    [Fact]
    public void SpriteManagerFindsByNameElseThePlaceholder()
    {
        using (GameRun l_run = new GameRun())
        {
            GameObject l_object = new GameObject("Sprites");
            l_object.SetActive(false);
            SpriteManager l_sprites = l_object.AddComponent<SpriteManager>();
            Sprite l_none = NewSprite("none");
            Sprite l_goal = NewSprite("icn_goalin");
            l_sprites.NoneSpriteImage = l_none;
            l_sprites.AllItemSpriteList.Add(Label("icon", l_goal));
            l_sprites.AllItemSpriteList.Add(Label("again", NewSprite("icn_goalin")));
            SpriteManager.ItemLocalizeSpirteInList l_localized = new SpriteManager.ItemLocalizeSpirteInList();
            Sprite l_title = NewSprite("title");
            l_localized.ItemLocalizeSpriteList.Add(Label("en", l_title));
            l_sprites.AllSpriteLocalizeItemSpriteList.Add(l_localized);
            Assert.Same(l_none, l_sprites.GetSpriteByNameDic("icn_goalin"));

            l_object.SetActive(true);
            Assert.Same(l_goal, l_sprites.GetSpriteByNameDic("icn_goalin"));
            Assert.Same(l_none, l_sprites.GetSpriteByNameDic("icn_missing"));
            Assert.Null(l_sprites.GetSpriteByNameDic("icn_missing", false));
            Assert.Same(l_title, l_sprites.GetSpriteByNameDic("title", "en"));
            Assert.Same(l_none, l_sprites.GetSpriteByNameDic("title", "fr"));
        }
    }

    // A stage's start as its button makes it (csLevel1Panel.clickButton without the fee: the mission, the fade,
    // the room 1.2 s later), then the begin panel's own start and the countdown.
    static void StartStage(GameRun p_run, int p_stage)
    {
        p_run.Menu();
        csStatic l_cs = csStatic.instance;
        l_cs.mis.curMission = l_cs.mis.getMission1(p_stage, ref l_cs.mis.CurrentMissionPay, ref l_cs.mis.CurrentMissionSkillPay);
        l_cs.SetCurrentMissionSetting(p_stage);
        GameRun.UI._PlayingUI.SetMissionCompareUI();
        l_cs._UICam.gotoBlackFull(1f);
        p_run.Seconds(1.2f);
        GameRun.UI.selectSingleRoomInMission();
        p_run.Seconds(6);
    }

    // One swipe up and to the right; how far the camera rose during the flight. The ball is back after it.
    static float Shot()
    {
        Transform l_camera = CameraManager.share.transform;
        float l_start = l_camera.position.y;
        float l_top = l_start;
        EngineHost.Swipe(new Vector2(360, 200), new Vector2(500, 840), 8);
        for (int i = 0; i < 45; i++)
        {
            EngineHost.Step();
            l_top = Mathf.Max(l_top, l_camera.position.y);
        }
        EngineHost.RunSeconds(1.5f);
        return l_top - l_start;
    }

    // A [ContextMenu] item, called on the component as the editor's menu calls it (private or not).
    static void Menu(Component p_target, string p_method)
    {
        MethodInfo l_method = p_target.GetType().GetMethod(p_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        Assert.NotNull(l_method.GetCustomAttribute<UnityEngine.ContextMenu>());
        l_method.Invoke(p_target, null);
    }

    static T Part<T>(Component p_parent, string p_name) where T : Component
    {
        GameObject l_part = new GameObject(p_name);
        l_part.transform.SetParent(p_parent.transform, false);
        return l_part.GetComponent<T>() ?? l_part.AddComponent<T>();
    }

    static Sprite NewSprite(string p_name)
    {
        Sprite l_sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
        l_sprite.name = p_name;
        return l_sprite;
    }

    static SpriteManager.ItemSpirteInList Label(string p_label, Sprite p_sprite)
    {
        SpriteManager.ItemSpirteInList l_list = new SpriteManager.ItemSpirteInList();
        l_list.LabelName = p_label;
        l_list.ItemSpriteList.Add(p_sprite);
        return l_list;
    }
}
