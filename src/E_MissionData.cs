/// <summary>
/// csStatic's names for slots of the mission and mission-result arrays (see the enum mission).
/// </summary>
public enum E_MissionData
{
    Stage = 0,
    MisGameType = 2,
    Color = 3,
    Bonus = 10,
    Shoot = 13,
    Shooting = 13,
    TargetIn = 15,
    PostNWallSide = 17,
    PostHit = 18,
    PostSide = 19,
    PostTop = 20,
    PostCorner = 21,
    KeeperLV = 22,
    Inarow = 23,
    Clear = 24,
    MisScore = 25,
    EndScore = 26,
    WallRate = 29
}
