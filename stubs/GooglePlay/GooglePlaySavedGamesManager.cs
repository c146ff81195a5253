// Stand-in for Google Play saved games (GooglePlaySavedGamesManager, GooglePlayResult,
// GP_SpanshotLoadResult, GP_Snapshot, GP_SnapshotMeta, GP_SnapshotConflict): no cloud. Each
// snapshot is a JSON file in Application.persistentDataPath/GooglePlaySnapshots, so a save can be
// loaded back, also by a later run. Answers come at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class GooglePlayResult
{
    public bool IsSucceeded;
}

public class GP_SnapshotMeta
{
    public string Title = string.Empty;
    public string Description = string.Empty;
    public string CoverImageUrl = string.Empty;
    public long LastModifiedTimestamp;
    public long TotalPlayedTime;
}

public class GP_Snapshot
{
    public GP_SnapshotMeta meta = new GP_SnapshotMeta();
    public string stringData = string.Empty;
}

public class GP_SpanshotLoadResult : GooglePlayResult
{
    public string Message = string.Empty;
    public GP_Snapshot Snapshot;
}

/// <summary>Never raised: one device holds one copy of each snapshot.</summary>
public class GP_SnapshotConflict
{
    public GP_Snapshot Snapshot;
    public GP_Snapshot ConflictingSnapshot;

    public void Resolve(GP_Snapshot p_snapshot)
    {
        GooglePlaySavedGamesManager.Write(p_snapshot);
    }
}

public class GooglePlaySavedGamesManager
{
    /// <summary>
    /// Never raised here, because there is no saved-games picker whose new-save button would
    /// request it.
    /// </summary>
    public static event Action ActionNewGameSaveRequest = delegate { };
    public static event Action<GP_SpanshotLoadResult> ActionGameSaveLoaded = delegate { };
    public static event Action<GP_SpanshotLoadResult> ActionGameSaveResult = delegate { };
    public static event Action<GP_SnapshotConflict> ActionConflict = delegate { };
    public static event Action<GooglePlayResult> ActionAvailableGameSavesLoaded = delegate { };

    static readonly JsonSerializerOptions m_Json = new JsonSerializerOptions { IncludeFields = true };

    public readonly List<GP_SnapshotMeta> AvailableGameSaves = new List<GP_SnapshotMeta>();

    static string Folder { get { return Path.Combine(Application.persistentDataPath, "GooglePlaySnapshots"); } }

    static string FileOf(string p_name) { return Path.Combine(Folder, p_name + ".json"); }

    internal static void Write(GP_Snapshot p_snapshot)
    {
        Directory.CreateDirectory(Folder);
        File.WriteAllText(FileOf(p_snapshot.meta.Title), JsonSerializer.Serialize(p_snapshot, m_Json));
    }

    static GP_Snapshot Read(string p_file)
    {
        return JsonSerializer.Deserialize<GP_Snapshot>(File.ReadAllText(p_file), m_Json);
    }

    /// <summary>The cover picture is not kept: the snapshot file holds the meta and the data.</summary>
    public void CreateNewSnapshot(string p_name, string p_description, Texture2D p_cover, string p_data, long p_playedTime)
    {
        GP_Snapshot l_snapshot = new GP_Snapshot { stringData = p_data };
        l_snapshot.meta.Title = p_name;
        l_snapshot.meta.Description = p_description;
        l_snapshot.meta.TotalPlayedTime = p_playedTime;
        l_snapshot.meta.LastModifiedTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        Write(l_snapshot);
        Debug.LogFormat("GooglePlay: snapshot {0} saved", p_name);
        ActionGameSaveResult(new GP_SpanshotLoadResult { IsSucceeded = true, Message = "Saved", Snapshot = l_snapshot });
    }

    public void LoadSpanshotByName(string p_name)
    {
        GP_SpanshotLoadResult l_result = new GP_SpanshotLoadResult();
        if (File.Exists(FileOf(p_name)))
        {
            l_result.Snapshot = Read(FileOf(p_name));
            l_result.IsSucceeded = true;
            l_result.Message = "Loaded";
        }
        else
        {
            l_result.Message = "No snapshot named " + p_name;
        }
        Debug.LogFormat("GooglePlay: snapshot {0}: {1}", p_name, l_result.Message);
        ActionGameSaveLoaded(l_result);
    }

    public void LoadAvailableSavedGames()
    {
        AvailableGameSaves.Clear();
        AvailableGameSaves.AddRange(ReadAllMeta());
        ActionAvailableGameSavesLoaded(new GooglePlayResult { IsSucceeded = true });
    }

    /// <summary>No picker to show: the saves are listed in the log.</summary>
    public void ShowSavedGamesUI(string p_title, int p_maxNumberOfSavedGamesToShow, bool p_allowAddButton, bool p_allowDelete)
    {
        // The count limit and the add and delete flags are ignored, and every save is logged; the
        // Google Play picker caps its list and shows those buttons.
        foreach (GP_SnapshotMeta l_meta in ReadAllMeta())
        {
            Debug.LogFormat("GooglePlay saved games UI ({0}): {1}", p_title, l_meta.Title);
        }
    }

    static List<GP_SnapshotMeta> ReadAllMeta()
    {
        List<GP_SnapshotMeta> l_metas = new List<GP_SnapshotMeta>();
        if (Directory.Exists(Folder))
        {
            foreach (string l_file in Directory.GetFiles(Folder, "*.json"))
            {
                l_metas.Add(Read(l_file).meta);
            }
        }
        return l_metas;
    }
}
