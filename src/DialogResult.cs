/// <summary>
/// A message box's answer; the int indexes MessageBox.m_BtnLabel, whose labels are these names.
/// </summary>
public enum DialogResult
{
    Yes,
    No,
    OK,
    Cancel,
    Abort,
    Retry,
    Ignore
}
