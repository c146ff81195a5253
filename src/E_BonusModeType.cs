/// <summary>
/// The bonus round's kind (csTargetBonus.BonusModeType); Max is none.
/// </summary>
public enum E_BonusModeType
{
    MissionManual,
    MachingOneBy,
    MachingTime,
    BallMoving,
    Max
}
