using UnityEngine;

/// <summary>
/// The game's side of Google Play: signs in (by itself at start unless the player signed out),
/// refreshes the option and multiplay panels when the connection changes, runs the multiplay,
/// save or load request that waited for the sign-in, and reports the achievements and the stage
/// leaderboard.
/// </summary>
public class FingerSoccerGooglePlayManager : Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>
{
    // The game's own names for its achievements and its leaderboard.
    protected const string AchievementStage = "achievement_stage";
    protected const string AchievementMultiScore = "achievement_multi_score";
    protected const string AchievementMultiPlayTime = "achievement_multi_play_time";
    protected const string AchievementMultiWin = "achievement_multi_win";
    protected const string LeaderboardStage = "leaderboard_stage";

    protected const string AutoLoginKey = "GoogleAutoLogin";

    /// <summary>
    /// Requests made while signed out; the one set runs when the player connects.
    /// </summary>
    public bool tryMulti = false;
    public bool trySave = false;
    public bool tryLoad = false;

    [SerializeField]
    protected FingerSoccerRTMGooglePlayManager m_FingerSoccerRTM;
    bool m_ISListenersAdded = false;

    public FingerSoccerRTMGooglePlayManager FingerSoccerRTM
    {
        get
        {
            // The scene's component; a manager made outside a scene load carries its own.
            if (m_FingerSoccerRTM == null)
            {
                m_FingerSoccerRTM = FindObjectOfType<FingerSoccerRTMGooglePlayManager>();
                if (m_FingerSoccerRTM == null)
                {
                    m_FingerSoccerRTM = gameObject.AddComponent<FingerSoccerRTMGooglePlayManager>();
                }
            }
            return m_FingerSoccerRTM;
        }
    }

    public void InitSetConnectGooglePlay()
    {
        AddListeners();

        // Auto login stays on until the player signs out or a sign-in is left unfinished.
        if (PlayerPrefs.GetInt(AutoLoginKey, 1) == 1)
        {
            SetConncetPlay();
        }
    }

    /// <summary>
    /// The connection answers later, so flags the caller sets after this call are seen then.
    /// </summary>
    public void SetConncetPlay()
    {
        AddListeners();
        SA_Singleton<GooglePlayConnection>.Instance.Connect();
    }

    public void SetDisConnectPlay()
    {
        setAutoLogin(false);
        SA_Singleton<GooglePlayConnection>.Instance.Disconnect();
    }

    public void setAutoLogin(bool p_flag)
    {
        PlayerPrefs.SetInt(AutoLoginKey, p_flag ? 1 : 0);
    }

    private void AddListeners()
    {
        if (m_ISListenersAdded)
        {
            return;
        }

        GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
        GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;
        m_ISListenersAdded = true;
    }

    private void OnDestroy()
    {
        GooglePlayConnection.ActionPlayerConnected -= OnPlayerConnected;
        GooglePlayConnection.ActionPlayerDisconnected -= OnPlayerDisconnected;
    }

    private void OnPlayerConnected()
    {
        setAutoLogin(true);
        csStatic.instance.ui._Option.UpdateGooglePlay();
        csStatic.instance.ui.MultiPanelUICom.UpdateUIGooglePlay();

        // Each of these clears its own flag now that the player is connected.
        if (tryMulti)
        {
            csStatic.instance.ui.SetSelectMultiPanel();
        }
        if (trySave)
        {
            csStatic.instance.ui._Option._On_SaveBTNClick();
        }
        if (tryLoad)
        {
            csStatic.instance.ui._Option._On_LoadBTNClick();
        }
    }

    private void OnPlayerDisconnected()
    {
        csStatic.instance.ui._Option.UpdateGooglePlay();
        csStatic.instance.ui.MultiPanelUICom.UpdateUIGooglePlay();
    }

    //==========[Achievements and leaderboard]
    // Callers pass running totals (highest stage, matches played, matches won), so those steps
    // are set to the total, never added.

    public void SetINCrementAchievement(int p_maxstageindex)
    {
        SA_Singleton<GooglePlayManager>.Instance.SetStepsImmediately(AchievementStage, p_maxstageindex);
    }

    public void SetUpdateStageScore()
    {
        SA_Singleton<GooglePlayManager>.Instance.SubmitScoreById(LeaderboardStage, Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex);
    }

    /// <summary>
    /// One match's score, added to the points of all matches.
    /// </summary>
    public void SetINCrementAchievementMutiScore(int p_score)
    {
        SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById(AchievementMultiScore, p_score);
    }

    public void SetINCrementAchievementMutiPlayTime(int p_playcount)
    {
        SA_Singleton<GooglePlayManager>.Instance.SetStepsImmediately(AchievementMultiPlayTime, p_playcount);
    }

    public void SetINCrementAchievementMutiWin(int p_wincount)
    {
        SA_Singleton<GooglePlayManager>.Instance.SetStepsImmediately(AchievementMultiWin, p_wincount);
    }

    /// <summary>
    /// Signed out, the button signs in instead of showing the list.
    /// </summary>
    public void ShowAchievementsUI()
    {
        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
            SetConncetPlay();
            return;
        }
        SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
    }

    public void ShowGoogle_Ranking()
    {
        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
            SetConncetPlay();
            return;
        }
        SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
    }
}
