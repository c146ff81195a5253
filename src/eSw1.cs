/// <summary>
/// A switch state (CurState, csUtil's enum examples).
/// </summary>
public enum eSw1
{
    None,
    Run
}
