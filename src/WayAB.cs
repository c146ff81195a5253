/// <summary>
/// Direction of the target's drift between its two end points; A (0) is where it starts.
/// </summary>
public enum WayAB
{
    A = 0,
    B
}
