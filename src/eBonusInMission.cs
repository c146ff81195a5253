/// <summary>
/// A mission's bonus target, parsed by name from the mission table (slot 10). empty (0) is no bonus
/// condition; the five bonus kinds are 1..5.
/// </summary>
public enum eBonusInMission
{
    empty,
    x2,
    x4,
    x6,
    ball,
    time,
    none
}
