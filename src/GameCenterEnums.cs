/// <summary>
/// Value sets for Game Center leaderboards, match invites and data sending, turn-based match and
/// participant states, and player photo and connection states.
/// </summary>
public enum GC_ScoreTimeSpan
{
    TODAY,
    WEEK,
    ALL_TIME
}

public enum GK_CollectionType
{
    /// <summary>
    /// FRIENDS is 0, so an unassigned field of this type reads as FRIENDS, unlike GPCollectionType,
    /// where GLOBAL is 0.
    /// </summary>
    GLOBAL = 1,
    FRIENDS = 0
}

public enum GK_InviteRecipientResponse
{
    Accepted,
    Declined,
    Failed,
    Incompatible,
    UnableToConnect,
    NoAnswer
}

public enum GK_MatchSendDataMode
{
    RELIABLE,
    UNRELIABLE
}

public enum GK_MatchType
{
    TurnBased,
    RealTime
}

public enum GK_PhotoSize
{
    GKPhotoSizeSmall,
    GKPhotoSizeNormal
}

public enum GK_PlayerConnectionState
{
    Unknown,
    Connected,
    Disconnected
}

public enum GK_TimeSpan
{
    ALL_TIME = 2,
    WEEK = 1,
    TODAY = 0
}

public enum GK_TurnBasedMatchStatus
{
    Unknown,
    Open,
    Ended,
    Matching
}

public enum GK_TurnBasedParticipantStatus
{
    Unknown,
    Invited,
    Declined,
    Matching,
    Active,
    Done
}
