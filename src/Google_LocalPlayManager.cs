/*
 * Saves and loads player data as Google Play saved-game snapshots. InitSettingLocalPlayDatas must
 * be called first to subscribe to connection and saved-game events; OnDestroy removes those
 * subscriptions. To save, the MakeScreenshotAndSaveGameData coroutine opens a loading box,
 * serialises PlayerDataManager's data to compressed Base64 and creates a snapshot;
 * ActionGameSaveResult then closes the box and reports the result. To load, DirectLoadPlayerData
 * opens its own box and requests the snapshot by name; ActionGameSaveLoaded closes that box and
 * parses the data back into PlayerDataManager. When not connected, saving, loading and connecting
 * all hand off to FingerSoccerGooglePlayManager.SetConncetPlay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;

public class Google_LocalPlayManager :Singleton_Mono<Google_LocalPlayManager>
{
    /// <summary>
    /// The load box and the save box are tracked separately, so each result handler closes only its
    /// own box.
    /// </summary>
    private LoadingBox m_LoadingBox;

    private Texture2D m_ScreenShotTexture;

    private LoadingBox m_SaveLoadingBox;

    public static GPConnectionState ConnectState
    {
        get
        {
            return GooglePlayConnection.State;
        }
    }

    /// <summary>
    /// When not connected, nothing is queued; the caller has to save again after connecting.
    /// </summary>
    public void SaveGooglePlayerData()
    {
        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            StartCoroutine(MakeScreenshotAndSaveGameData());
        }
        else
        {
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.SetConncetPlay();
        }
    }

    public void DirectLoadPlayerData()
    {

        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            // Any box still open is closed without its callback before a new one replaces it. A
            // repeated request therefore leaves a single box, and the identity check in
            // LoadingCompleteBox ignores the old one.
            if (m_LoadingBox != null)
            {
                m_LoadingBox.IgnoreCallFNClose();
                m_LoadingBox = null;
            }

            string msg = SmartLocalization.LanguageM.GetTextValue("Loading..");
            // The box is given m_LoadDelaySec, which is 30 seconds. The snapshot arrives through
            // ActionGameSaveLoaded, so InitSettingLocalPlayDatas must already have run.
            m_LoadingBox = ModalTopCanvas.TopLoadingBox(msg, m_LoadDelaySec, false, LoadingCompleteBox, false);

            SA_Singleton<GooglePlaySavedGamesManager>.Instance.LoadSpanshotByName(m_SaveNNoadSnapShotName);
        }
        else
        {
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.SetConncetPlay();
        }
    }

    /// <summary>
    /// Acts only when the box is the current load box. Even then, the time-over branch is empty, so
    /// a timed-out load changes no state here.
    /// </summary>
    protected void LoadingCompleteBox(LoadingBox p_loadingbox)
    {
        if (m_LoadingBox == p_loadingbox)
        {
            if (p_loadingbox.ISTimeOver == true)
            {
            }
        }
    }

    public void DirectGoogleConnect()
    {
        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            return;
        }
        else
        {
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.SetConncetPlay();
        }
    }



    /// <summary>
    /// Each call adds another set of subscriptions, so calling it twice makes every handler run
    /// twice per event.
    /// </summary>
    public void InitSettingLocalPlayDatas()
    {
        GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
        GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;
        GooglePlayConnection.ActionConnectionResultReceived += OnConnectionResult;

        GooglePlaySavedGamesManager.ActionNewGameSaveRequest += ActionNewGameSaveRequest;
        GooglePlaySavedGamesManager.ActionGameSaveLoaded += ActionGameSaveLoaded;
        GooglePlaySavedGamesManager.ActionConflict += ActionConflict;
    }

    /// <summary>
    /// If the connection is not established when this object is destroyed, auto-login is switched
    /// off on the persistent Google Play manager.
    /// </summary>
    private void OnDestroy()
    {
        Debug.LogFormat("Google LocalPlay Destroy : ");
        GooglePlayConnection.ActionPlayerConnected -= OnPlayerConnected;
        GooglePlayConnection.ActionPlayerDisconnected -= OnPlayerDisconnected;
        GooglePlayConnection.ActionConnectionResultReceived -= OnConnectionResult;

        GooglePlaySavedGamesManager.ActionNewGameSaveRequest -= ActionNewGameSaveRequest;
        GooglePlaySavedGamesManager.ActionGameSaveLoaded -= ActionGameSaveLoaded;
        GooglePlaySavedGamesManager.ActionConflict -= ActionConflict;

        if (GooglePlayConnection.State != GPConnectionState.STATE_CONNECTED)
        {
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.setAutoLogin(false);
        }
    }


    /// <summary>
    /// Opens the platform's saved-games screen, listing at most five saves.
    /// </summary>
    private void ShowSavedGamesUI()
    {
        int maxNumberOfSavedGamesToShow = 5;
        SA_Singleton<GooglePlaySavedGamesManager>.Instance.ShowSavedGamesUI("See My Saves", maxNumberOfSavedGamesToShow, true, true);
    }

    public void LoadSavedGames()
    {
        // The handler unsubscribes itself when it runs, so each call gets one callback.
        GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded += ActionAvailableGameSavesLoaded;
        SA_Singleton<GooglePlaySavedGamesManager>.Instance.LoadAvailableSavedGames();
    }


    private void ActionAvailableGameSavesLoaded(GooglePlayResult res)
    {
        GooglePlaySavedGamesManager.ActionAvailableGameSavesLoaded -= ActionAvailableGameSavesLoaded;
        if (res.IsSucceeded)
        {
            foreach (GP_SnapshotMeta meta in SA_Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves)
            {
                Debug.Log("Meta.Title: " + meta.Title);
                Debug.Log("Meta.Description: " + meta.Description);
                Debug.Log("Meta.CoverImageUrl): " + meta.CoverImageUrl);
                Debug.Log("Meta.LastModifiedTimestamp: " + meta.LastModifiedTimestamp);
                Debug.Log("Meta.TotalPlayedTime" + meta.TotalPlayedTime);
            }

            // Only the first available save is offered. An empty list shows no dialog and gives no
            // message.
            if (SA_Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves.Count > 0)
            {
                var meta = SA_Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves[0];

                var dialog = AndroidDialog.Create("Load Snapshot?", "Would you like to load " + meta.Title);
                dialog.ActionComplete += OnSpanshotLoadDialogComplete;
            }
        }
        else
        {
            AndroidMessage.Create("Fail", "Available Game Saves Load failed");
        }
    }

    private void OnSpanshotLoadDialogComplete(AndroidDialogResult res)
    {
        if (res == AndroidDialogResult.YES)
        {
            // Reads the list's first entry again when the answer comes, then requests it by title.
            // The data arrives through ActionGameSaveLoaded.
            GP_SnapshotMeta meta = SA_Singleton<GooglePlaySavedGamesManager>.Instance.AvailableGameSaves[0];
            SA_Singleton<GooglePlaySavedGamesManager>.Instance.LoadSpanshotByName(meta.Title);
        }
    }


    /// <summary>
    /// One name is used both for saving and for DirectLoadPlayerData, so both work on the same
    /// snapshot.
    /// </summary>
    protected string m_SaveNNoadSnapShotName = "FingerSoccer"; // Snap 샷
    /// <summary>
    /// Timeouts given to the save box (45 seconds) and the load box (30 seconds).
    /// </summary>
    private float m_SaveDelaySec = 45.0f;
    private float m_LoadDelaySec = 30.0f;

    /// <summary>
    /// Starts the same save coroutine as SaveGooglePlayerData, but without its connection check.
    /// </summary>
    private void ActionNewGameSaveRequest()
    {
        Debug.Log("New  Game Save Requested, Creating new save..");
        StartCoroutine(MakeScreenshotAndSaveGameData());
        AndroidMessage.Create("Result", "New Game Save Request");
    }

    private void ActionGameSaveLoaded(GP_SpanshotLoadResult result)
    {
        Debug.Log("ActionGameSaveLoaded: " + result.Message);

        // The load box is closed without its callback before the result is handled, whether the
        // load succeeded or failed.
        if (m_LoadingBox != null)
        {
            m_LoadingBox.IgnoreCallFNClose();
        }
        m_LoadingBox = null;

        AndroidNativeUtility.HidePreloader();

        if (result.IsSucceeded == true)
        {
            Debug.Log("Snapshot.Title: " + result.Snapshot.meta.Title);

            // The string is the compressed Base64 that MakeScreenshotAndSaveGameData wrote, so
            // both sides must use the same SimpleJSON encoding.
            var all = SimpleJSON.JSONNode.LoadFromCompressedBase64(result.Snapshot.stringData);

            Singleton_Mono<PlayerDataManager>.GetI.ParserPlayerAllGoogleData(all, true);

            string DefaultTitle = SmartLocalization.LanguageM.GetTextValue("불러오기에 성공하였습니다.");
            string ConfirmBody = SmartLocalization.LanguageM.GetTextValue("알림");
            ModalTopCanvas.OKBGMessageBoxShow(DefaultTitle, ConfirmBody, null, "OK");
        }
        else
        {
            AndroidMessage.Create("Snapshot Load Fail", "Data: " + result.Message);
        }
    }

    private void ActionGameSaveResult(GP_SpanshotLoadResult result)
    {
        // The coroutine subscribes this handler just before each snapshot is created, and it
        // removes itself here, so it handles one result per save.
        GooglePlaySavedGamesManager.ActionGameSaveResult -= ActionGameSaveResult;
        Debug.Log("--------------  ActionGameSaveResult: " + result.Message);

        if (m_ScreenShotTexture != null)
        {
            UnityEngine.Object.Destroy(m_ScreenShotTexture);
            m_ScreenShotTexture = null;
        }

        // This assumes the coroutine opened the save box; it is dereferenced without a null check.
        m_SaveLoadingBox.IgnoreCallFNClose();
        m_SaveLoadingBox = null;

        var desc = string.Empty;

        if (result.IsSucceeded == true)
        {
            desc = "Games Saved: " + result.Snapshot.meta.Title;

            string DefaultTitle = SmartLocalization.LanguageM.GetTextValue("클라우드성공적으로 저장되었습니다.");
            string ConfirmBody = SmartLocalization.LanguageM.GetTextValue("알림");
            ModalTopCanvas.OKBGMessageBoxShow(DefaultTitle, ConfirmBody, null, "OK");

            // Only a successful save stores the extended player data and refreshes the option
            // screen's last-save label.
            Singleton_Mono<PlayerDataManager>.GetI.SavePlayerExtendData(true);
            csStatic.instance.ui._Option.UpdateLastSaveLabel();
        }
        else
        {
            desc = SmartLocalization.SmartString.Format("Games Fail: {0}", result.Snapshot.meta.Title);
            AndroidMessage.Create("Game Save Result", desc);
        }
    }



    /// <summary>
    /// Picks the snapshot with the later LastModifiedTimestamp. A tie keeps the local one. Example:
    /// local at 100 and remote at 200 resolves to the remote snapshot.
    /// </summary>
    private void ActionConflict(GP_SnapshotConflict result)
    {
        Debug.Log("Conflict Detected: " );

        GP_Snapshot loacl = result.Snapshot;
        GP_Snapshot remote = result.ConflictingSnapshot;

        GP_Snapshot PickedSnapshot = loacl;
        if (loacl.meta.LastModifiedTimestamp < remote.meta.LastModifiedTimestamp)
        {
            PickedSnapshot = remote;
        }

        result.Resolve(PickedSnapshot);
    }


    //-----------  Callback
    private void OnPlayerDisconnected()
    {
        Debug.LogFormat(" LocalPlayManager OnPlayerDisconnected : ");
    }

    private void OnPlayerConnected()
    {
        Debug.LogFormat(" LocalPlayManager OnPlayerConnected : ");
    }

    private void OnConnectionResult(GooglePlayConnectionResult result)
    {
        if (result != null)
        {
            Debug.Log("OnConnectResult LocalPlayManager " + result.code.ToString());
        }
        else
        {
            Debug.Log("OnConnectResult LocalPlayManager Null ");
        }
    }



    /// <summary>
    /// Mirrors LoadingCompleteBox for the save box: it responds only to the current box, and its
    /// time-over branch is empty.
    /// </summary>
    protected void SaveingCompleteBox(LoadingBox p_loadingbox)
    {
        if (m_SaveLoadingBox == p_loadingbox)
        {
            if (p_loadingbox.ISTimeOver == true)
            {
            }
        }
    }

    private IEnumerator MakeScreenshotAndSaveGameData()
    {
        if (m_SaveLoadingBox != null)
        {
            m_SaveLoadingBox.IgnoreCallFNClose();
            m_SaveLoadingBox = null;
        }

        string msg = SmartLocalization.LanguageM.GetTextValue("Loading..");
        m_SaveLoadingBox = ModalTopCanvas.TopLoadingBox(msg, m_SaveDelaySec, false, SaveingCompleteBox, false);

        Debug.LogFormat(" 1. MakeScreenshotAndSaveGameData Start : ");

        // ReadPixels reads the screen that has been drawn, so the coroutine waits for the end of
        // the frame before reading.
        yield return new WaitForEndOfFrame();

        // The cover image is a 1×1 region taken from the screen's bottom-left corner.
        int width = 1;
        int height = 1;
        var Screenshot = new Texture2D(width, height, TextureFormat.RGB24, false);
        Screenshot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        Screenshot.Apply();

        // The played time sent with the snapshot is this fixed number, not a measured value.
        long TotalPlayedTime = 20000;
        string currentSaveName = m_SaveNNoadSnapShotName;
        string description = "FingerSoccer Modified data at: " + DateTime.Now.ToString("yyyy/MM/dd H:mm:ss");

        var playdata = Singleton_Mono<PlayerDataManager>.GetI.GetJsonPlayerAllGoogleData();
        string complaydata = playdata.SaveToCompressedBase64();

        Debug.LogFormat(" 2. MakeScreenshotAndSaveGameData Start : {0} ", playdata.ToString(""));

        // Removing and then adding keeps exactly one subscription, even if an earlier save's
        // result never arrived.
        GooglePlaySavedGamesManager.ActionGameSaveResult -= ActionGameSaveResult;
        GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;

        SA_Singleton<GooglePlaySavedGamesManager>.Instance.CreateNewSnapshot(currentSaveName, description, Screenshot, complaydata, TotalPlayedTime);

        Debug.LogFormat(" 3. MakeScreenshotAndSaveGameData End :");
        // The cover texture is destroyed as soon as CreateNewSnapshot returns.
        UnityEngine.Object.Destroy(Screenshot);

    }
}
