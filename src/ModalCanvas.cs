using System;
using UnityEngine;
using UnityEngine.UI;

public class ModalCanvas : MonoBehaviour
{
    public Button DimmerBG;

    /// <summary>
    /// The box is a shown clone of the default message box prefab, under this canvas, so its Text
    /// fields are assigned.
    /// </summary>
    public MessageBox Show(string message, string p_title, Action<DialogResult> onFinished, MessageBoxButtons buttons = MessageBoxButtons.OK)
    {
        MessageBox newMeesageBox = Instantiate(Singleton_Mono<ModalTopCanvas>.GetI.DefaultMessageBox);
        newMeesageBox.gameObject.SetActive(true);
        newMeesageBox.transform.SetParent(transform, false);

        newMeesageBox.SetMessage(message, p_title);

        return newMeesageBox;
    }
}
