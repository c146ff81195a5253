/// <summary>
/// The bonus target's kind; it indexes the bonus textures (csTargetShoot_Bonus picks 0..4 at random).
/// </summary>
public enum eBonusMode
{
    x2,
    x4,
    x6,
    Ball,
    Time,
    none
}
