using System;

/// <summary>
/// An editor setting of SpriteManager: a folder of localized sprites to list. Nothing reads it at
/// run time.
/// </summary>
[Serializable]
public class Editor_LocalizSpriteLabelNFolder
{
}
