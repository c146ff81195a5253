/// <summary>
/// The axis csScrollerParent scrolls along.
/// </summary>
public enum eAxis
{
    x,
    y,
    z
}
