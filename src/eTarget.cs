/// <summary>
/// The ring a shot hit. Yellow, Red and Blue index the ring table (csTargetShoot), and a bonus hit
/// is Yellow (0).
/// </summary>
public enum eTarget
{
    Yellow = 0,
    Red,
    Blue,
    None,
    Golden
}
