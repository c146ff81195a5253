/// <summary>
/// One path entry: parent, name, and a flag for file versus not.
/// </summary>
internal struct PathLocal
{
    public string Parent;
    public string Name;
    public bool File;
}
