// Stand-in for Google Play Games' player, achievements and leaderboards (GooglePlayManager,
// GooglePlayerTemplate): no Google account. The signed-in player is a local one without a photo;
// achievement steps and leaderboard scores are kept in memory (public, for tests) and logged.
using System;
using System.Collections.Generic;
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
    public readonly Dictionary<string, int> AchievementSteps = new Dictionary<string, int>();
    public readonly Dictionary<string, long> LeaderboardScores = new Dictionary<string, long>();
    GooglePlayerTemplate m_Player;

    public GooglePlayerTemplate player { get { return m_Player; } }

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
        int l_steps;
        AchievementSteps.TryGetValue(p_achievementId, out l_steps);
        AchievementSteps[p_achievementId] = Math.Max(l_steps, p_steps);
        Debug.LogFormat("GooglePlay: achievement {0} at {1} steps", p_achievementId, AchievementSteps[p_achievementId]);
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
        long l_best;
        LeaderboardScores.TryGetValue(p_leaderboardId, out l_best);
        LeaderboardScores[p_leaderboardId] = Math.Max(l_best, p_score);
        Debug.LogFormat("GooglePlay: leaderboard {0} score {1}", p_leaderboardId, LeaderboardScores[p_leaderboardId]);
    }

    public void ShowAchievementsUI()
    {
        foreach (KeyValuePair<string, int> l_pair in AchievementSteps)
        {
            Debug.LogFormat("GooglePlay achievements UI: {0} {1}", l_pair.Key, l_pair.Value);
        }
    }

    public void ShowLeaderBoardsUI()
    {
        foreach (KeyValuePair<string, long> l_pair in LeaderboardScores)
        {
            Debug.LogFormat("GooglePlay leaderboards UI: {0} {1}", l_pair.Key, l_pair.Value);
        }
    }
}
