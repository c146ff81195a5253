/// <summary>
/// Holds one purchasable item row: type, display texts, gold and default gold added, dollar price,
/// PurchaseGoogleUID, belt type and buy limit time.
/// </summary>
public class PurchaseItemTableData
{
    public E_PurchaseItemType ItemType = E_PurchaseItemType.Max;
    public string Name = string.Empty;
    public string Descript = string.Empty;
    public string ThumString = string.Empty;
    public string BTNLabel = string.Empty;
    public int AddGoldCount = 0;
    public int PurchaseDollerPrice = 0;
    public string PurchaseGoogleUID = string.Empty;
    public int DefaultAddGoldCount = 0;
    public E_PurchaseBeltType PurchaseBeltType;
    public long BuyLimiteTime = -1;
}
