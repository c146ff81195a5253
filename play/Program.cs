// The start: builds the first scene's root objects in the engine stand-in, runs its frames and prints the log.
// `dotnet run --project play [seconds]` plays that many seconds (default 10) of the main menu, then quits.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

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
        csMission l_mission = l_static.GetComponent<csStatic>().mis = Root<csMission>().GetComponent<csMission>();
        l_mission.csvMission = Resources.Load<TextAsset>("MissionTable");
        GameObject l_solteRo = Root<SolteRoManager>();
        Inspector(l_solteRo.GetComponent<SolteRoManager>(), "m_SolteRoCongigURL", GameServer.ConfigURL);
        Inspector(l_solteRo.GetComponent<SolteRoManager>(), "m_SolteRoURL", GameServer.UserURL);
        EngineHost.LoadScene(Root<RootStartManager>(), l_static, l_mission.gameObject, Root<csUIControl>(),
            Root<NewSoundManager>(), l_solteRo);
    }

    static GameObject Root<T>() where T : Component
    {
        return new GameObject(typeof(T).Name, typeof(T));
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
