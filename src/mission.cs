/// <summary>
/// Slots of the 34-slot mission array (csMission.getMission1, as Editor_MissionData_Com fills it).
/// Slots 18..21 are the result's goal-post counts (E_MissionData).
/// </summary>
public enum mission
{
    ID = 0,
    Icn_Num = 1,
    mode_game = 2,
    mode_target = 3,
    mode_target_persent = 4,
    mode_target_speed = 5,
    mode_target_minx = 6,
    mode_target_miny = 7,
    mode_target_maxx = 8,
    mode_target_maxy = 9,
    misision_bonus = 10,
    misision_bonus_persent = 11,
    misision_bonus_visiblepersent = 12,
    shoot_count = 13,
    time_attack = 14,
    goaltargetpathCount = 15,
    goaltargetpath_modenum = 16,
    PostNWallSide = 17,
    goalkeeper_lv = 22,
    in_a_row = 23,
    goal_count = 24,
    score = 25,
    pointexactly = 26,
    mp = 27,
    xp = 28,
    wallpersent = 29,
    wallcount = 30,
    wallrandomwidth = 31,
    GoalKeeperVisible = 32,
    SolnotorShootPay = 33
}
