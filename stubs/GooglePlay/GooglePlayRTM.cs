// Stand-in for Google Play real-time multiplayer's own types (GooglePlayRTM, GP_RTM_Room,
// GP_Participant, GP_Invite): no Google service. No invitation ever arrives and no peer connects;
// participants have no photo to load.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GP_Participant
{
    public event Action<Texture2D> BigPhotoLoaded = delegate { };
    public event Action<Texture2D> SmallPhotoLoaded = delegate { };

    public readonly string id;
    public readonly string playerId;
    public readonly GP_RTM_ParticipantStatus Status;
    public readonly string HiResImageUrl;
    public readonly string IconImageUrl;
    public readonly string DisplayName;
    public Texture2D BigPhoto;
    public Texture2D SmallPhoto;

    public GP_Participant(string p_id, string p_playerId, string p_status, string p_hiResImageUrl, string p_iconImageUrl, string p_displayName)
    {
        id = p_id;
        playerId = p_playerId;
        Status = (GP_RTM_ParticipantStatus)int.Parse(p_status);
        HiResImageUrl = p_hiResImageUrl;
        IconImageUrl = p_iconImageUrl;
        DisplayName = p_displayName;
    }

    /// <summary>No photo service here: the photos stay unloaded.</summary>
    public void LoadBigPhoto()
    {
        Debug.LogFormat("GooglePlay: no photo loaded for {0}", DisplayName);
    }

    public void LoadSmallPhoto()
    {
        Debug.LogFormat("GooglePlay: no icon loaded for {0}", DisplayName);
    }
}

public class GP_RTM_Room
{
    public string id = string.Empty;
    public string creatorId = string.Empty;
    public GP_RTM_RoomStatus status = GP_RTM_RoomStatus.ROOM_VARIANT_DEFAULT;
    public long creationTimestamp;
    public readonly List<GP_Participant> participants = new List<GP_Participant>();
}

public class GP_Invite
{
    public string Id = string.Empty;
    public GP_InvitationType InvitationType;
    public GP_Participant Participant;
}

public class GooglePlayRTM
{
    public static event Action<string[]> ActionPeersConnected = delegate { };
    public static event Action<string[]> ActionPeersDisconnected = delegate { };

    static readonly GooglePlayRTM m_Instance = new GooglePlayRTM();

    public static GooglePlayRTM Instance { get { return m_Instance; } }

    /// <summary>
    /// This only logs. The real call accepts the invitation through Google Play and joins its room.
    /// </summary>
    public void AcceptInvitation(string p_invitationId) { Debug.LogFormat("GooglePlayRTM: no invitation {0} to accept", p_invitationId); }

    public void DeclineInvitation(string p_invitationId) { Debug.LogFormat("GooglePlayRTM: no invitation {0} to decline", p_invitationId); }

    /// <summary>
    /// The real call opens Google Play's invitation inbox. Here only a log line is written.
    /// </summary>
    public void OpenInvitationInBoxUI() { Debug.Log("GooglePlayRTM: the invitation box is empty"); }
}
