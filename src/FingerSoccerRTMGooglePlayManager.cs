/*
 * Runs a two-player real-time match over Google Play's real-time multiplayer. Start subscribes to
 * matchmaker and peer events. HandleRoomUpdate tracks room status to tell the local player from
 * the opponent. Messages are JSON, sent as Base64 text in UTF-8 bytes, and incoming ones are
 * dispatched by their SendType field to profile, score and rematch handlers that drive the game's
 * UI. If FindMatch finds no opponent before Timer runs out, Update leaves the room and puts in a
 * fake opponent whose score comes from a self-rescheduling, weighted random delayed call. The
 * fake-bot data stands in wherever no opponent name is stored.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;
using DG.Tweening;

/// <summary>
/// All matchmaking state lives in fields shared by the event handlers, so the handlers must be
/// subscribed in Start before room or data events arrive, and the order of steps in a room update
/// decides which flags the UI reads.
/// </summary>
public class FingerSoccerRTMGooglePlayManager : MonoBehaviour 
{
    Texture defaulttexture;
    /// <summary>
    /// Set after Start subscribes the handlers, so a repeated Start does not subscribe them a
    /// second time.
    /// </summary>
    bool m_ISInitSetting = false;
    /// <summary>
    /// True only while the last peer event listed at least one connected peer; HandleRoomUpdate
    /// sends the local profile only when it is true.
    /// </summary>
    bool m_ISPeerConnection = false;
    /// <summary>
    /// The open rematch question dialog, kept so a newer request or a reply can close it first.
    /// </summary>
    MessageBox m_RematchingMessageBox;
    /// <summary>
    /// Set on the first room update that shows exactly two participants and cleared when the count
    /// differs; every send method returns early while it is false.
    /// </summary>
    protected bool m_ISMultiPlayerConnect = false;
    /// <summary>
    /// HandleRoomUpdate leaves the match if this is set when the room no longer holds two players,
    /// and clears it at the end of each update that does not return early.
    /// </summary>
    protected bool m_ISStartMultiPlayGame = false;

    protected UM_RTM_Participant m_OtherPlayerData = null;
    protected UM_RTM_Participant m_PlayerData = null;

    /// <summary>
    /// Screen the multiplayer flow is on; HandleRoomUpdate uses it to choose how to react when a
    /// participant leaves.
    /// </summary>
    [SerializeField, ShowOnly]
    protected E_MultiRoomState m_MultiRoomStateType = E_MultiRoomState.None;

    /// <summary>
    /// Set by room creation during a search and by the auto-matching status; the other room
    /// statuses clear it.
    /// </summary>
    public bool isRoomWaiting = false;
    /// <summary>
    /// Set by FindMatch; while true, Update counts Timer down, and the first two-player room update
    /// clears it.
    /// </summary>
    public bool m_ISFindMatchClick = false;
    /// <summary>
    /// Set by LeaveMatch so that the next room update refreshes the play button once.
    /// </summary>
    bool m_ISLeaveClick = false;
    E_SimpleMultiConnectType m_MultiConnectType = E_SimpleMultiConnectType.None;
    /// <summary>
    /// Opponent profile, filled from ChangeSetParser messages; FindMatch and LeaveMatch blank its
    /// PlayerID.
    /// </summary>
    protected MultiPlayerInfoData m_OtherMultiPlayerInfoData = new MultiPlayerInfoData();
    protected int m_CurrentEnterRoomPlayerCount = 0;
    protected int m_PrevEnterRoomCount = 0;
    /// <summary>
    /// Id of the latest invitation; a newer invitation overwrites it before the accept or decline
    /// dialog uses it.
    /// </summary>
    string inviteId = null;

    /// <summary>
    /// Pending delayed call that produces the next fake-bot shot; null when none is scheduled.
    /// </summary>
    protected Tween m_DelayAutoMultiScoreTween = null;
    /// <summary>
    /// Weights for outcome indexes 0 to 4 of AutoScoreChoose. They sum to 100, so each is a percent
    /// chance: index 1, worth 10 points per combo, comes up about 40 times in 100.
    /// </summary>
    int[] AutoScoreTable = new int[] { 10, 40, 25, 15, 10 }; // 확률 분포
    
    protected string m_MyPlayerMultiID =string.Empty;
    protected string m_OtherPlayerMultiID = string.Empty;
    protected string m_OtherPlayerName =string.Empty;
    
    /// <summary>
    /// Opponent's live stats, parsed from ChangeScore messages.
    /// </summary>
    protected MultiOtherPlayerInGameData m_OtherInGameData = new MultiOtherPlayerInGameData();
    /// <summary>
    /// Shown as the opponent's name until a real or fake opponent's name replaces it.
    /// </summary>
    protected string m_FakeBotInGamePlayerName = "WB03";
    /// <summary>
    /// Starts flagged as a fake bot; room status changes rewrite the flag, and the two-player setup
    /// and the bot fallback set it back to true.
    /// </summary>
    protected MultiOtherPlayerInGameData m_FakeBotInGameData = new MultiOtherPlayerInGameData() { ISFakeBot =true};

    /// <summary>
    /// Each of these four JSON objects is reused for every message of its kind, so a builder
    /// overwrites and returns the same instance; a node must be sent before its builder runs again.
    /// </summary>
    JSONClass m_TempPlayerScoreDatajson = new JSONClass();
    JSONClass m_TempMyDataJson = new JSONClass();
    JSONClass m_TempRematchMsgDataJson = new JSONClass();
    JSONClass m_TempRematchResiveMsgDataJson = new JSONClass();
    
    public MultiPlayerInfoData OtherMultiPlayerInfoData { get { return m_OtherMultiPlayerInfoData; } }

    /// <summary>
    /// Subscribes the matchmaker and peer events once; the peer link counts as down until a
    /// peers-connected event arrives.
    /// </summary>
    void Start()
    {
        if (!m_ISInitSetting)
        {
            RTM.Matchmaker.InvitationReceived += HandleInvitationReceived;
            RTM.Matchmaker.InvitationAccepted += HandleInvitationAccepted;
            RTM.Matchmaker.InvitationDeclined += HandleInvitationDeclined;

            RTM.Matchmaker.RoomCreated += HandleRoomCreated;
            RTM.Matchmaker.RoomUpdated += HandleRoomUpdate;
            RTM.Matchmaker.MatchDataReceived += HandleMatchDataReceived;
            GooglePlayRTM.ActionPeersConnected += HandleActionPeersConnected;
            GooglePlayRTM.ActionPeersDisconnected += HandleActionPeersDisConnected;
        }

        m_ISInitSetting = true;
        m_ISPeerConnection = false;
    }

    /// <summary>
    /// Any disconnect event, with or without peer ids, marks the peer link as down.
    /// </summary>
    private void HandleActionPeersDisConnected(string[] p_str)
    {
        if (p_str.Length > 0)
        {
            Debug.LogFormat(" ----- [[HandleActionPeersDisConnected]] : {0}",p_str);
            m_ISPeerConnection = false;
        }
        else
        {
            Debug.LogFormat(" ----- [[HandleActionPeersDisConnected]] None Peer ?? : " );
            m_ISPeerConnection = false;
        }
    }

    /// <summary>
    /// A connect event counts only if it lists at least one peer id; an empty list leaves the link
    /// marked down.
    /// </summary>
    private void HandleActionPeersConnected(string[] p_str)
    {
        if (p_str.Length > 0)
        {
            Debug.LogFormat(" ----- HandleActionPeersConnected : {0}", p_str);
            m_ISPeerConnection = true;
        }
        else
        {
            Debug.LogFormat(" ----- HandleActionPeersConnected None Peer ?? : ");
            m_ISPeerConnection = false;
        }
    }
    /// <summary>
    /// Builds the rematch request from the type code and the local multiplayer id in the shared
    /// request object.
    /// </summary>
    private JSONNode GetRematchMsgDataJson()
    {
        m_TempRematchMsgDataJson["SendType"].AsInt = (int)E_MultiMsgSendType.Rquest_ReMatching;
        m_TempRematchMsgDataJson["SenderID"] = m_MyPlayerMultiID;

        UM_RTM_Participant tempdata = RTM.Matchmaker.CurrentRoom.GetParticipantById(m_MyPlayerMultiID);
        
        return m_TempRematchMsgDataJson;
    }
    /// <summary>
    /// Builds the answer to a rematch request and carries the local id, so the requester can match
    /// it against its stored opponent id.
    /// </summary>
    private JSONNode GetRematchResiveMsgDataJson(bool p_flag)
    {
        m_TempRematchResiveMsgDataJson["SendType"].AsInt = (int)E_MultiMsgSendType.Resive_ReMatching;
        m_TempRematchResiveMsgDataJson["SenderID"] = m_MyPlayerMultiID;
        m_TempRematchResiveMsgDataJson["Result"].AsBool = p_flag;

        return m_TempRematchResiveMsgDataJson;
    }

    /// <summary>
    /// Returns the reply's Result only when SenderID equals the stored opponent id; a reply from
    /// any other id, or with no id, counts as a refusal.
    /// </summary>
    private bool GetRematchResiveMsgResult(JSONNode p_node)
    {
        string tempplayerID = p_node["SenderID"];
        if (m_OtherPlayerMultiID != tempplayerID)
        {
            Debug.LogErrorFormat("MultiID MisType : {0}, {1}",tempplayerID, m_OtherPlayerMultiID);
            return false;
        }
        bool val = p_node["Result"].AsBool;

        return val;
    }

    /// <summary>
    /// Public entry point for a rematch request; nothing is sent unless a two-player room is
    /// connected.
    /// </summary>
    public void SendRematchMessage()
    {
        Debug.LogFormat("Req_RematchMsg : " );
        Req_RematchMsg();
    }

    /// <summary>
    /// Goes over the reliable channel to every participant through SendMultiData.
    /// </summary>
    private void Req_RematchMsg()
    {
        Debug.LogFormat("Req_RematchMsg : ");

        if (!m_ISMultiPlayerConnect)
        {
            Debug.LogFormat("SendMyInfoData ISNull MultiGame : ");
            return;
        }
        
        JSONNode tempjsonnode = GetRematchMsgDataJson();
        Debug.LogFormat("SendRematchMessage 2 : {0}", tempjsonnode.ToString());

        SendMultiData(tempjsonnode);
    }

    /// <summary>
    /// Closes the current rematch dialog through IgnoreCallFNClose and forgets it; does nothing
    /// when none is open.
    /// </summary>
    private void HideRematchingMessageBox()
    {
        if (m_RematchingMessageBox != null)
        {
            m_RematchingMessageBox.IgnoreCallFNClose();
            m_RematchingMessageBox = null;
        }
    }

    /// <summary>
    /// Runs on the player being asked. Any open rematch dialog closes first so only one question
    /// shows, and the OK/Cancel answer goes to ResMessageBoxResult.
    /// </summary>
    private void Res_RematchMsg(JSONNode p_nodedata)
    {
        Debug.LogFormat("Res_RematchMsg : {0}", p_nodedata.ToString());
        string tempmsg = SmartLocalization.LanguageM.GetTextValue("Do you Want Rematching?");
        string title = SmartLocalization.LanguageM.GetTextValue("Rematch");

        HideRematchingMessageBox();
        m_RematchingMessageBox = ModalTopCanvas.OkCancelBGMessageBoxShow(tempmsg, title, ResMessageBoxResult, "OK", "Cancel");
    }

    /// <summary>
    /// Sends the answer, then moves the local UI: OK hides the result panels and restarts
    /// multiplayer play, Cancel goes home.
    /// </summary>
    private void ResMessageBoxResult(DialogResult p_result)
    {
        Debug.LogFormat("ResMessageBoxResult : {0}", p_result);
        if (p_result== DialogResult.OK)
        {
            Req_RematchResive(true);
            csStatic.instance.ui.MultiResultUICom.HideAllMultiPlayResultPanel();
            csStatic.instance.ui.SetMultiPlayGame();
        }
        else
        {
            Req_RematchResive(false);
            csStatic.instance.ui.MultiResultUICom._On_HomeClick();
        }
        // The box has already closed with this answer, so the reference is dropped without calling
        // HideRematchingMessageBox.
        m_RematchingMessageBox = null;
    }

    /// <summary>
    /// Like the other senders, drops the reply without sending if the room is no longer connected.
    /// </summary>
    private void Req_RematchResive(bool p_flag)
    {
        Debug.LogFormat("Req_RematchResive : {0}", p_flag);

        if (!m_ISMultiPlayerConnect)
        {
            Debug.LogFormat("SendMyInfoData ISNull MultiGame : ");
            return;
        }

        JSONNode tempjsonnode = GetRematchResiveMsgDataJson(p_flag);
        Debug.LogFormat("Req_RematchResive : {0}", tempjsonnode.ToString());

        SendMultiData(tempjsonnode);
    }

    /// <summary>
    /// Runs on the player who asked: closes any pending dialog, then starts play on acceptance or
    /// shows a notice and goes home on refusal.
    /// </summary>
    private void Res_RematchResive(JSONNode p_nodedata)
    {
        Debug.LogFormat("Res_RematchResive : {0}", p_nodedata.ToString());

        if (!m_ISMultiPlayerConnect)
        {
            Debug.LogFormat("SendMyInfoData ISNull MultiGame : ");
            return;
        }
        HideRematchingMessageBox();
        bool res = GetRematchResiveMsgResult(p_nodedata);
        string msg = SmartLocalization.LanguageM.GetTextValue("Do you Want Rematching?");
        string title = SmartLocalization.LanguageM.GetTextValue("Rematch");

        // A reply carrying Result true from the stored opponent id starts SetMultiPlayGame; the
        // same reply from any other id takes the refusal path.
        if (res)
        {
            csStatic.instance.ui.SetMultiPlayGame();
        }
        else
        {
            msg = SmartLocalization.LanguageM.GetTextValue("Other Player Remaching Leave.");
            ModalTopCanvas.OKBGMessageBoxShow(msg, title, null, "OK");
            csStatic.instance.ui.MultiResultUICom._On_HomeClick();
        }
    }

    // 정상적으로 완료되었다고 판단 했을경우.
    private void Res_RematchPlayGame(JSONNode p_nodedata)
    {
        // Only logs; messages of type Rquest_PlayGame reach here from HandleMatchDataReceived.
        Debug.LogFormat("Res_RematchPlayGame : {0} ", p_nodedata.ToString());
        
    }

    #region Message Send Parsing

    /// <summary>
    /// JSON is turned into Base64 text, then UTF-8 bytes, and sent reliably to all participants;
    /// HandleMatchDataReceived reverses these steps.
    /// </summary>
    private void SendMultiData(JSONNode p_node)
    {
        Debug.LogFormat("SendMultiData Val : {0}, {1}",p_node["SendType"], p_node.ToString());
        string dataStr = p_node.SaveToBase64();

        System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
        byte[] temp = enc.GetBytes(dataStr);

        RTM.Matchmaker.SendDataToAll(temp, UM_RTM_PackageType.Reliable);

    }

    /// <summary>
    /// Decodes a packet and dispatches on SendType. The sender's display name comes from the
    /// current room and falls back to the raw sender id when that id is not found.
    /// </summary>
    private void HandleMatchDataReceived(string senderId, byte[] data) 
    {
        Debug.LogFormat(" HandleMatchDataReceived : {0}", senderId);

        string dataString = string.Empty;
        System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
        dataString = enc.GetString(data);
         
        string senderName = senderId;
        UM_RTM_Participant tempparticipaint = RTM.Matchmaker.CurrentRoom.GetParticipantById(senderId);
        if (tempparticipaint != null)
        {
            senderName = tempparticipaint.Name;
        }

        JSONNode parserJson = JSONNode.LoadFromBase64(dataString);
        // Profile message: stores the opponent profile, hands it to the multiplayer panel and
        // switches to the in-game state, so a later departure is handled as an in-game leave.
        if (parserJson["SendType"].AsInt == (int)E_MultiMsgSendType.ChangeSetParser)
        {
            JSONNode tempjsonnode = parserJson["Data"];
            Debug.LogFormat("Parser Data : {0}", tempjsonnode.ToString());
            m_OtherMultiPlayerInfoData.ParserJson(parserJson["Data"]);
            csStatic.instance.ui.MultiPanelUICom.SetMultiPlayerDetailInfoDataNDelayStart(m_OtherMultiPlayerInfoData);
            m_MultiConnectType = E_SimpleMultiConnectType.Connected;
            SetMultiRoomState(E_MultiRoomState.MultiInGame);
        }
        else if (parserJson["SendType"].AsInt == (int)E_MultiMsgSendType.ChangeScore)
        {
            // Both objects parse the same score, so the fake-bot data mirrors the real opponent
            // and OtherScore stays current either way.
            m_OtherInGameData.ParsingJsonData(parserJson);
            m_FakeBotInGameData.ParsingJsonData(parserJson);
            Debug.LogFormat("Score Update : {0}, {1}, {2}", senderId, parserJson["Score"].AsInt, senderName);
            csStatic.instance.ui._PlayingUI.UpdateOtherPlayerScore(m_OtherInGameData, senderName);
        }
        else if (parserJson["SendType"].AsInt == (int)E_MultiMsgSendType.Rquest_ReMatching)
        {
            Res_RematchMsg(parserJson);
        }
        else if (parserJson["SendType"].AsInt == (int)E_MultiMsgSendType.Resive_ReMatching)
        {
            Res_RematchResive(parserJson);
        }
        else if (parserJson["SendType"].AsInt == (int)E_MultiMsgSendType.Rquest_PlayGame)
        {
            Res_RematchPlayGame(parserJson);
        }
        else
        {
            // Unknown types are logged and otherwise ignored.
            Debug.LogErrorFormat(" None Resive Type : {0}", parserJson["SendType"].AsInt);
        }

        Debug.LogFormat("Resive Data : {0}", parserJson.ToString());

    }

    #endregion Mesaage Send Parsing

    #region In Game Messagr

    public UM_RTM_Participant PlayerData { get { return m_PlayerData; } }
    public UM_RTM_Participant OtherPlayerData { get { return m_OtherPlayerData; } }
    public string MyPlayerID { get { return m_MyPlayerMultiID; } }

    public bool ISStartMultiGame { get { return m_ISMultiPlayerConnect; } }
    public bool ISStartMultiPlayGame { get { return m_ISStartMultiPlayGame; } set { m_ISStartMultiPlayGame = value; } }
    public string OtherPlayerID { get { return m_OtherPlayerMultiID; } }
    /// <summary>
    /// Falls back to the fake-bot name while no opponent name is stored, for example after the room
    /// drops below two players.
    /// </summary>
    public string OtherPlayerName { 
        get 
        {
            if (string.IsNullOrEmpty(m_OtherPlayerName))
            { return m_FakeBotInGamePlayerName; }

            return m_OtherPlayerName; 
        } 
    }

    /// <summary>
    /// Same fallback as OtherPlayerName: with no stored opponent name, the fake-bot stats are
    /// returned.
    /// </summary>
    public MultiOtherPlayerInGameData OtherInGameData {
        get 
        {
            if (string.IsNullOrEmpty(m_OtherPlayerName))
            {
                Debug.LogFormat("Fake OtherInGameData : ");
                return m_FakeBotInGameData;
            }
            
            return m_OtherInGameData; 
        }
    }
    /// <summary>
    /// Reads the fake-bot stats, which during a real match also receive every parsed ChangeScore.
    /// </summary>
    public int OtherScore { get { return m_FakeBotInGameData.ScoreVal; } }

    /// <summary>
    /// Gives the signed-in Google Play player's name, or the placeholder when not connected or when
    /// no player is loaded.
    /// </summary>
    public string RTMPlayerName {
        get 
        {
            if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
            {

                if (SA_Singleton<GooglePlayManager>.Instance.player != null)
                {
                    return SA_Singleton<GooglePlayManager>.Instance.player.name;
                }
                return "_noneplayer";
            }
            return "_noneplayer";
        
        }
    }

    public SystemLanguage RTMPlayerLangType
    {
        get { return Singleton_Mono<PlayerDataManager>.GetI.MMyPlayerMultiInfoData.LanguageType; }
    }

    public string RTMPlayerContry2ISO
    {
        get { return Singleton_Mono<PlayerDataManager>.GetI.MMyPlayerMultiInfoData.Country2ISOStr; }
    }

    /// <summary>
    /// Returns the opponent profile's language whether or not its PlayerID is set.
    /// </summary>
    public SystemLanguage RTMMultiPlayerLangType
    {
        get 
        {
            if (string.IsNullOrEmpty(m_OtherMultiPlayerInfoData.PlayerID))
            { return m_OtherMultiPlayerInfoData.LanguageType; }
            return m_OtherMultiPlayerInfoData.LanguageType; 
        }
    }

    public string RTMMultiPlayerContry2ISO
    {
        get 
        { 
            if (string.IsNullOrEmpty(m_OtherMultiPlayerInfoData.PlayerID))
            { return m_OtherMultiPlayerInfoData.Country2ISOStr; }

            return m_OtherMultiPlayerInfoData.Country2ISOStr; 
        }
    }

    public E_MultiRoomState MultiRoomStateType { get { return m_MultiRoomStateType; } }
    /// <summary>
    /// Stores the state with no side effects; HandleRoomUpdate reads it when a participant leaves.
    /// </summary>
    public void SetMultiRoomState(E_MultiRoomState p_multiroomstatetype) { m_MultiRoomStateType = p_multiroomstatetype; }
    void SetMultiPlayDisConnect()
    {
    }

    void SetFakeMultiUser(string p_fakeusername)
    {
    }

    /// <summary>
    /// Reports the fake-bot flag, which each room status change and the bot fallback rewrite.
    /// </summary>
    public bool GetIsFake()
    {
        return m_FakeBotInGameData.ISFakeBot;
    }

    
    #endregion In Game Message

    #region Room Control

    /// <summary>
    /// Central room handler. It maps the room status to the waiting and fake flags and handles a
    /// participant leaving. For a two-player room it then identifies both participants and starts
    /// the match; otherwise it clears the stored ids.
    /// </summary>
    private void HandleRoomUpdate()
    {
        Debug.LogFormat(" HandleRoomUpdate : {0}, {1}, {2}, {3} ", RTM.Matchmaker.CurrentRoom.Participants.Count, SA_Singleton<GooglePlayManager>.Instance.players.Count, RTM.Matchmaker.CurrentRoom.status, RTM.Matchmaker.CurrentRoom.creatorId);

        switch (RTM.Matchmaker.CurrentRoom.status)
        {
            case GP_RTM_RoomStatus.ROOM_VARIANT_DEFAULT:
                m_MultiConnectType = E_SimpleMultiConnectType.None;
                
                m_FakeBotInGameData.ISFakeBot = true;
                isRoomWaiting = false;
                break;

            case GP_RTM_RoomStatus.ROOM_STATUS_INVITING:
                isRoomWaiting = false;
                m_FakeBotInGameData.ISFakeBot = false;
                break;

            case GP_RTM_RoomStatus.ROOM_STATUS_AUTO_MATCHING:
                m_FakeBotInGameData.ISFakeBot = false;
                isRoomWaiting = true;
                break;

            case GP_RTM_RoomStatus.ROOM_STATUS_CONNECTING:
                m_FakeBotInGameData.ISFakeBot = false;
                isRoomWaiting = false;
                break;

            case GP_RTM_RoomStatus.ROOM_STATUS_ACTIVE:
                m_FakeBotInGameData.ISFakeBot = false;
                isRoomWaiting = false;
                break;


        }
        
        
        // Only the active status records the player count; any count other than 2 there is logged
        // as an error.
        if (RTM.Matchmaker.CurrentRoom.status == GP_RTM_RoomStatus.ROOM_STATUS_CONNECTING)
        {
        }
        else if (RTM.Matchmaker.CurrentRoom.status == GP_RTM_RoomStatus.ROOM_STATUS_ACTIVE)
        {
            m_CurrentEnterRoomPlayerCount = RTM.Matchmaker.CurrentRoom.Participants.Count;
            if (m_CurrentEnterRoomPlayerCount != 2)
            {
                Debug.LogErrorFormat("RoomPlayerCount MisMatching : {0}", m_CurrentEnterRoomPlayerCount);
            }
        }
         

        // Any participant with STATUS_LEFT counts as a departure.
        bool tempisleft = false;
        int tempcount = RTM.Matchmaker.CurrentRoom.Participants.Count;

        for (int i = 0; i < tempcount; i++)    
        {
            Debug.LogFormat("ISLeft : {0}, {1}, {2}",i, RTM.Matchmaker.CurrentRoom.Participants[i].Status, RTM.Matchmaker.CurrentRoom.Participants[i].Name );
            if (RTM.Matchmaker.CurrentRoom.Participants[i].Status == UM_RTM_ParticipantStatus.STATUS_LEFT)
            {
                tempisleft = true;
            }
        }

        Debug.LogFormat("All Val ISLeft : {0}, {1}", RTM.Matchmaker.CurrentRoom.status, m_MultiConnectType);
        // A departure matters only in an active or connecting room, and the screen decides the
        // response. While matching, the panel reconnects. In game, the match is left and the
        // fake-bot scorer starts. On the result screen, the match is left and the result panel is
        // told. Returning here keeps the two-player setup below from running for a room that is
        // being left.
        if(tempisleft )
        {
            if (RTM.Matchmaker.CurrentRoom.status == GP_RTM_RoomStatus.ROOM_STATUS_ACTIVE ||
                RTM.Matchmaker.CurrentRoom.status == GP_RTM_RoomStatus.ROOM_STATUS_CONNECTING
                )
            {
                if (m_MultiRoomStateType == E_MultiRoomState.MultiConnect)
                {
                    Debug.LogFormat("MultiConnect DisConnect : ", RTM.Matchmaker.CurrentRoom.status);
                    csStatic.instance.ui.MultiPanelUICom.ReAutoConnecting();
                }
                else if (m_MultiRoomStateType == E_MultiRoomState.MultiInGame)
                {
                    Debug.LogFormat("inGame Multi : ");
                    LeaveMatch();
                    StartAutoMultiScore();
                }
                else if (m_MultiRoomStateType == E_MultiRoomState.MultiResult)
                {
                    Debug.LogFormat("inGame Result DisConnect : ");
                    LeaveMatch();
                    csStatic.instance.ui.MultiResultUICom.UpdateLeaveOtherPlayer();
                }

                return;
            }
        }

        // The local Google Play name separates the local participant from the opponent below; it
        // stays empty when no player is loaded.
        string tempcurplayerid = string.Empty;
        string tempcurplayername = string.Empty;
        if (SA_Singleton<GooglePlayManager>.Instance.player != null)
        {
            Debug.LogFormat("CurrentPlayer : {0} ", SA_Singleton<GooglePlayManager>.Instance.player.playerId);
            tempcurplayerid = SA_Singleton<GooglePlayManager>.Instance.player.playerId;
            tempcurplayername = SA_Singleton<GooglePlayManager>.Instance.player.name;
        }

        if (SA_Singleton<UM_GameServiceManager>.Instance.Player != null)
        {
            Debug.LogFormat(" UpdateRoom Info : {0}, {1}", SA_Singleton<UM_GameServiceManager>.Instance.Player.Name, SA_Singleton<UM_GameServiceManager>.Instance.Player.PlayerId);
        }

        // Consumes the flag set by LeaveMatch so the play button is refreshed once.
        if (m_ISLeaveClick)
        {
            m_ISLeaveClick = false;
            csStatic.instance.ui.MultiPanelUICom.UpdateMultiPlayBTN();
        }
        
        m_CurrentEnterRoomPlayerCount = RTM.Matchmaker.CurrentRoom.Participants.Count;
        // With exactly two participants, the one whose name differs from the local name is the
        // opponent and the other is the local player.
        if (m_CurrentEnterRoomPlayerCount == 2)
        {
            tempcount = RTM.Matchmaker.CurrentRoom.Participants.Count;
            for (int i = 0; i < tempcount; i++)
            {
                Debug.LogFormat("RoomIn Player : {0}, {1}, {2}, {3}", i, RTM.Matchmaker.CurrentRoom.Participants[i].Id,
                    RTM.Matchmaker.CurrentRoom.Participants[i].Name, RTM.Matchmaker.CurrentRoom.Participants[i].Status);
                // 내껀 제외한 놈으로 String 값을 지정한다.
                if (tempcurplayername != RTM.Matchmaker.CurrentRoom.Participants[i].Name)
                {

                    // The opponent's name also becomes the fake-bot name, so the fallback getters
                    // show it.
                    m_OtherPlayerMultiID = RTM.Matchmaker.CurrentRoom.Participants[i].Id;
                    m_OtherPlayerName = RTM.Matchmaker.CurrentRoom.Participants[i].Name;
                    m_FakeBotInGamePlayerName = m_OtherPlayerName;
                    m_OtherPlayerData = RTM.Matchmaker.CurrentRoom.Participants[i];
                    Debug.LogFormat("Other ID Data : {0}", m_OtherPlayerMultiID);
                }
                else
                {
                    m_PlayerData = RTM.Matchmaker.CurrentRoom.Participants[i];
                    m_MyPlayerMultiID = RTM.Matchmaker.CurrentRoom.Participants[i].Id;
                    Debug.LogFormat("Player ID Data : {0}", m_MyPlayerMultiID);
                }

                // Cleared on the first pass, which also stops the timeout countdown in Update.
                if (m_ISFindMatchClick)
                {
                    m_ISFindMatchClick = false;
                    csStatic.instance.ui.MultiPanelUICom.UpdateMultiPlayBTN();
                }
            }

            Debug.LogFormat("Start Multi : {0} ", m_ISMultiPlayerConnect);
            // First two-player update only: marks the match connected, clears both stat objects,
            // stops any running fake-bot scorer and shows both players.
            if (!m_ISMultiPlayerConnect)
            {
                m_ISMultiPlayerConnect = true;
                m_OtherInGameData.ResetDatas();
                // 체인지 해주고
                m_FakeBotInGameData.ResetDatas();
                m_FakeBotInGameData.ISFakeBot = true;
                StopAutoMultiScore();
                csStatic.instance.ui.MultiPanelUICom.QuickMultiUserData(m_PlayerData, m_OtherPlayerData);
            }

            // The profile is sent only once peers are connected; if the peer event comes later,
            // sending waits for a room update that arrives after it.
            if (m_ISPeerConnection)
            {
                csStatic.instance.ui.MultiPanelUICom.UpdateMultiStateLabel(E_MultiConnectType.OTher_PEER_CONNECT);
                SendMyInfoData();
            }
        }
        else
        {
            // Any count other than two leaves the match only if a game had started, then clears
            // ids and connection flags so that sends stop.
            if (m_ISMultiPlayerConnect && m_ISStartMultiPlayGame)
            {
                LeaveMatch();
            }

            m_OtherPlayerMultiID = string.Empty;
            m_OtherPlayerName = string.Empty;
            m_MyPlayerMultiID = string.Empty;

            m_ISMultiPlayerConnect = false;
            m_ISPeerConnection = false;
            Debug.LogFormat("Update PlayerCount 2 m_OtherPlayerMultiID null : ");
        }

        Debug.LogFormat("Update End : ");
        // Cleared at the end of each update that reaches here, so the leave check above sees only
        // a value set since the previous update.
        m_ISStartMultiPlayGame = false;
    }

    /// <summary>
    /// Marks waiting and connecting only for rooms created while FindMatch is pending; the success
    /// result is only logged.
    /// </summary>
    private void HandleRoomCreated(UM_RTM_RoomCreatedResult result)
    {
        string message = "Room Create Result:  " + result.IsSuccess.ToString();
        Debug.LogFormat(" HandleRoomCreated : {0}", message);
        
        if (m_ISFindMatchClick)
        {
            isRoomWaiting = true;
            m_MultiConnectType = E_SimpleMultiConnectType.Connecting;
        }
    }
    #endregion Room Control

    #region Invitation

    private void HandleInvitationDeclined(string p_val)
    {
        Debug.LogFormat("HandleInvitationDeclined called : {0}", p_val);
    }

    private void HandleInvitationAccepted(UM_RTM_Invite invite)
    {
        Debug.LogFormat("HandleInvitationAccepted called : {0}, {1}", invite.Id, invite.SenderId);
        Debug.Log("Starting The Game");
    }

    /// <summary>
    /// Stores the invite id and asks whether to handle the invitation here or open the Google
    /// inbox; the answer goes to OnInvDialogComplete.
    /// </summary>
    private void HandleInvitationReceived(UM_RTM_Invite invite)
    {
        inviteId = invite.Id;

        Debug.LogFormat(" HandleInvitationReceived : {0}", invite.Id);
        
        AndroidDialog dialog = AndroidDialog.Create("Invite", "You have new invite from: " + invite.SenderId, "Manage Manually", "Open Google Inbox");
        dialog.ActionComplete += OnInvDialogComplete;
    }
    #endregion Invitation

    #region MultiConnect
    void ShowWatingRoom()
    {
        Debug.LogFormat(" ShowWatingRoom ");
    }

    /// <summary>
    /// Starts a fresh search: a 12-second timeout, a blank opponent profile, and the flag that both
    /// Update and the room handlers check.
    /// </summary>
    public void FindMatch()
    {
        Debug.LogFormat("FingerSoccerRTM GooglePlayManager FindMatch : ");

        Timer = 12.0f;
        m_OtherMultiPlayerInfoData.PlayerID = string.Empty;
        m_ISFindMatchClick = true;
        m_MultiConnectType = E_SimpleMultiConnectType.Connecting;
        findMatch();
    }

    public E_SimpleMultiConnectType MultiConnectType {  get { return m_MultiConnectType; } }

    /// <summary>
    /// Sets DisConnecting and flags the next room update to refresh the play button; LeaveRoom
    /// returns the room state to None.
    /// </summary>
    public void LeaveMatch()
    {
        m_OtherMultiPlayerInfoData.PlayerID = string.Empty;
        m_MultiConnectType = E_SimpleMultiConnectType.DisConnecting;
        LeaveRoom();
        m_ISLeaveClick = true;
    }

    void findMatch()
    {
        int numberOfOpponents = 1;             //Just 1 Opponent.
        int variant = 2;                        // This can be what you want, it just have to match  both parts
        RTM.Matchmaker.FindMatch(numberOfOpponents, variant);
        Debug.LogFormat("FindMatch ");
    }

    void InviteFriends()
    {
        int numberOfOpponents = 1;             //Just 1 Opponent.
        int variant = 2;                        // This can be what you want, it just have to match  both parts
        RTM.Matchmaker.OpenInvitationUI(numberOfOpponents, variant);
    }
    /// <summary>
    /// Sends raw UTF-8 text instead of the Base64 JSON form that SendMultiData uses.
    /// </summary>
    void SendHello()
    {
        string data = "hello world";
        System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
        byte[] temp = enc.GetBytes(data);

        RTM.Matchmaker.SendDataToAll(temp, UM_RTM_PackageType.Reliable);
    }

    /// <summary>
    /// Wraps a profile node under Data with type ChangeSetParser, the form HandleMatchDataReceived
    /// expects.
    /// </summary>
    protected JSONNode GetMyMultiInfoDataJson(JSONNode p_node)
    {
        m_TempMyDataJson["SendType"].AsInt = (int)E_MultiMsgSendType.ChangeSetParser;
        m_TempMyDataJson["Data"] = p_node;

        return m_TempMyDataJson;
    }

    /// <summary>
    /// Fills the shared score object with the local score, shot count, goal count and max combo.
    /// </summary>
    protected JSONNode GetPlayerDataJson()
    {
        m_TempPlayerScoreDatajson["SendType"].AsInt = (int)E_MultiMsgSendType.ChangeScore;
        m_TempPlayerScoreDatajson["Score"].AsInt = csStatic.instance.mis.GetCurrentScore();
        m_TempPlayerScoreDatajson["SCount"].AsInt = csStatic.instance.mis.GetCurrentInstanceShootCount();
        m_TempPlayerScoreDatajson["Goal"].AsInt = csStatic.instance.mis.GetCurrentInstanceGoalCount();
        m_TempPlayerScoreDatajson["Combo"].AsInt = csStatic.instance.mis.GetCurrentMaxComboCount();

        return m_TempPlayerScoreDatajson;
    }

    /// <summary>
    /// Writes extra test keys into the shared score object and broadcasts it; those keys remain on
    /// the object for later score sends.
    /// </summary>
    public void Test_SendScoreData()
    {
        
        m_TempPlayerScoreDatajson["ABC"].AsInt = 0;
        m_TempPlayerScoreDatajson["Efg"] = "TestABC";
        m_TempPlayerScoreDatajson["EF"].AsInt = UnityEngine.Random.Range(0, 99);

        Debug.LogFormat(" Test_SendScoreData : ");
        string dataStr = m_TempPlayerScoreDatajson.SaveToBase64();

        System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
        byte[] temp = enc.GetBytes(dataStr);

        RTM.Matchmaker.SendDataToAll(temp, UM_RTM_PackageType.Reliable);
    }

    /// <summary>
    /// Sends the local profile; skipped while no two-player room is connected.
    /// </summary>
    public void SendMyInfoData()
    {
        if (!m_ISMultiPlayerConnect)
        {
            Debug.LogFormat("SendMyInfoData ISNull MultiGame : ");
            return;
        }

        // 제이슨으로 넣어준다.

        JSONNode test = Singleton_Mono<PlayerDataManager>.GetI.MMyPlayerMultiInfoData.GetMultiJsonData();

        Debug.LogFormat("SendScore Multi SendMyInfoData 0 : {0}", test.ToString());
        // The profile JSON is fetched again for the message instead of reusing the logged node.
        JSONNode tempjsonnode = GetMyMultiInfoDataJson(Singleton_Mono<PlayerDataManager>.GetI.MMyPlayerMultiInfoData.GetMultiJsonData());

        Debug.LogFormat("SendScore Multi SendMyInfoData 1 : {0}", tempjsonnode.ToString());

        SendMultiData(tempjsonnode);
    }

    /// <summary>
    /// Sends the local score snapshot built by GetPlayerDataJson, only while a two-player room is
    /// connected.
    /// </summary>
    public void SendScoreData()
    {
        if (!m_ISMultiPlayerConnect)
        {
            Debug.LogFormat("Send ScoreData  ISNull MultiGame : ");
            return;
        }

        Debug.LogFormat("SendScore Multi : {0}", csStatic.instance.mis.GetCurrentScore());

        
        JSONNode tempjsonnode = GetPlayerDataJson();
        SendMultiData(tempjsonnode);
    }

    // other 정리
    void LeaveRoom()
    {
        Debug.LogFormat("LeaveRoom");
        // Setting the state to None before leaving means a departure event caused by this leave
        // matches none of the state branches in HandleRoomUpdate.
        m_MultiRoomStateType = E_MultiRoomState.None;
        RTM.Matchmaker.LeaveMatch();
    }

    #endregion MultiConnect

    #region UI
    
    void UpdateGameState(string msg) {
    }

    #endregion UI



    /// <summary>
    /// Seconds left before Update stops matchmaking and sets up a bot; FindMatch resets it to 12.
    /// </summary>
    public float Timer = 12.0f;
    /// <summary>
    /// Bounds, in seconds, for the random delay between fake-bot shots.
    /// </summary>
    protected float m_MinSec = 2.9f;
    protected float m_MaxSec = 3.0f;

    /// <summary>
    /// Counts down only while a search is pending and the multiplayer panel is active in the
    /// hierarchy, so hiding the panel pauses the timeout.
    /// </summary>
    void Update() 
    {
        // 만약 대전 start를 눌렀는데 timer값을 지정해주어서
        // 오브젝트가 꺼져있는지 아닌지 판단
        if (m_ISFindMatchClick && csStatic.instance.ui.MultiPanelUICom.gameObject.activeInHierarchy)
        {
            // timer가 있으면
            if (Timer > 0)
            {
                // The bot branch runs on the frame after Timer reaches zero or below: 0.01 left
                // minus a 0.016 frame gives -0.006, and the next frame takes the else branch.
                Timer -= Time.deltaTime;
            }
            // timer값이 없으면 발동
            else if (Timer <= 0)
            {
                // 멀티전을 실패했기 때문에 봇과 매칭을 진행함
                Debug.Log("멀티 봇 붙었다!");
                // Finds the local participant by matching the Google Play name, so the panel can
                // show the local player beside the bot.
                int tempcount = RTM.Matchmaker.CurrentRoom.Participants.Count;
                Debug.Log("RTM.Matchmaker.CurrentRoom.Participants.Count : " + tempcount);
                // 실시간에 접속했다고 판단한 사람들을
                for (int i = 0; i < tempcount; i++)
                {
                    // 비교해서 나인지 아닌지 검사
                    if (SA_Singleton<GooglePlayManager>.Instance.player.name == RTM.Matchmaker.CurrentRoom.Participants[i].Name)
                    {
                        m_PlayerData = RTM.Matchmaker.CurrentRoom.Participants[i];
                        m_MyPlayerMultiID = RTM.Matchmaker.CurrentRoom.Participants[i].Id;
                    }
                }

                // Clearing the flag ends the countdown, so the bot setup runs only once per
                // search.
                m_ISFindMatchClick = false;

                SystemLanguage temp_BotLanguage = RTMMultiPlayerLangType;
                string temp_BotCountry = RTMMultiPlayerContry2ISO;
                temp_BotCountry = temp_BotCountry.ToLower();

                // Leaves the real room and forces its status to the default value.
                LeaveRoom();
                RTM.Matchmaker.CurrentRoom.status = GP_RTM_RoomStatus.ROOM_VARIANT_DEFAULT;
                m_MultiConnectType = E_SimpleMultiConnectType.DisConnecting;

                string imagurl = "http://images.example/bot-avatar=s282";
                string imagsmallurl = "http://images.example/bot-avatar=s96";
                // Random.Range with int bounds excludes the upper bound, so names run from Player1
                // to Player999.
                string fakeusername = "Player" + UnityEngine.Random.Range(1, 1000).ToString();
                GP_Participant FakeGPParticipant = new GP_Participant("g00000000000000000000",
                    "g00000000000000000000",
                    "6",
                    imagurl,
                    imagsmallurl,
                    fakeusername);
                // The fake participant becomes the opponent, and its name is copied to the
                // fake-bot name so the fallback getters show it.
                UM_RTM_Participant tempfakeparticpant = new UM_RTM_Participant(FakeGPParticipant);
                
                m_OtherPlayerName = tempfakeparticpant.Name;
                m_OtherPlayerData = tempfakeparticpant;

                m_FakeBotInGameData.ResetDatas();
                m_FakeBotInGameData.ISFakeBot = true;
                m_FakeBotInGamePlayerName = m_OtherPlayerData.Name;
                
                // A fresh profile named after the fake player goes to the panel, which shows it as
                // the opponent's details.
                MultiPlayerInfoData tempmultiinfodata = new MultiPlayerInfoData();
                tempmultiinfodata.ResetAllDatas();
                tempmultiinfodata.PlayerID = m_OtherPlayerName;
                tempmultiinfodata.PlayerName = m_OtherPlayerName;
                tempmultiinfodata.Language2ISOStr = "en";
                tempmultiinfodata.Country2ISOStr = "us";
                tempmultiinfodata.LanguageType = SystemLanguage.Korean;

                csStatic.instance.ui.MultiPanelUICom.QuickMultiUserData(m_PlayerData, m_OtherPlayerData);
                csStatic.instance.ui.MultiPanelUICom.SetMultiPlayerDetailInfoDataNDelayStart(tempmultiinfodata);
                return;
            }
        }

        if (SA_Singleton<UM_GameServiceManager>.Instance.ConnectionSate == UM_ConnectionState.CONNECTED)
        {
        }
        
    }
    
    #region Event Handlers

    // 친구리스트
    void OnFriendListLoaded(GooglePlayResult result) {
    }

    /// <summary>
    /// Handles only real-time invitations; other types return without storing the id.
    /// </summary>
    void OnInvite(GP_Invite invitation) {
        if(invitation.InvitationType != GP_InvitationType.INVITATION_TYPE_REAL_TIME) {
            return;
        }
        inviteId = invitation.Id;
        
        AndroidDialog dialog = AndroidDialog.Create("Invite", "You have new invite from: " + invitation.Participant.DisplayName, "Manage Manually", "Open Google Inbox");
        dialog.ActionComplete += OnInvDialogComplete;
    }

    /// <summary>
    /// YES opens a second accept or decline dialog; NO opens the Google Play invitation inbox.
    /// </summary>
    void OnInvDialogComplete(AndroidDialogResult result) {
        switch(result) {
            case AndroidDialogResult.YES:
                AndroidDialog dialog = AndroidDialog.Create("Manage Invite", "Would you like to accept this invite?", "Accept", "Decline");
                dialog.ActionComplete += OnInvManageDialogComplete;
                break;
            case AndroidDialogResult.NO:
                GooglePlayRTM.Instance.OpenInvitationInBoxUI();
                break;
        }
    }

    /// <summary>
    /// Accepts or declines the stored inviteId, which is the latest invitation received.
    /// </summary>
    void OnInvManageDialogComplete(AndroidDialogResult result) {
        switch(result) {
            case AndroidDialogResult.YES:
                GooglePlayRTM.Instance.AcceptInvitation(inviteId);
                break;
            case AndroidDialogResult.NO:
                GooglePlayRTM.Instance.DeclineInvitation(inviteId);
                break;
        }
    }

    #endregion

    #region Auto Multi Score ---------------------------------------------

    /// <summary>
    /// Weighted pick that subtracts each weight from a random point in [0, total] until the point
    /// falls under a weight. With the table summing to 100 and a point of 55: 55 is not under 10,
    /// leaving 45; 45 is not under 40, leaving 5; 5 is under 25, so index 2 is chosen. Random.value
    /// can be exactly 1, which puts the point at the total, passes every check and reaches the
    /// final return of the last index.
    /// </summary>
    int AutoScoreChoose(int[] probs)
    {
        float total = 0;

        foreach (float elem in probs)
        {
            total += elem;
        }

        float randomPoint = UnityEngine.Random.value * total;

        for (int i = 0; i < probs.Length; i++)
        {
            if (randomPoint < probs[i])
            {
                return i;
            }
            else
            {
                randomPoint -= probs[i];
            }
        }
        return probs.Length - 1;
    }

    /// <summary>
    /// Kills the pending bot-shot call, if any, so no further bot shots are scored.
    /// </summary>
    public void StopAutoMultiScore()
    {
        if(m_DelayAutoMultiScoreTween != null)
        {
            m_DelayAutoMultiScoreTween.Kill();
            m_DelayAutoMultiScoreTween = null;
        }
    }

    /// <summary>
    /// Schedules one bot shot after a random delay between m_MinSec and m_MaxSec; any pending shot
    /// is killed first, so only one chain runs.
    /// </summary>
    public void StartAutoMultiScore()
    {
        StopAutoMultiScore();
        delaysec = UnityEngine.Random.Range(m_MinSec, m_MaxSec);

        m_DelayAutoMultiScoreTween = DOVirtual.DelayedCall(delaysec, DelayAutoMultiScoreCallFN);
        
    }
    float delaysec;

    /// <summary>
    /// One bot shot. It is skipped, and the chain ends, when the playing panel is not showing;
    /// otherwise it picks an outcome, updates the bot stats, shows them and schedules the next
    /// shot.
    /// </summary>
    protected void DelayAutoMultiScoreCallFN()
    {
        m_DelayAutoMultiScoreTween = null;

        bool isdelaystart = csStatic.instance.ui._PlayingUI.ISPlayingPnaleCom();

        if(!isdelaystart) { return; }

        int tempchoosevalidx = AutoScoreChoose(AutoScoreTable);
        int tempscoreval = 0;

        Debug.Log("랜덤 값 : " + tempscoreval);

        // 랜덤 상황으로 연결된 Index
        m_FakeBotInGameData.ComboCountVal ++;
        m_FakeBotInGameData.ShootCountVal++;
        // Combo was raised before the switch, so points scale with the new combo: with combo 1
        // before the shot and index 3, combo becomes 2 and the shot adds 60 × 2 = 120, while index
        // 0 adds nothing.
        switch (tempchoosevalidx)
        {
            // 실패하는 곳에서만 콤보를 초기화한다.
            case 0: 
                tempscoreval = 0; 
                m_FakeBotInGameData.ComboCountVal = 0; 
                break;
            case 1: tempscoreval = 10 * m_FakeBotInGameData.ComboCountVal; break;
            case 2: tempscoreval = 30 * m_FakeBotInGameData.ComboCountVal; break;
            case 3: tempscoreval = 60 * m_FakeBotInGameData.ComboCountVal; break;
            case 4: tempscoreval = 90 * m_FakeBotInGameData.ComboCountVal; break;
        }

        m_FakeBotInGameData.ScoreVal += tempscoreval;

        // Only a shot that scored counts as a goal; a miss (0 points) leaves the count.
        if (tempscoreval >0)
        {
            // Only a scoring shot refreshes the shared score object, which is only logged here;
            // the UI update below reads the bot stats directly.
            m_FakeBotInGameData.GoalCountVal++;
            m_TempPlayerScoreDatajson["SendType"].AsInt = (int)E_MultiMsgSendType.ChangeScore;
            m_TempPlayerScoreDatajson["Score"].AsInt = m_FakeBotInGameData.ScoreVal;
            m_TempPlayerScoreDatajson["SCount"].AsInt = m_FakeBotInGameData.ShootCountVal;
            m_TempPlayerScoreDatajson["Goal"].AsInt = m_FakeBotInGameData.GoalCountVal;
            m_TempPlayerScoreDatajson["Combo"].AsInt = m_FakeBotInGameData.ComboCountVal;
        }

        Debug.LogFormat("Random Score Update : {0}, {1}", m_TempPlayerScoreDatajson.ToString(), m_FakeBotInGamePlayerName);
        csStatic.instance.ui._PlayingUI.UpdateOtherPlayerScore(m_FakeBotInGameData, m_FakeBotInGamePlayerName);

        // Rescheduling keeps the chain going until StopAutoMultiScore runs or a shot finds the
        // playing panel hidden.
        StartAutoMultiScore();

    }

    public UnityEngine.Texture2D OtherPlayerIconTex2D { get { return m_OtherPlayerIconTex2D; } }
    protected Texture2D m_OtherPlayerIconTex2D = null;
    protected string m_OtherPlayerIconURL = string.Empty;
    public string OtherPlayerIconURL {  get { return m_OtherPlayerIconURL; } }
    protected UnityEngine.Sprite m_OtherCreateSpriteImg = null;
    
    public UnityEngine.Sprite OtherCreateSpriteImg { get { return m_OtherCreateSpriteImg; } }

    /// <summary>
    /// One-shot handler for a participant's small photo. It unsubscribes itself and skips a URL
    /// that is already loaded or empty. It then copies the texture by encoding it to JPG and
    /// loading those bytes into a new texture, and builds a sprite with a centred pivot from it.
    /// </summary>
    public void RTM_ParticipantSmallIconLoad_CallFN(Texture2D p_loadtex, UM_RTM_Participant p_participant)
    {
        Debug.LogFormat(" RTMGoogle RTM_ParticipantSmallIconLoad_CallFN : {0}, {1}, {2}", p_participant.Name, p_loadtex.name, p_participant.GpParticipant.IconImageUrl);
        p_participant.SmallPhotoLoaded -= RTM_ParticipantSmallIconLoad_CallFN;
        
        if(m_OtherPlayerIconURL == p_participant.GpParticipant.IconImageUrl)
        {
            Debug.LogFormat("Same texture Image : {0}", m_OtherPlayerIconURL);
            return;
        }
        else if(p_participant.GpParticipant.IconImageUrl == string.Empty)
        {
            Debug.LogFormat("texture URL Null : ");
            return;
        }

        byte[] compressBytes = p_loadtex.EncodeToJPG();
        m_OtherPlayerIconTex2D = new Texture2D(p_loadtex.width, p_loadtex.height, p_loadtex.format, false);
        
        m_OtherPlayerIconTex2D.LoadImage(compressBytes);

        // The URL is stored after the copy, so a later load of the same photo is skipped.
        m_OtherPlayerIconURL = p_participant.GpParticipant.IconImageUrl;
        Rect tempsize = new Rect(0, 0, p_loadtex.width, p_loadtex.height);
        m_OtherCreateSpriteImg = Sprite.Create(m_OtherPlayerIconTex2D, tempsize, new Vector2(0.5f, 0.5f));
        Debug.LogFormat("Clone texture : {0}, {1}, {2}", m_OtherPlayerIconURL, p_loadtex.width, p_loadtex.height);
    }
    #endregion ---------------------------------------------
}
