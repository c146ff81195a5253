// Stand-in for Ultimate Mobile's game service state (UM_GameServiceManager, UM_Player,
// UM_ConnectionState): it reports the Google Play stand-in's sign-in and player.
public enum UM_ConnectionState
{
    DISCONNECTED,
    CONNECTED
}

public class UM_Player
{
    public string Name = string.Empty;
    public string PlayerId = string.Empty;
}

public class UM_GameServiceManager
{
    public UM_ConnectionState ConnectionSate
    {
        get
        {
            return GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED ? UM_ConnectionState.CONNECTED : UM_ConnectionState.DISCONNECTED;
        }
    }

    public UM_Player Player
    {
        get
        {
            GooglePlayerTemplate l_player = SA_Singleton<GooglePlayManager>.Instance.player;
            return l_player == null ? null : new UM_Player { Name = l_player.name, PlayerId = l_player.playerId };
        }
    }
}
