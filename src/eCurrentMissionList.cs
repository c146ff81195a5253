/// <summary>
/// Slots of the mission array that the mission text is built from (FingerSoccerLanguageManager).
/// </summary>
public enum eCurrentMissionList
{
    GameMode = 2,
    ColorMode = 3,
    BonusType = 10,
    ShootCount = 13,
    TimeVal = 14,
    CircleCount = 15,
    PostSideType = 17,
    GKLevel = 22,
    ComboCnt = 23,
    GoalCount = 24,
    GoalScore = 25
}
