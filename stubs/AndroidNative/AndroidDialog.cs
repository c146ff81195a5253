// Stand-in for Android Native's dialogs (AndroidMessage, AndroidDialog, AndroidDialogResult,
// AndroidNativeUtility): nothing is drawn. The message is logged; a dialog answers with its first
// button by the next frame (callers subscribe ActionComplete after Create), and the answer is logged.
using System;
using UnityEngine;

public enum AndroidDialogResult
{
    YES,
    NO
}

public class AndroidMessage
{
    public static AndroidMessage Create(string p_title, string p_message)
    {
        Debug.LogFormat("AndroidMessage: {0}: {1}", p_title, p_message);
        return new AndroidMessage();
    }
}

public class AndroidDialog
{
    public event Action<AndroidDialogResult> ActionComplete = delegate { };

    public static AndroidDialog Create(string p_title, string p_message)
    {
        return Create(p_title, p_message, "Yes", "No");
    }

    public static AndroidDialog Create(string p_title, string p_message, string p_yes, string p_no)
    {
        Debug.LogFormat("AndroidDialog: {0}: {1} [{2}] [{3}]", p_title, p_message, p_yes, p_no);
        AndroidDialog l_dialog = new AndroidDialog();
        PhoneServiceQueue.Post(() =>
        {
            Debug.LogFormat("AndroidDialog: {0} answered [{1}]", p_title, p_yes);
            l_dialog.ActionComplete(AndroidDialogResult.YES);
        });
        return l_dialog;
    }
}

public static class AndroidNativeUtility
{
    public static void HidePreloader()
    {
        Debug.Log("AndroidNativeUtility: preloader hidden");
    }
}
