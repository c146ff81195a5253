// The start: builds the first scene's root objects in the engine stand-in, runs its frames and prints the log.
// `dotnet run --project play [seconds]` plays that many seconds (default 10) of the main menu, then quits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class GameStart
{
    /// <summary>
    /// The first scene's root objects, and what its inspector links that a job needs. The scene's other
    /// objects are the children that EngineHost.LoadScene makes for the roots' serialized references.
    /// </summary>
    public static void LoadScene()
    {
        GameServer.Start();
        GameObject l_static = Root<csStatic>();
        csStatic l_csStatic = l_static.GetComponent<csStatic>();
        csMission l_mission = l_csStatic.mis = Root<csMission>().GetComponent<csMission>();
        l_csStatic.TargetShoot = Child<csTargetShoot>(l_static, "TargetShoot", typeof(MeshRenderer));
        l_csStatic.TargetShootBonus = Child<csTargetShoot_Bonus>(l_static, "TargetShootBonus", typeof(MeshRenderer));
        l_csStatic.TargetShootBonus.t2xOn = new Texture2D[6];
        l_csStatic.TargetShootBonus.t2xOff = new Texture2D[6];
        l_csStatic.Bonus = Child<csTargetBonus>(l_static, "Bonus");
        l_csStatic.Bonus.Panel = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            l_csStatic.Bonus.Panel[i] = Child<Transform>(l_csStatic.Bonus.gameObject, "Panel" + i).gameObject;
            Child<TextMesh>(l_csStatic.Bonus.Panel[i], "Text");
            MeshRenderer l_back = Child<MeshRenderer>(l_csStatic.Bonus.Panel[i], "Back_Quad");
            Child<Transform>(l_back.gameObject, "Bonus_Sprite");
            // The bonus round: each panel's own colour, and its place in findTarget's grid on the goal mouth (four
            // across, three up from the bottom row).
            l_back.sharedMaterial = new Material(Shader.Find("Standard"));
            l_csStatic.Bonus.Panel[i].transform.localPosition = new Vector3((i % 4 - 1.5f) * 7.32f / 4f, (i / 4 + 0.5f) * 2.44f / 3f, 0f);
        }
        l_mission.csvMission = Resources.Load<TextAsset>("MissionTable");
        GameObject l_solteRo = Root<SolteRoManager>();
        Inspector(l_solteRo.GetComponent<SolteRoManager>(), "m_SolteRoCongigURL", GameServer.ConfigURL);
        Inspector(l_solteRo.GetComponent<SolteRoManager>(), "m_SolteRoURL", GameServer.UserURL);
        // The pitch: the goal line's middle at the origin, the ball's target, the wall, the keeper, the cameras.
        GameObject l_wall = Root<Wall>();
        l_wall.tag = "Wall";
        for (int i = 0; i < 4; i++)
        {
            Child<WallActor>(l_wall, "WallActor" + i, typeof(Animator));   // the stage flow: the wall's players
        }
        GameObject l_keeper = Root<GoalKepperGenelicAI_Com>(typeof(Animator));
        GoalKepperGenelicAI_Com l_keeperAI = l_keeper.GetComponent<GoalKepperGenelicAI_Com>();
        l_keeperAI.effect = new List<GameObject> { Child<Transform>(l_keeper, "effect").gameObject };
        l_keeperAI.MemGoalKepperBoxCols = Children<BoxCollider>(l_keeper, "MemGoalKepperBoxCols", 2);
        GameObject l_effects = Root<EffectManager>();
        EffectManager l_effectManager = l_effects.GetComponent<EffectManager>();
        l_effectManager.GoalInEffectList.Add(Child<Transform>(l_effects, "GoalInEffect"));
        for (int i = 0; i < 6; i++)
        {
            l_effectManager.PrefabEffectList.Add(Child<Transform>(l_effects, "PrefabEffect" + i).gameObject);
        }
        // The goal paths: path 0 (the only mode number the table uses) runs from its start at depth 1, which
        // SetInitSettingPath stretches to the ball's distance and turns to the ball, to the goal mouth; its editor
        // markers and in-game rings stand 2 m up at half, 70% and 90% of the way, where a plain shot at the goal
        // passes, each ring a box 1.8 m across (0.02 of the distance deep). Hidden until a stage uses it.
        GameObject l_paths = Root<GoalPathDataManager>();
        GoalPathDrawLine_Com l_path = Child<GoalPathDrawLine_Com>(l_paths, "GoalPath0");
        l_path.Editor_StartPos = Child<Transform>(l_path.gameObject, "Editor_StartPos");
        l_path.Editor_StartPos.localPosition = new Vector3(0f, 0f, -1f);
        l_path.Editor_EndPos = Child<Transform>(l_path.gameObject, "Editor_EndPos");
        l_path.Editor_EndPos.localPosition = new Vector3(0f, 1.22f, 0f);
        l_path.ChildLineRenderer = Child<LineRenderer>(l_path.gameObject, "ChildLineRenderer");
        l_path.EditorGizmo = Child<Transform>(l_path.gameObject, "EditorGizmo");
        l_path.Editor_PathRootTransform = Child<Transform>(l_path.gameObject, "Editor_PathRoot");
        l_path.InGameUsePathRootTransform = Child<Transform>(l_path.gameObject, "InGameUsePathRoot");
        for (int i = 0; i < l_path.TargetMaxCount; i++)
        {
            Editor_GoalPathElement_Com l_marker = Child<Editor_GoalPathElement_Com>(l_path.Editor_PathRootTransform.gameObject, "Marker" + i);
            l_marker.ChildSpriteRenderer = Child<SpriteRenderer>(l_marker.gameObject, "ChildSpriteRenderer");
            GoalPathElement_Com l_ring = Child<GoalPathElement_Com>(l_path.InGameUsePathRootTransform.gameObject, "Ring" + i, typeof(BoxCollider));
            l_ring.ChildSpriteRenderer = Child<SpriteRenderer>(l_ring.gameObject, "ChildSpriteRenderer");
            l_ring.ChildLineSpriteRenderer = Child<SpriteRenderer>(l_ring.gameObject, "ChildLineSpriteRenderer");
            l_ring.GetComponent<BoxCollider>().size = new Vector3(1.8f, 1.8f, 0.02f);
            l_marker.transform.localPosition = l_ring.transform.localPosition = new Vector3(0f, 2f, -0.5f + 0.2f * i);
            l_path.GoalPathElementComList.Add(l_marker);
            l_path.InGameUsePathElementComList.Add(l_ring);
        }
        l_paths.GetComponent<GoalPathDataManager>().Editor_SetChildGoalPathCom();
        l_path.gameObject.SetActive(false);
        l_effectManager.GoalPathLineEffectList.Add(Child<Transform>(l_effects, "GoalPathLineEffect"));
        l_effectManager.GoalPathLineHitEffectList.Add(Child<Transform>(l_effects, "GoalPathLineHitEffect"));
        GameObject l_camera = Root<CameraManager>(typeof(Camera));
        l_camera.tag = "MainCamera";   // the stage flow: the game camera is the main one (the added score's label)
        GameObject l_ui = Root<csUIControl>();
        // The lobby, away from the pitch: the room camera's views (0 start, 1 room, 2 kicker, 3 ball, 4 stadium) and
        // what each looks at; the ball and the kicker that a tap takes it to, each with a collider on the object
        // named as csClickCollision compares; their shops (the buttons call the panels' handlers).
        GameObject l_lobby = Child<csList_Cam_Taget>(l_ui, "Lobby").gameObject;
        l_lobby.transform.position = new Vector3(100, 0, 0);
        csList_Cam_Taget l_views = l_lobby.GetComponent<csList_Cam_Taget>();
        l_views.Cams = Children<Transform>(l_lobby, "Cam", 5);
        l_views.Targets = Children<Transform>(l_lobby, "Target", 5);
        Vector3[] l_at = { new Vector3(0, 1, 0), new Vector3(0, 1, 0), new Vector3(1, 1.5f, 3), new Vector3(-1, 0.5f, 3), new Vector3(0, 6, -6) };
        Vector3[] l_look = { new Vector3(0, 1, 5), new Vector3(0, 1, 5), new Vector3(1, 1, 5), new Vector3(-1, 0.25f, 5), new Vector3(0, 0, 5) };
        for (int i = 0; i < 5; i++)
        {
            l_views.Cams[i].localPosition = l_at[i];
            l_views.Targets[i].localPosition = l_look[i];
        }
        csCameraEventMovement l_roomCam = Child<csCameraEventMovement>(l_ui, "CamRoomMov", typeof(Camera));
        l_roomCam.transform.position = l_views.Cams[1].position;
        Inspector(l_ui.GetComponent<csUIControl>(), "CamRoomMov", l_roomCam);
        csList_Ball_Player l_models = l_lobby.AddComponent<csList_Ball_Player>();
        csClickCollision l_ball = Child<csClickCollision>(l_lobby, "Ball", typeof(SphereCollider));
        l_ball.transform.localPosition = l_look[3];
        l_ball.targetCamera = eCam.Ball;
        csClickCollision l_kicker = Child<csClickCollision>(l_lobby, "Player", typeof(BoxCollider));
        l_kicker.transform.localPosition = l_look[2];
        l_kicker.targetCamera = eCam.Player;
        l_ball.Cam = l_kicker.Cam = l_roomCam.GetComponent<Camera>();
        l_models.Ball = l_ball.gameObject;
        l_models.Player = l_kicker.gameObject;
        Child<BallPanelUI_Com>(l_lobby, "BallPanel");
        Child<MemberPanelUI_Com>(l_lobby, "MemberPanel");
        // The kicker's shop dresses the wall from the mission slots (34, as getMission1 fills them) before any stage.
        l_mission.curMission = new int[34];
        Wall l_wallPlayers = l_wall.GetComponent<Wall>();
        l_wallPlayers.ClothMaterial = new Material(Shader.Find("Standard"));
        l_wallPlayers.SkinMaterial = new Material(Shader.Find("Standard"));
        l_wallPlayers.ShoesMaterial = new Material(Shader.Find("Standard"));
        // The message boxes' canvas under the UI, with its box prefab (an inactive template).
        ModalTopCanvas l_modal = Child<ModalTopCanvas>(l_ui, "ModalTopCanvas");
        MessageBox l_box = Child<MessageBox>(l_modal.gameObject, "BGModalMessageBox");
        l_modal.BGModalMessageBox = l_box;
        l_box.gameObject.SetActive(false);
        l_box.OKButtonType = Child<Button>(l_box.gameObject, "OKButtonType");
        l_box.CancelButtonType = Child<Button>(l_box.gameObject, "CancelButtonType");
        l_box.IgnorButtonType = Child<Button>(l_box.gameObject, "IgnorButtonType");
        Child<Text>(l_box.OKButtonType.gameObject, "Label");
        Child<Text>(l_box.CancelButtonType.gameObject, "Label");
        Child<Text>(l_box.IgnorButtonType.gameObject, "Label");
        l_modal.LoadingModalBox = Child<LoadingBox>(l_modal.gameObject, "LoadingModalBox");
        l_modal.LoadingModalBox.gameObject.SetActive(false);
        // The developer panels: nothing opens them in code, so they wait hidden in the UI until a developer shows them.
        GameObject[] l_devPanels = { Child<DevelopPanelUI_Com>(l_ui, "DevelopPanel").gameObject, Child<Develop2PanelUI_Com>(l_ui, "Develop2Panel").gameObject };
        Array.ForEach(l_devPanels, p_panel => p_panel.SetActive(false));
        // The stage flow: the stage list's row prototype (four stage buttons, three stars each), the countdown
        // panel on cs321Ok, the success panel on its component, with three stars and its own counters.
        csUIControl l_uiScene = l_ui.GetComponent<csUIControl>();
        ScrollPagePanelUI_Com l_page = l_uiScene._ScrollPage = Child<ScrollPagePanelUI_Com>(l_ui, "_ScrollPage");
        l_page.ChildInfiniteScroll = Child<InfiniteScroll>(l_page.gameObject, "ChildInfiniteScroll", typeof(InGameScrollItemContaner_Com));
        l_page.ChildInfiniteScroll.itemPrototype = Child<RectTransform>(l_page.ChildInfiniteScroll.gameObject, "itemPrototype");
        l_page.ChildRowItemCom = Child<InGameScrollRowItem_Com>(l_page.ChildInfiniteScroll.itemPrototype.gameObject, "RowItem");
        for (int i = 0; i < 4; i++)
        {
            l_page.ChildRowItemCom.ChildBTNList.Add(Child<csLevel1Panel>(l_page.ChildRowItemCom.gameObject, "Stage" + i, typeof(Button)));
            l_page.ChildRowItemCom.ChildBTNList[i].StarImageList.AddRange(Children<Image>(l_page.ChildRowItemCom.ChildBTNList[i].gameObject, "Star", 3));
        }
        l_uiScene._3210 = (l_uiScene.cs321 = Child<cs321Ok>(l_ui, "_3210")).gameObject;
        l_uiScene._MissionSuccess = (l_uiScene._MissionSuccessCom = Child<MissionSuccessPanel_Com>(l_ui, "_MissionSuccess")).gameObject;
        l_uiScene._MissionSuccessCom.StarImageList.AddRange(Children<Image>(l_uiScene._MissionSuccess, "StarImage", 3));
        MissionSuccessAniPanelUI_Com l_ani = l_uiScene._MissionSuccessCom.MissionAniPanelUICom = Child<MissionSuccessAniPanelUI_Com>(l_uiScene._MissionSuccess, "MissionAniPanelUICom");
        for (int i = 0; i < 3; i++)
        {
            l_ani.StarDoAniRectList.Add(Child<DOTweenAnimation>(l_ani.gameObject, "Star" + i, typeof(Image)));
            l_ani.m_StarImageList.Add(l_ani.StarDoAniRectList[i].GetComponent<Image>());
            l_ani.m_StarGuideRectList.Add(Child<RectTransform>(l_ani.gameObject, "StarGuide" + i));
        }
        l_ani.ScoreTweenLabel = Child<csCountingTween>(l_ani.gameObject, "ScoreTweenLabel");
        l_ani.SuccesGoldTweenLabel = Child<csCountingTween>(l_ani.gameObject, "SuccesGoldTweenLabel");
        // The match: the lobby's and the result's two player cards, the HUD's score counters on their own labels,
        // a goal/miss pop-up for each side; the flags the cards show, by country code.
        MultiPanelUI_Com l_lobbyUI = l_uiScene.MultiPanelUICom = Child<MultiPanelUI_Com>(l_ui, "MultiPanelUICom");
        l_lobbyUI.PlayerInfoPanelUICom = Child<MultiPlayerInfoPanelUI_Com>(l_lobbyUI.gameObject, "PlayerInfoPanelUICom");
        l_lobbyUI.OtherInfoPanelUICom = Child<MultiPlayerInfoPanelUI_Com>(l_lobbyUI.gameObject, "OtherInfoPanelUICom");
        MultiPlayResultPanelUI_Com l_resultUI = l_uiScene.MultiResultUICom = Child<MultiPlayResultPanelUI_Com>(l_ui, "MultiResultUICom");
        l_resultUI.MyPlayerResultInfoCom = Child<MultiResultInfoPanelUI_Com>(l_resultUI.gameObject, "MyPlayerResultInfoCom");
        l_resultUI.OtherPlayerResultInfoCom = Child<MultiResultInfoPanelUI_Com>(l_resultUI.gameObject, "OtherPlayerResultInfoCom");
        PlayingPanel_Com l_hud = l_uiScene._PlayingUI = Child<PlayingPanel_Com>(l_ui, "_PlayingUI");
        l_hud.MultiMyScoreTweenLabel = Child<csCountingTween>(l_hud.gameObject, "MultiMyScoreLabel", typeof(Text));
        l_hud.MultiOtherScoreTweenLabel = Child<csCountingTween>(l_hud.gameObject, "OtherScoreLabel", typeof(Text));
        l_hud.MultiMyScoreLabel = l_hud.MultiMyScoreTweenLabel.CountLabel = l_hud.MultiMyScoreTweenLabel.GetComponent<Text>();
        l_hud.OtherScoreLabel = l_hud.MultiOtherScoreTweenLabel.CountLabel = l_hud.MultiOtherScoreTweenLabel.GetComponent<Text>();
        l_hud.PlayerGoalMisNotiCom = Child<MultiGoalMissNotiMessage_Com>(l_hud.gameObject, "PlayerGoalMisNotiCom");
        l_hud.OtherPlayerGoalMisNotiCom = Child<MultiGoalMissNotiMessage_Com>(l_hud.gameObject, "OtherPlayerGoalMisNotiCom");
        SpriteManager.ItemSpirteInList l_flags = new SpriteManager.ItemSpirteInList { LabelName = "Flag" };
        Root<SpriteManager>().GetComponent<SpriteManager>().AllItemSpriteList.Add(l_flags);
        foreach (string l_code in new HashSet<string>(PlayerDataManager.RandomFlagSpriteNameArr))
        {
            Sprite l_flag = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
            l_flag.name = l_code;
            l_flags.ItemSpriteList.Add(l_flag);
        }
        EngineHost.LoadScene(Root<RootStartManager>(), l_static, l_mission.gameObject, l_ui, Root<NewSoundManager>(),
            l_solteRo, Root<GoalDetermine>(), Root<BallTarget>(), l_wall, l_keeper, l_camera, Root<SlowMotion>(), l_effects,
            Root<SolteroBillingManager>(), Root<GoalKeeperDataManager>(), Root<CameraShakeManager>());
        // Links that the scripts first read in Start.
        l_uiScene._ScrollPage.DF_LangTitleLabel = Children<Text>(l_uiScene._ScrollPage.gameObject, "DF_LangTitleLabel", 14);
        l_uiScene._TopBarUI.SaleImg = Objects(l_uiScene._TopBarUI.gameObject, "SaleImg", 2);
        // The gold shop's sale badges.
        l_uiScene.BuyGoldPanelUICom.SaleImg = Objects(l_uiScene.BuyGoldPanelUICom.gameObject, "SaleImg", 2);
        // The developer panels' sliders reach every tuning value (Unity's default range is 0..1).
        Array.ForEach(l_devPanels, p_panel => Array.ForEach(p_panel.GetComponentsInChildren<Slider>(true), p_slider => p_slider.maxValue = 50f));
        // The options: the sound toggles (the options' own and the pause's) call the options' handlers.
        l_uiScene._Option.BGMToggleBtn.onValueChanged.AddListener(l_uiScene._Option._On_ChangeBGMTlg);
        l_uiScene._Option.EffectToggleBtn.onValueChanged.AddListener(l_uiScene._Option._On_ChangeEffectTlg);
        l_uiScene._Pause.BGMSoundTlg.onValueChanged.AddListener(l_uiScene._Option._On_ChangeBGMTlg);
        l_uiScene._Pause.EffectSoundTlg.onValueChanged.AddListener(l_uiScene._Option._On_ChangeEffectTlg);
        // The stage flow: the success panel's counters count on its labels.
        l_ani.ScoreTweenLabel.CountLabel = l_ani.ScoreLabel;
        l_ani.SuccesGoldTweenLabel.CountLabel = l_ani.SuccesGoldLabel;
        PlayingPanel_Com l_playing = l_hud;
        // The bonus round: the ball's renderers that a hit hides; Play on the bonus intro starts the round with the
        // playing panel in its bonus layout.
        l_csStatic.Bonus.BallRenderer = l_csStatic.shootai.gameObject.AddComponent<MeshRenderer>();
        l_csStatic.Bonus.BShadowRenderer = Child<MeshRenderer>(l_csStatic.shootai.gameObject, "Shadow");
        l_uiScene._MinigameUI.BonusMissAniPanelUICom.PlayBTN.onClick.AddListener(l_uiScene.selectPlayingBonus);
        l_uiScene._MinigameUI.BonusMissAniPanelUICom.PlayBTN.onClick.AddListener(l_playing.SetVisiblSettingBonusModePanelCom);
        // The stage flow: the skill buttons' on and off backgrounds.
        l_playing.FireBallBTNBacgGround = Objects(l_playing.FireBallBTN.gameObject, "FireBallBTNBacgGround", 2);
        l_playing.Score2XBTNBacgGround = Objects(l_playing.Score2XBTN.gameObject, "Score2XBTNBacgGround", 2);
        l_playing.BigBallBTNBacgGround = Objects(l_playing.BigBallBTN.gameObject, "BigBallBTNBacgGround", 2);
        // The skills: the big-ball button calls its skill's handler.
        l_playing.BigBallBTN.onClick.AddListener(l_playing._On_PowerSkillClick);
        // The skills: the skill banner's image and its six sprite slots, the buy panel's three skill pictures
        // (slots without art: nothing is drawn), the ball at its normal size and its skill looks (0 fire, 1 double score).
        l_playing.FireShootPanelCom.BGImage.Add(Child<Image>(l_playing.FireShootPanelCom.gameObject, "BGImage"));
        l_playing.FireShootPanelCom.BGImageTwo.AddRange(new Sprite[6]);
        l_playing.MemBuyItemPanel.SkillImgList = new Sprite[3];
        l_csStatic.shootai.transform.localScale = new Vector3(0.04302292f, 0.04302292f, 0.04302292f);
        l_csStatic.shootai.BallChangeEffects = Objects(l_csStatic.shootai.gameObject, "BallChangeEffect", 2);
        // The match: the goal and miss images of each side's pop-up wait hidden until it shows one.
        foreach (MultiGoalMissNotiMessage_Com l_popup in new[] { l_playing.PlayerGoalMisNotiCom, l_playing.OtherPlayerGoalMisNotiCom })
        {
            l_popup.BGGoal.gameObject.SetActive(false);
            l_popup.BGMiss.gameObject.SetActive(false);
        }
    }

    static GameObject Root<T>(params Type[] p_more) where T : Component
    {
        GameObject l_root = new GameObject(typeof(T).Name, p_more);
        l_root.AddComponent<T>();
        return l_root;
    }

    static T[] Children<T>(GameObject p_parent, string p_name, int p_count) where T : Component
    {
        T[] l_children = new T[p_count];
        for (int i = 0; i < p_count; i++)
        {
            l_children[i] = Child<T>(p_parent, p_name + i);
        }
        return l_children;
    }

    static GameObject[] Objects(GameObject p_parent, string p_name, int p_count)
    {
        return Array.ConvertAll(Children<Transform>(p_parent, p_name, p_count), p_child => p_child.gameObject);
    }

    static T Child<T>(GameObject p_parent, string p_name, params Type[] p_more) where T : Component
    {
        GameObject l_child = new GameObject(p_name, p_more);
        l_child.transform.SetParent(p_parent.transform, false);
        return l_child.GetComponent<T>() ?? l_child.AddComponent<T>();
    }

    /// <summary>A value the scene's inspector holds in a field the scripts keep protected.</summary>
    static void Inspector(object p_target, string p_field, object p_value)
    {
        p_target.GetType().GetField(p_field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .SetValue(p_target, p_value);
    }

    static void Main(string[] p_args)
    {
        EngineHost.PersistentDataPath = Path.Combine(AppContext.BaseDirectory, "persistent");
        EngineHost.Reset();
        LoadScene();
        float l_seconds = p_args.Length > 0 ? float.Parse(p_args[0]) : 10f;
        for (float l_time = 0; l_time < l_seconds && !EngineHost.QuitRequested; l_time += 1f)
        {
            EngineHost.RunSeconds(1f);
        }
        Application.Quit();
        GameServer.Stop();
    }
}
