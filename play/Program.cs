// The start: builds the first scene's root objects in the engine stand-in, runs its frames and prints the log.
// `dotnet run --project play [seconds]` plays that many seconds (default 10) of the main menu, then quits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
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
        string l_server = GameServer.Start();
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
            Child<Transform>(Child<Transform>(l_csStatic.Bonus.Panel[i], "Back_Quad").gameObject, "Bonus_Sprite");
        }
        l_mission.csvMission = Resources.Load<TextAsset>("MissionTable");
        GameObject l_solteRo = Root<SolteRoManager>();
        Inspector(l_solteRo.GetComponent<SolteRoManager>(), "m_SolteRoCongigURL", GameServer.ConfigURL);
        Inspector(l_solteRo.GetComponent<SolteRoManager>(), "m_SolteRoURL", GameServer.UserURL);
        // The pitch: the goal line's middle at the origin, the ball's target, the wall, the keeper, the cameras.
        GameObject l_wall = Root<Wall>();
        l_wall.tag = "Wall";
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
        GameObject l_ui = Root<csUIControl>();
        // The message boxes' canvas; its background box's prefab is a MessageBox (the field is typed ModalBox).
        GameObject l_modal = Root<ModalTopCanvas>();
        MessageBox l_box = Child<MessageBox>(l_modal, "BGModalMessageBox");
        l_modal.GetComponent<ModalTopCanvas>().BGModalMessageBox = l_box;
        EngineHost.LoadScene(Root<RootStartManager>(), l_static, l_mission.gameObject, l_ui, Root<NewSoundManager>(),
            l_solteRo, Root<GoalDetermine>(), Root<BallTarget>(), l_wall, l_keeper, Root<CameraManager>(typeof(Camera)),
            Root<SlowMotion>(), l_effects, l_modal);
        // Links that the scripts first read in Start.
        csUIControl l_csUI = l_ui.GetComponent<csUIControl>();
        l_csUI._ScrollPage.DF_LangTitleLabel = Children<Text>(l_csUI._ScrollPage.gameObject, "DF_LangTitleLabel", 14);
        l_csUI._TopBarUI.SaleImg = Objects(l_csUI._TopBarUI.gameObject, "SaleImg", 2);
        // The options: the sound toggles (the options' own and the pause's) call the options' handlers.
        l_csUI._Option.BGMToggleBtn.onValueChanged.AddListener(l_csUI._Option._On_ChangeBGMTlg);
        l_csUI._Option.EffectToggleBtn.onValueChanged.AddListener(l_csUI._Option._On_ChangeEffectTlg);
        l_csUI._Pause.BGMSoundTlg.onValueChanged.AddListener(l_csUI._Option._On_ChangeBGMTlg);
        l_csUI._Pause.EffectSoundTlg.onValueChanged.AddListener(l_csUI._Option._On_ChangeEffectTlg);
        // The message box's OK and Cancel buttons carry their labels.
        Child<Text>(l_box.OKButtonType.gameObject, "Label");
        Child<Text>(l_box.CancelButtonType.gameObject, "Label");
        // A stage's playing panel: its skill buttons' two backgrounds each.
        l_csUI._PlayingUI.FireBallBTNBacgGround = Objects(l_csUI._PlayingUI.gameObject, "FireBallBTNBacgGround", 2);
        l_csUI._PlayingUI.Score2XBTNBacgGround = Objects(l_csUI._PlayingUI.gameObject, "Score2XBTNBacgGround", 2);
        l_csUI._PlayingUI.BigBallBTNBacgGround = Objects(l_csUI._PlayingUI.gameObject, "BigBallBTNBacgGround", 2);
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
