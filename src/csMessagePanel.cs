/*
 * Sets a message panel's title and comment text, and when disabled calls the shared UI's
 * Destroy_NoListenerButton and Destroy_YesListenerButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class csMessagePanel : MonoBehaviour {

    public Text Title;
    public Text Comment;
    public Button BtnYes;
    public Button BtnNo;

    public void setComment(string s)
    {
        Comment.text = s;
    }

    public void setTitle(string s)
    {
        Title.text = s;
    }

    void OnDisable()
    {
        csUIControl ui = csStatic.instance.ui;
        ui.Destroy_NoListenerButton();
        ui.Destroy_YesListenerButton();
    }
}
