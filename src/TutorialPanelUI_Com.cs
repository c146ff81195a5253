using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The tutorial image panel of the playing screen: a stage in TutorialStageList shows its image
/// (TutorialImageList, same order); the reset handler closes it. Nothing is animated here, so a
/// direct show looks like any other.
/// </summary>
public class TutorialPanelUI_Com : MonoBehaviour
{
    public List<int> TutorialStageList = new List<int>();
    public List<GameObject> TutorialImageList = new List<GameObject>();

    public void ShowImageTutorial(int p_stage, bool p_direct)
    {
        int l_index = TutorialStageList.IndexOf(p_stage);
        if (l_index < 0 || l_index >= TutorialImageList.Count)
        {
            return;
        }
        gameObject.SetActiveSelf(true);
        TutorialImageList[l_index].SetActiveSelf(true);
    }

    public void _On_ResetTutorial()
    {
        for (int i = 0; i < TutorialImageList.Count; i++)
        {
            TutorialImageList[i].SetActiveSelf(false);
        }
        gameObject.SetActiveSelf(false);
    }
}
