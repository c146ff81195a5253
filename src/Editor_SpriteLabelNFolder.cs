using System;

/// <summary>
/// An editor setting of SpriteManager: a sprite folder to list. Nothing reads it at run time.
/// </summary>
[Serializable]
public class Editor_SpriteLabelNFolder
{
}
