/// <summary>
/// A stage button's data (InGameScrollRowItem_Com.SetChildBTNDataList).
/// </summary>
public class BtnSettingData
{
    public int Mapindex;
    public bool Unlock;
    public bool Complete;
    public int StarCount;
}
