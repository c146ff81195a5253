/*
 * Sends gameplay analytics events through GoogleAnalytics from an object created with
 * Singleton_Mono_NotDestroy. Tracking starts in Awake, which Unity runs before Start, so the
 * opening page hit is sent after tracking has begun. The stage methods send the stage number as
 * text; the multi-game methods send fixed action names.
 */
using UnityEngine;

public class FingerSoccerAnalyticsManager : Singleton_Mono_NotDestroy<FingerSoccerAnalyticsManager>
{
    void Awake()
    {
        GoogleAnalytics.StartTracking();
    }
    void Start()
    {
        GoogleAnalytics.Client.SendPageHit("inGameBegin", "start");
    }

    public void StartInGame(int p_stage)
    {
        GoogleAnalytics.Client.SendEventHit("Ingame", p_stage.ToString());
    }

    public void LeaveInGameStage(int p_stage)
    {
        GoogleAnalytics.Client.SendEventHit("LeaveIngame", p_stage.ToString());
    }

    public void ContinueFailGameStage(int p_stage, int p_count)
    {
        // The stage is sent as text, and the continue count goes in the numeric last argument
        // after an empty string.
        GoogleAnalytics.Client.SendEventHit("ContinueStage", p_stage.ToString(), "", p_count);
    }

    public void FailInGameStage(int p_stage)
    {
        GoogleAnalytics.Client.SendEventHit("Stage", "FAIL", p_stage.ToString());
    }

    public void SuccessedInGameStage(int p_stage)
    {
        GoogleAnalytics.Client.SendEventHit("Stage", "SUCCESS", p_stage.ToString());
    }

    public void SuccessedInMultiGameBotStart()
    {
        GoogleAnalytics.Client.SendEventHit("MultiGame", "BotStart");
    }

    public void SuccessedInMultiGameUserStart()
    {
        GoogleAnalytics.Client.SendEventHit("MultiGame", "UserStart");
    }

    public void SuccessedInMultiGameWin()
    {
        GoogleAnalytics.Client.SendEventHit("MultiGame", "Win");
    }
    public void SuccessedInMultiGameLose()
    {
        GoogleAnalytics.Client.SendEventHit("MultiGame", "Lose");
    }
    public void SuccessedInMultiGameDraw()
    {
        GoogleAnalytics.Client.SendEventHit("MultiGame", "Draw");
    }




    public void ShowADMobClick(int p_stage = -1)
    {
        // When called without a stage, this sends "-1".
        GoogleAnalytics.Client.SendEventHit("AdMob", p_stage.ToString() );
    }

    public void CompletADMob()
    {

    }

}
