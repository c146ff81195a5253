/// <summary>
/// The game's shared delegate types.
/// </summary>
public class csDelegate
{
    public delegate void VoidDelegate();
}
