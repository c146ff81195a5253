/// <summary>
/// The mission goals that csMission.GetCompareMissionVal compares, as slots of the mission array.
/// </summary>
public enum eMisCSV
{
    GoalCount = 24,
    Score = 25
}
