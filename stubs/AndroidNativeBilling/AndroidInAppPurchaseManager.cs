// Stand-in for the Android Native billing plugin (AndroidInAppPurchaseManager, BillingResult,
// GooglePurchaseTemplate, GoogleProductTemplate, AMN_InAppType): no store. It connects and lists
// the added products, but always answers unpaid: a purchase fails as a store's cancel does (response 1).
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AMN_InAppType
{
}

public class GoogleProductTemplate
{
    public string Title = string.Empty;
}

public class GooglePurchaseTemplate
{
    public string SKU = string.Empty;
    public string Signature = string.Empty;
    public string Token = string.Empty;
    public string PackageName = string.Empty;
    public string OrderId = string.Empty;
    public string OriginalJson = string.Empty;
    public string DeveloperPayload = string.Empty;
    public GooglePurchaseState State;
    public long Time;
}

public class BillingResult
{
    public readonly int Response;
    public readonly string Message;
    public readonly GooglePurchaseTemplate Purchase;

    public BillingResult(int p_response, string p_message, GooglePurchaseTemplate p_purchase = null)
    {
        Response = p_response;
        Message = p_message;
        Purchase = p_purchase;
    }

    public bool IsSuccess { get { return Response == 0; } }
}

public class AndroidInventory
{
    public readonly List<GoogleProductTemplate> Products = new List<GoogleProductTemplate>();

    // No purchase is ever made, so none is owned.
    public bool IsProductPurchased(string p_sku)
    {
        return false;
    }
}

public class AndroidInAppPurchaseManager
{
    public static event Action<BillingResult> ActionProductPurchased = delegate { };
    public static event Action<BillingResult> ActionProductConsumed = delegate { };
    public static event Action<BillingResult> ActionBillingSetupFinished = delegate { };
    public static event Action<BillingResult> ActionRetrieveProducsFinished = delegate { };

    static readonly AndroidInAppPurchaseManager m_Client = new AndroidInAppPurchaseManager();

    public readonly AndroidInventory Inventory = new AndroidInventory();
    readonly List<string> m_SKUs = new List<string>();

    public static AndroidInAppPurchaseManager Client { get { return m_Client; } }

    public void AddProduct(string p_sku)
    {
        m_SKUs.Add(p_sku);
    }

    public void Connect()
    {
        // Setup reports success at once, during the call; the real client connects to Google Play
        // and answers later.
        ActionBillingSetupFinished(new BillingResult(0, "Setup successful"));
    }

    public void RetrieveProducDetails()
    {
        Inventory.Products.Clear();
        foreach (string l_sku in m_SKUs)
        {
            // Titles are just the SKUs here; the real details come from the store listing.
            Inventory.Products.Add(new GoogleProductTemplate { Title = l_sku });
        }
        ActionRetrieveProducsFinished(new BillingResult(0, "Inventory refresh done"));
    }

    public void Purchase(string p_sku)
    {
        Debug.LogFormat("Billing: purchase of {0} canceled", p_sku);
        ActionProductPurchased(new BillingResult(1, "User canceled"));
    }

    public void Consume(string p_sku)
    {
        // Consume always fails with Google Play's code 8, item not owned.
        ActionProductConsumed(new BillingResult(8, "Item not owned"));
    }
}
