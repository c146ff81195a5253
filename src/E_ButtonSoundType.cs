/// <summary>
/// A button's click sound (UGUIButtonSound_Com, NewSoundManager.OnClick_ButtonType).
/// </summary>
public enum E_ButtonSoundType
{
    OKBTN,
    Cancel,
    Back,
    Ignore,
    Next,
    MenuOpen,
    Retry,
    DefaultSkill,
    BallSkill,
    Click0,
    Click1,
    Click2,
    Click3,
    GK_LevelUp,
    Combo,
    None,
    Max
}
