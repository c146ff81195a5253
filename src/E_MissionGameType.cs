/// <summary>
/// Game types kept in the mission array's mode slot (E_MissionData.MisGameType).
/// </summary>
public enum E_MissionGameType
{
    multi = (int)eModeInMission.multimode
}
