/*
 * Serializable data row for one purchasable item: its type, display name, description and store
 * product ID.
 */
using UnityEngine;

[System.Serializable]
public class PurchItemTableData {

    public AMN_InAppType _productType;
    public string  PurchItemName =string.Empty;
    public string  PurchItemDescript = string.Empty;
    public string PurchProductID = string.Empty;

}
