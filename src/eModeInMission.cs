/// <summary>
/// A mission's game mode, parsed by name from the mission table (slot 2 of the mission array).
/// empty is 0 (no mode); bonus is 5, the mode that CameraProduceMotion keeps from slow motion.
/// </summary>
public enum eModeInMission
{
    empty,
    none,
    arcade,
    timeattack,
    notmiss,
    bonus,
    multimode,
    alone
}
