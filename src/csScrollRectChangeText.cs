/// <summary>
/// The stage list's page size: each "stage_" pref holds this many stages.
/// </summary>
public static class csScrollRectChangeText
{
    public static int LVSCNTCount = 9;
}
