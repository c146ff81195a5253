/// <summary>
/// Local multiplayer value sets: Bluetooth or Wi-Fi link, reliable or unreliable data, peer role,
/// player connection and room lifecycle states.
/// </summary>
public enum MNT_ConnectionType
{
    Bluetooth,
    WiFi
}

public enum MNT_DataType
{
    Reliable,
    Unreliable
}

public enum MNT_PeerType
{
    NotDefined,
    Client,
    Server
}

public enum MNT_PlayerState
{
    Connecting,
    Connected,
    Disconnected
}

public enum MNT_RoomState
{
    EMPTY,
    CREATED,
    CONNECTED,
    GAME_STARTED,
    CLOSED
}
