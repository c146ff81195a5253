/// <summary>
/// Google Play value sets for achievements, leaderboard spans, sign-in connection, game requests,
/// status and result codes, quests, real-time rooms, turn-based matches, analytics hits, gender and
/// purchase state. Several use explicit numbers that must match the integers they are cast from, so
/// reordering members or dropping an initializer changes what an incoming code maps to.
/// </summary>
public enum GPAchievementState
{
    STATE_UNLOCKED,
    STATE_REVEALED,
    STATE_HIDDEN
}

public enum GPAchievementType
{
    TYPE_STANDARD,
    TYPE_INCREMENTAL
}

public enum GPBoardTimeSpan
{
    /// <summary>
    /// Same numbers as GK_TimeSpan and GC_ScoreTimeSpan, so a span cast through int keeps its
    /// meaning across the three types.
    /// </summary>
    ALL_TIME = 2,
    WEEK = 1,
    TODAY = 0
}

public enum GPCollectionType
{
    GLOBAL,
    FRIENDS
}

public enum GPConnectionState
{
    STATE_UNCONFIGURED,
    STATE_DISCONNECTED,
    STATE_CONNECTING,
    STATE_CONNECTED
}

public enum GPGameRequestType
{
    TYPE_GIFT = 1,
    TYPE_WISH = 2
}

public enum GPLogLevel
{
    VERBOSE,
    INFO,
    WARNING,
    ERROR
}

public enum GP_AppStateStatusCodes
{
    /// <summary>
    /// Numbers skip from 7 to 14 and again to 2000; casting any other int gives an unnamed value
    /// whose ToString is just the number.
    /// </summary>
    STATUS_OK = 0,
    STATUS_INTERNAL_ERROR = 1,
    STATUS_CLIENT_RECONNECT_REQUIRED = 2,
    STATUS_NETWORK_ERROR_STALE_DATA = 3,
    STATUS_NETWORK_ERROR_NO_DATA = 4,
    STATUS_NETWORK_ERROR_OPERATION_DEFERRED = 5,
    STATUS_NETWORK_ERROR_OPERATION_FAILED = 6,
    STATUS_DEVELOPER_ERROR = 7,
    STATUS_INTERRUPTED = 14,
    STATUS_TIMEOUT = 15,
    STATUS_WRITE_OUT_OF_DATE_VERSION = 2000,
    STATUS_WRITE_SIZE_EXCEEDED = 2001,
    STATUS_STATE_KEY_NOT_FOUND = 2002,
    STATUS_STATE_KEY_LIMIT_EXCEEDED = 2003
}

public enum GP_GamesActivityResultCodes
{
    /// <summary>
    /// Success is -1, so default(GP_GamesActivityResultCodes), which is 0, reads as
    /// RESULT_CANCELED.
    /// </summary>
    RESULT_OK = -1,
    RESULT_CANCELED = 0,
    RESULT_FIRST_USER = 1,
    RESULT_RECONNECT_REQUIRED = 10001,
    RESULT_SIGN_IN_FAILED = 10002,
    RESULT_LICENSE_FAILED = 10003,
    RESULT_APP_MISCONFIGURED = 10004,
    RESULT_LEFT_ROOM = 10005,
    RESULT_NETWORK_FAILURE = 10006,
    RESULT_SEND_REQUEST_FAILED = 10007,
    RESULT_INVALID_ROOM = 10008
}

public enum GP_InvitationType
{
    INVITATION_TYPE_REAL_TIME,
    INVITATION_TYPE_TURN_BASED
}

public enum GP_PlayServicesStatus
{
    SUCCESS = 0,
    SERVICE_MISSING = 1,
    /// <summary>
    /// Listed out of order; each value comes from its initializer, not its position.
    /// </summary>
    SERVICE_UPDATING = 18,
    SERVICE_VERSION_UPDATE_REQUIRED = 2,
    SERVICE_DISABLED = 3,
    SERVICE_INVALID = 9
}

public enum GP_QuestSortOrder
{
    SORT_ORDER_RECENTLY_UPDATED_FIRST,
    SORT_ORDER_ENDING_SOON_FIRST
}

public enum GP_QuestState
{
    STATE_UPCOMING = 1,
    STATE_OPEN = 2,
    STATE_ACCEPTED = 3,
    STATE_COMPLETED = 4,
    STATE_EXPIRED = 5,
    STATE_FAILED = 6
}

public enum GP_RTM_MessageType
{
    Reliable,
    Unreliable
}

public enum GP_RTM_PackageType
{
    RELIABLE,
    UNRELIABLE
}

public enum GP_RTM_ParticipantStatus
{
    STATUS_NOT_INVITED_YET,
    STATUS_INVITED,
    STATUS_JOINED,
    STATUS_DECLINED,
    STATUS_LEFT,
    STATUS_FINISHED,
    STATUS_UNRESPONSIVE
}

public enum GP_RTM_RoomStatus
{
    /// <summary>
    /// Same numbers as the first five members of E_MultiConnectType, so a status cast through int
    /// lands on the matching name.
    /// </summary>
    ROOM_VARIANT_DEFAULT = -1,
    ROOM_STATUS_INVITING = 0,
    ROOM_STATUS_AUTO_MATCHING = 1,
    ROOM_STATUS_CONNECTING = 2,
    ROOM_STATUS_ACTIVE = 3
}

public enum GP_TBM_MatchStatus
{
    MATCH_STATUS_AUTO_MATCHING,
    MATCH_STATUS_ACTIVE,
    MATCH_STATUS_COMPLETE,
    MATCH_STATUS_EXPIRED,
    MATCH_STATUS_CANCELED
}

public enum GP_TBM_MatchTurnStatus
{
    MATCH_TURN_STATUS_INVITED,
    MATCH_TURN_STATUS_MY_TURN,
    MATCH_TURN_STATUS_THEIR_TURN,
    MATCH_TURN_STATUS_COMPLETE
}

public enum GP_TBM_MatchesSortOrder
{
    SORT_ORDER_MOST_RECENT_FIRST,
    SORT_ORDER_SOCIAL_AGGREGATION
}

public enum GP_TBM_ParticipantResult
{
    /// <summary>
    /// Unset is -1, yet a new field of this type holds 0, which is MATCH_RESULT_WIN, until
    /// assigned.
    /// </summary>
    MATCH_RESULT_UNINITIALIZED = -1,
    MATCH_RESULT_WIN = 0,
    MATCH_RESULT_LOSS = 1,
    MATCH_RESULT_TIE = 2,
    MATCH_RESULT_NONE = 3,
    MATCH_RESULT_DISCONNECT = 4,
    MATCH_RESULT_DISAGREED = 5
}

public enum GoogleAnalyticsHitType
{
    PAGEVIEW,
    APPVIEW,
    EVENT,
    TRANSACTION,
    ITEM,
    SOCIAL,
    EXCEPTION,
    TIMING,
    SCREENVIEW
}

public enum GoogleGender
{
    Unknown,
    Male,
    Female
}

public enum GooglePurchaseState
{
    PURCHASED,
    CANCELED,
    REFUNDED
}
