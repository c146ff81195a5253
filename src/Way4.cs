/// <summary>
/// Direction of the target's walk round the edge; E (0) is where it starts.
/// </summary>
public enum Way4
{
    E,
    N,
    W,
    S
}
