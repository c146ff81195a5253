using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The tutorial image panel of the playing screen. A stage in TutorialStageList shows its image
/// (TutorialImageList, same order) the first time it is played; p_direct shows it again. The
/// reset handler closes it.
/// </summary>
public class TutorialPanelUI_Com : MonoBehaviour
{
    public List<int> TutorialStageList = new List<int>();
    public List<GameObject> TutorialImageList = new List<GameObject>();

    public void ShowImageTutorial(int p_stage, bool p_direct)
    {
        int l_index = TutorialStageList.IndexOf(p_stage);
        string l_key = "Tutorial_" + p_stage;
        if (l_index < 0 || l_index >= TutorialImageList.Count || (!p_direct && PlayerPrefs.GetInt(l_key, 0) == 1))
        {
            return;
        }
        PlayerPrefs.SetInt(l_key, 1);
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
