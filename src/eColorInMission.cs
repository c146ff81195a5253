/// <summary>
/// A mission's ring colour, parsed by name from the mission table (slot 3). empty (0) is no colour
/// condition; the three colours are 1..3, in eTarget's order; none accepts any colour.
/// </summary>
public enum eColorInMission
{
    empty,
    yellow,
    red,
    blue,
    none,
    mix,
    dungeon
}
