/*
 * Holds inspector references to a dialog panel's six text fields and has no logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class csDialogPanel : MonoBehaviour {
    public Text TextTitle;
    public Text TextName;
    public Text TextNumber;
    public Text TextComment;
    public Text TextMP;
    public Text TextXP;
}
