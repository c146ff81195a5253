/// <summary>
/// How the score stands against an exact-points goal (csMission.GetComparePointExactlyType).
/// </summary>
public enum E_ComparePointExactlyType
{
    ExactlyContinue,
    Exactly,
    ExactlyOver
}
