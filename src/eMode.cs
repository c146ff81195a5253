/// <summary>
/// The play mode (csStatic.Mode).
/// </summary>
public enum eMode
{
    Shoot,
    TimeAttack,
    Bonus,
    Arcade,
    NotMiss,
    Mission
}
