/// <summary>
/// Extra-mode choice plus two goal callback signatures, one detailed and one with a goal flag.
/// </summary>
public enum ExtraMode
{
    Ball,
    Time
}

public delegate void GoalDetailEvent(Area p_goalpostnearAreatype, Area p_goalposthit, eTarget p_target, eTarget p_bonustarget, eBonusMode p_bonusmode);

public delegate void GoalEvent(bool isGoal, Area area);
