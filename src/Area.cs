/// <summary>
/// A part of the goal mouth: the high-score bands under the bar (Top), beside the posts (Left,
/// Right) and where both meet (corners); Normal is the rest of the mouth, None no area (a miss, or
/// no post hit). Top must be 0 (csStatic.ISGoalComparePostNWallSide).
/// </summary>
public enum Area
{
    Top = 0,
    Left,
    Right,
    CornerLeft,
    CornerRight,
    Normal,
    None
}
