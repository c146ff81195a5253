using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the game from the start, in its own temporary folder (a later run may reuse it).</summary>
public sealed class GameRun : IDisposable
{
    public readonly string Folder;

    // Each test process keeps its runs' folders under one of its own, gone when the process ends.
    static readonly string s_Root = Path.Combine(Path.GetTempPath(), "gamerun-" + Environment.ProcessId);

    static GameRun()
    {
        AppDomain.CurrentDomain.ProcessExit += (p_sender, p_args) => Directory.Delete(s_Root, true);
    }

    public GameRun(string p_folder = null)
    {
        Folder = p_folder ?? Path.Combine(s_Root, Guid.NewGuid().ToString("N"));
        EngineHost.PersistentDataPath = Folder;
        EngineHost.Reset();
        // A new process: no handler of an earlier run stays on the game's and the stand-ins' static events.
        foreach (Type l_type in typeof(csStatic).Assembly.GetTypes())
        {
            foreach (EventInfo l_event in l_type.GetEvents(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                FieldInfo l_field = l_type.GetField(l_event.Name, BindingFlags.Static | BindingFlags.NonPublic);
                if (l_field != null && !l_type.ContainsGenericParameters)
                {
                    l_field.SetValue(null, null);
                }
            }
        }
        GameStart.LoadScene();
    }

    public void Seconds(float p_seconds)
    {
        EngineHost.RunSeconds(p_seconds);
    }

    /// <summary>Steps frames until p_done holds, failing the test after p_seconds.</summary>
    public void Until(Func<bool> p_done, float p_seconds = 10f)
    {
        for (float l_time = 0f; l_time < p_seconds && !p_done(); l_time += EngineHost.FrameTime)
        {
            EngineHost.Step();
        }
        Assert.True(p_done(), "timed out");
    }

    /// <summary>The main menu after the start, the daily gift taken if it is offered.</summary>
    public GameRun Menu()
    {
        Until(() => UI._TopBarUI.gameObject.activeSelf && Time.time > 1f);
        if (UI.DailyGiftPanelUICom.gameObject.activeSelf)
        {
            UI.DailyGiftPanelUICom._On_OKBTNClickEvent();
            Seconds(1);
        }
        return this;
    }

    /// <summary>
    /// From the main menu as the player goes (the daily gift taken if it is offered): taps stage p_index in the
    /// stage list, which takes its entry fee, presses Play on the mission intro and returns once the countdown
    /// is over and the ball is ready for a swipe.
    /// </summary>
    public void StartStage(int p_index)
    {
        Menu();
        csLevel1Panel l_stage = Array.Find(UnityEngine.Object.FindObjectsOfType<csLevel1Panel>(), p_stage => p_stage.MapIndexNum == p_index);
        l_stage.GetComponent<Button>().onClick.Invoke();
        Until(() => UI._MissionBegin.gameObject.activeInHierarchy);
        UI._MissionBegin._On_PlayClick();
        Until(() => !UI.cs321.ing && UI.ISShootEnable && UI._PlayingUI.gameObject.activeInHierarchy);
    }

    // Swipe ends from the ball at the screen's foot (720x1280): the goal's centre, its top-left corner, wide.
    public static readonly Vector2 Centre = new Vector2(360f, 840f);
    public static readonly Vector2 TopLeft = new Vector2(91f, 1096f);
    public static readonly Vector2 Wide = new Vector2(680f, 840f);

    /// <summary>A swipe from the ball to p_to; returns once the shot's end is handled.</summary>
    public void Shoot(Vector2 p_to)
    {
        EngineHost.Swipe(new Vector2(360f, 200f), p_to, 8);
        Until(() => !ShootAI.shareAI.IsShoot);
    }

    /// <summary>The scene's panels and managers, as the game reaches them.</summary>
    public static csUIControl UI
    {
        get { return csStatic.instance.ui; }
    }

    public static PlayerDataManager Data
    {
        get { return Singleton_Mono<PlayerDataManager>.GetI; }
    }

    public void Dispose()
    {
        Application.Quit();
        // The job ran through the scene without an exception logged on the way, but for the Java plugins' that
        // can't be made off a phone.
        Assert.DoesNotContain(EngineHost.LogLines, p_line => p_line.StartsWith("Exception") && !p_line.Contains("no Java VM"));
    }
}
