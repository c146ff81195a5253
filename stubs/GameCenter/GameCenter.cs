// Stand-in for the iOS Game Center types that UM_RTM_Room and UM_RTM_Participant name
// (GK_RTM_Match, GK_Player). Off iOS nothing makes them.
using System.Collections.Generic;
using UnityEngine;

public class GK_Player
{
    public string Id = string.Empty;
    public string DisplayName = string.Empty;
    public Texture2D BigPhoto;
    public Texture2D SmallPhoto;
}

public class GK_RTM_Match
{
    public readonly List<GK_Player> Players = new List<GK_Player>();
}
