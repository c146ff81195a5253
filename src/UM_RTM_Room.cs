/*
 * Holds a room's participants as UM_RTM_Participant wrappers plus room metadata, filled from
 * either a GP_RTM_Room or a GK_RTM_Match. Only the GP_RTM_Room constructor copies id, creator,
 * status and timestamp; a match leaves them at their defaults.
 */
using UnityEngine;
using System.Collections.Generic;

public class UM_RTM_Room  {

	public long creationTimestamp;
	public string id = string.Empty;
	public string creatorId = string.Empty;
	public GP_RTM_RoomStatus status = GP_RTM_RoomStatus.ROOM_VARIANT_DEFAULT;
	
	private List<UM_RTM_Participant> _Participants = new List<UM_RTM_Participant> ();

	public UM_RTM_Room() {
	}

	public UM_RTM_Room(GP_RTM_Room room) {

		foreach(GP_Participant p in room.participants) {
            var particioant = new UM_RTM_Participant(p);
			_Participants.Add(particioant);
		}

        id = room.id;
        creatorId = room.creatorId;
        status = room.status;
        creationTimestamp = room.creationTimestamp;
    }

    public UM_RTM_Room(GK_RTM_Match match) {
        foreach (GK_Player p in match.Players) {
            var particioant = new UM_RTM_Participant(p);
            _Participants.Add(particioant);
        }
    }


	/// <summary>
	/// Linear scan using Equals; returns the first participant with that id, or null when none
	/// matches.
	/// </summary>
	public UM_RTM_Participant GetParticipantById(string id) {
		foreach(UM_RTM_Participant part in _Participants) {
			if(part.Id.Equals(id)) {
				return part;
			}
		}

		return null;
	}


	/// <summary>
	/// Returns the internal list itself, so changes made by callers alter this room's participants.
	/// </summary>
	public List<UM_RTM_Participant> Participants {
		get {
			return _Participants;
		}
	}
}
