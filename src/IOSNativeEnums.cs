/// <summary>
/// iOS native value sets for date pickers, dialog outcomes, gallery formats, plist value kinds,
/// image sources, purchase types and states, swipes, music playback and cloud music access.
/// </summary>
public enum IOSDateTimePickerMode
{
    /// <summary>
    /// Starts at 1, so 0, the default, names no mode.
    /// </summary>
    Time = 1,
    Date = 2,
    DateAndTime = 3,
    CountdownTimer = 4
}

public enum IOSDialogResult
{
    YES,
    NO,
    RATED,
    REMIND,
    DECLINED
}

public enum IOSGalleryLoadImageFormat
{
    PNG,
    JPEG
}

public enum ISD_PlistValueTypes
{
    String,
    Integer,
    Float,
    Boolean,
    Array,
    Dictionary
}

public enum ISN_Bool
{
    /// <summary>
    /// Yes is 0, so an unassigned ISN_Bool reads as Yes.
    /// </summary>
    Yes,
    No
}

public enum ISN_ImageSource
{
    Library,
    Album,
    Camera
}

public enum ISN_InAppType
{
    Consumable,
    NonConsumable
}

public enum ISN_InterfaceIdiom
{
    Phone = 0,
    Pad = 1,
    Undefined = -1
}

public enum ISN_SoomlaAction
{
    UPDATE_STATUS,
    UPDATE_STORY,
    UPLOAD_IMAGE,
    GET_CONTACTS,
    GET_FEED
}

public enum ISN_SoomlaEvent
{
    STARTED = 1,
    FINISHED = 2,
    CANCELLED = 3,
    FAILED = 4
}

public enum ISN_SwipeDirection
{
    Up,
    Down,
    Left,
    Right
}

public enum InAppPurchaseState
{
    Purchased,
    Failed,
    Deferred,
    Restored
}

public enum MP_MusicPlaybackState
{
    Stopped,
    Playing,
    Paused,
    MPMInterrupted,
    SeekingForward,
    SeekingBackward
}

public enum MP_MusicRepeatMode
{
    Default,
    None,
    One,
    All
}

public enum MP_MusicShuffleMode
{
    Default,
    Off,
    Songs,
    Albums
}

public enum SK_CloudServiceAuthorizationStatus
{
    NotDetermine,
    Denied,
    Restricted,
    Authorized
}

public enum SK_CloudServiceCapability
{
    /// <summary>
    /// 1 and 256 sit in separate bits, but without a Flags attribute a combined 257 prints as a
    /// number.
    /// </summary>
    None = 0,
    MusicCatalogPlayback = 1,
    AddToCloudMusicLibrary = 256
}
