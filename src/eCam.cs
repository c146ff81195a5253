/// <summary>
/// Where the lobby camera is (csStatic.curRoomCamera).
/// </summary>
public enum eCam
{
    Begin,
    Room,
    Player,
    Ball
}
