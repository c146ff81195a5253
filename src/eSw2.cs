/// <summary>
/// A second switch state that csUtil's enum example parses from eSw1's names.
/// </summary>
public enum eSw2
{
    Idle,
    Run
}
