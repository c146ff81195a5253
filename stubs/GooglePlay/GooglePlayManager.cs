// Stand-in for Google Play Games' player, achievements and leaderboards (GooglePlayManager,
// GooglePlayerTemplate): no Google account. The signed-in player is a local one without a photo;
// achievement steps and leaderboard scores are JSON files in Application.persistentDataPath (read
// back by a later run, public for tests) and logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class GooglePlayerTemplate
{
    public event Action<Texture2D, GooglePlayerTemplate> BigPhotoLoaded = delegate { };
    public event Action<Texture2D, GooglePlayerTemplate> SmallPhotoLoaded = delegate { };

    public readonly string playerId;
    public readonly string name;
    public readonly string iconImageUrl = string.Empty;
    public readonly string hiResImageUrl = string.Empty;
    public Texture2D icon;
    public Texture2D image;

    public GooglePlayerTemplate(string p_playerId, string p_name)
    {
        playerId = p_playerId;
        name = p_name;
    }

    /// <summary>
    /// This stub never sets either URL, so both properties give false for every player. The
    /// plugin's players carry the image URLs from their Google Play profile.
    /// </summary>
    public bool hasIconImage { get { return iconImageUrl.Length > 0; } }
    public bool hasHiResImage { get { return hiResImageUrl.Length > 0; } }

    /// <summary>The local player has no photo, so there is nothing to load.</summary>
    public void LoadImage()
    {
        Debug.LogFormat("GooglePlay: {0} has no photo to load", name);
    }
}

public class GooglePlayManager
{
    public const string LocalPlayerId = "g_local_player";
    public const string LocalPlayerName = "LocalPlayer";

    public readonly Dictionary<string, GooglePlayerTemplate> players = new Dictionary<string, GooglePlayerTemplate>();
    GooglePlayerTemplate m_Player;

    public GooglePlayerTemplate player { get { return m_Player; } }

    public Dictionary<string, int> AchievementSteps { get { return Read<int>("GooglePlayAchievements"); } }

    public Dictionary<string, long> LeaderboardScores { get { return Read<long>("GooglePlayLeaderboards"); } }

    static string FileOf(string p_name) { return Path.Combine(Application.persistentDataPath, p_name + ".json"); }

    static Dictionary<string, T> Read<T>(string p_name)
    {
        string l_file = FileOf(p_name);
        return File.Exists(l_file) ? JsonSerializer.Deserialize<Dictionary<string, T>>(File.ReadAllText(l_file)) : new Dictionary<string, T>();
    }

    static void Write<T>(string p_name, Dictionary<string, T> p_values)
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FileOf(p_name), JsonSerializer.Serialize(p_values));
    }

    internal void SignIn()
    {
        m_Player = new GooglePlayerTemplate(LocalPlayerId, LocalPlayerName);
        players[m_Player.playerId] = m_Player;
    }

    internal void SignOut()
    {
        m_Player = null;
        players.Clear();
    }

    /// <summary>Steps only rise, as the service keeps the highest count set.</summary>
    public void SetStepsImmediately(string p_achievementId, int p_steps)
    {
        Dictionary<string, int> l_all = AchievementSteps;
        int l_steps;
        l_all.TryGetValue(p_achievementId, out l_steps);
        l_all[p_achievementId] = Math.Max(l_steps, p_steps);
        Write("GooglePlayAchievements", l_all);
        Debug.LogFormat("GooglePlay: achievement {0} at {1} steps", p_achievementId, l_all[p_achievementId]);
    }

    public void IncrementAchievementById(string p_achievementId, int p_steps)
    {
        int l_steps;
        AchievementSteps.TryGetValue(p_achievementId, out l_steps);
        SetStepsImmediately(p_achievementId, l_steps + p_steps);
    }

    /// <summary>The board keeps the player's best score.</summary>
    public void SubmitScoreById(string p_leaderboardId, long p_score)
    {
        Dictionary<string, long> l_all = LeaderboardScores;
        long l_best;
        l_all.TryGetValue(p_leaderboardId, out l_best);
        l_all[p_leaderboardId] = Math.Max(l_best, p_score);
        Write("GooglePlayLeaderboards", l_all);
        Debug.LogFormat("GooglePlay: leaderboard {0} score {1}", p_leaderboardId, l_all[p_leaderboardId]);
    }

    /// <summary>
    /// This only logs the stored steps. The real call opens Google Play's achievements screen over
    /// the game.
    /// </summary>
    public void ShowAchievementsUI()
    {
        foreach (KeyValuePair<string, int> l_pair in AchievementSteps)
        {
            Debug.LogFormat("GooglePlay achievements UI: {0} {1}", l_pair.Key, l_pair.Value);
        }
    }

    /// <summary>
    /// This only logs the stored best scores. The real call opens Google Play's leaderboards
    /// screen.
    /// </summary>
    public void ShowLeaderBoardsUI()
    {
        foreach (KeyValuePair<string, long> l_pair in LeaderboardScores)
        {
            Debug.LogFormat("GooglePlay leaderboards UI: {0} {1}", l_pair.Key, l_pair.Value);
        }
    }
}
