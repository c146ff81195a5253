using System;
using System.IO;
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
