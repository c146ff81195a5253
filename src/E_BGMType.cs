/// <summary>
/// The background music kinds (NewSoundManager.SetPlayBackGround); Max is none.
/// </summary>
public enum E_BGMType
{
    MainMenuBGM,
    InGameBGM,
    InGameBonusBGM,
    InGameResultBGM,
    Max
}
