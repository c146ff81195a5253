/// <summary>
/// The balls, in BallID order (BallDataManager); saved by name. Max means no ball.
/// </summary>
public enum E_BallItemType
{
    Santiago,
    TelStar,
    Tango,
    Axteca,
    Unico,
    Questra,
    Tricolore,
    Fevernova,
    TeamGiste,
    Max
}
