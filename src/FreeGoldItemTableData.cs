/// <summary>
/// Holds one free-gold item row: type, display texts, gold added, a download link, belt type and
/// buy limit time.
/// </summary>
public class FreeGoldItemTableData
{
    public E_FreeGoldItemType ItemType = E_FreeGoldItemType.Max;
    public string Name = string.Empty;
    public string Descript = string.Empty;
    public string ThumString = string.Empty;
    public string BTNLabel = string.Empty;
    public int AddGoldCount = 0;
    public string DownURL = string.Empty;
    public E_PurchaseBeltType PurchaseBeltType;
    public long BuyLimiteTime = -1;
}
