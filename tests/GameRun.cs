using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the game from the start, in its own temporary folder (a later run may reuse it).</summary>
public sealed class GameRun : IDisposable
{
    public readonly string Folder;

    public GameRun(string p_folder = null)
    {
        Folder = p_folder ?? Path.Combine(Path.GetTempPath(), "gamerun-" + Guid.NewGuid().ToString("N"));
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
