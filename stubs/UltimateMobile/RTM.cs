// Stand-in for Ultimate Mobile's real-time matchmaker (namespace RTM: Matchmaker; UM_RTM_Invite,
// UM_RTM_RoomCreatedResult, UM_RTM_ParticipantStatus, UM_RTM_PackageType): no Google service.
// FindMatch opens, by the next frame, an auto-matching room holding only the signed-in player;
// no opponent ever joins, so the game's own bot takes the match. Leaving a room updates it, empty.
// Sent data reaches no one.
using System;
using UnityEngine;

public enum UM_RTM_ParticipantStatus
{
    // Same numbering as GP_RTM_ParticipantStatus: UM_RTM_Participant casts one to the other.
    STATUS_NOT_INVITED_YET,
    STATUS_INVITED,
    STATUS_JOINED,
    STATUS_DECLINED,
    STATUS_LEFT,
    STATUS_FINISHED,
    STATUS_UNRESPONSIVE
}

public enum UM_RTM_PackageType
{
    Reliable
}

public class UM_RTM_Invite
{
    public string Id = string.Empty;
    public string SenderId = string.Empty;
}

public class UM_RTM_RoomCreatedResult
{
    public readonly bool IsSuccess;

    public UM_RTM_RoomCreatedResult(bool p_isSuccess)
    {
        IsSuccess = p_isSuccess;
    }
}

namespace RTM
{
    public static class Matchmaker
    {
        public static event Action<UM_RTM_Invite> InvitationReceived = delegate { };
        public static event Action<UM_RTM_Invite> InvitationAccepted = delegate { };
        public static event Action<string> InvitationDeclined = delegate { };
        public static event Action<UM_RTM_RoomCreatedResult> RoomCreated = delegate { };
        public static event Action RoomUpdated = delegate { };
        public static event Action<string, byte[]> MatchDataReceived = delegate { };

        static UM_RTM_Room m_CurrentRoom = new UM_RTM_Room();
        static int m_Search;

        public static UM_RTM_Room CurrentRoom { get { return m_CurrentRoom; } }

        public static void FindMatch(int p_opponents, int p_variant)
        {
            int l_search = ++m_Search;
            PhoneServiceQueue.Post(() =>
            {
                // A search left before it opened its room opens nothing.
                if (l_search != m_Search)
                {
                    return;
                }
                GooglePlayerTemplate l_player = SA_Singleton<GooglePlayManager>.Instance.player;
                if (l_player == null)
                {
                    RoomCreated(new UM_RTM_RoomCreatedResult(false));
                    return;
                }
                GP_RTM_Room l_room = new GP_RTM_Room
                {
                    id = "room_" + l_search,
                    creatorId = l_player.playerId,
                    status = GP_RTM_RoomStatus.ROOM_STATUS_AUTO_MATCHING,
                    creationTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                };
                l_room.participants.Add(new GP_Participant("p_" + l_player.playerId, l_player.playerId,
                    ((int)GP_RTM_ParticipantStatus.STATUS_JOINED).ToString(), l_player.hiResImageUrl, l_player.iconImageUrl, l_player.name));
                m_CurrentRoom = new UM_RTM_Room(l_room);
                Debug.LogFormat("RTM: room {0} auto-matching for {1} opponent(s), variant {2}", l_room.id, p_opponents, p_variant);
                RoomCreated(new UM_RTM_RoomCreatedResult(true));
                RoomUpdated();
            });
        }

        /// <summary>Leaving a room is answered by the next frame with an update of the now empty room.</summary>
        public static void LeaveMatch()
        {
            m_Search++;
            bool l_inRoom = m_CurrentRoom.Participants.Count > 0;
            m_CurrentRoom = new UM_RTM_Room();
            if (l_inRoom)
            {
                PhoneServiceQueue.Post(() => RoomUpdated());
            }
        }

        public static void OpenInvitationUI(int p_opponents, int p_variant)
        {
            Debug.Log("RTM: no friends to invite");
        }

        public static void SendDataToAll(byte[] p_data, UM_RTM_PackageType p_type)
        {
            Debug.LogFormat("RTM: {0} bytes sent, no peer to receive them", p_data.Length);
        }
    }
}
