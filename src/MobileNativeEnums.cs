/// <summary>
/// Android dialog themes, dialog outcomes, message box button layouts and editor notification
/// kinds.
/// </summary>
public enum MNAndroidDialogTheme
{
    ThemeDeviceDefaultDark,
    ThemeDeviceDefaultLight,
    ThemeHoloDark,
    ThemeHoloLight,
    ThemeTraditional
}

public enum MNDialogResult
{
    /// <summary>
    /// Same names and numbers 0 to 4 as IOSDialogResult, plus CLOSED at 5.
    /// </summary>
    YES,
    NO,
    RATED,
    REMIND,
    DECLINED,
    CLOSED
}

public enum MessageBoxButtons
{
    OK,
    OKCancel,
    YesNo,
    YesNoCancel,
    RetryCancel,
    AbortRetryIgnore
}

public enum SA_EditorNotificationType
{
    Message,
    Achievement,
    Leaderboards,
    Error
}
