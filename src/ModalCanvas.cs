using System;
using UnityEngine;
using UnityEngine.UI;

public class ModalCanvas : MonoBehaviour
{
    public Button DimmerBG;

    /// <summary>
    /// MessageBox is a MonoBehaviour, so new does not attach it to a GameObject and its Text fields
    /// stay unassigned.
    /// </summary>
    public MessageBox Show(string message, string p_title, Action<DialogResult> onFinished, MessageBoxButtons buttons = MessageBoxButtons.OK)
    {
        MessageBox newMeesageBox = new MessageBox();

        newMeesageBox.SetMessage(message, p_title);

        return newMeesageBox;
    }
}
