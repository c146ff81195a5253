/*
 * Holds the game's gold-reward and gold-purchase tables and drives Google Play in-app billing for
 * the purchase items. InitItemData fills the two static tables once. InitSettingGoogleBillingDatas
 * then registers every purchase SKU, subscribes the billing callbacks and connects. After
 * connecting, product details are retrieved and any already-owned SKUs are consumed. A purchase
 * runs from Purchase through OnProductPurchased, which consumes the SKU. OnProductConsumed then
 * grants gold scaled by the sale percent from SolteRoManager and refreshes the gold labels, so
 * gold is added only after a successful consume.
 */
using SmartLocalization;
using UnityEngine;




public class FingerSoccerGooglaBillingManager : Singleton_Mono<FingerSoccerGooglaBillingManager>
{

    /// <summary>
    /// Null until InitItemData runs; GetFreeItemTableData indexes it directly.
    /// </summary>
    public static FreeGoldItemTableData[] FreeGoldItemTableDataArr;

    /// <summary>
    /// Null until InitItemData runs. Every lookup, SKU registration and purchase callback reads it,
    /// so InitItemData must come before any of them.
    /// </summary>
    public static PurchaseItemTableData[] PurchaseItemTableDataArr;

    /// <summary>
    /// Makes InitItemData run once; later calls keep the existing tables.
    /// </summary>
    bool m_isItemInit = false;
    public void InitItemData()
    {
        if (m_isItemInit)
            return;

        m_isItemInit = true;

        // Each entry sets a distinct ItemType, so GetFreeItemTableData can find every type by
        // linear search.
        FreeGoldItemTableDataArr = new FreeGoldItemTableData[5] {

        new FreeGoldItemTableData()
        {
               ItemType = E_FreeGoldItemType.GoogleADMob,
               Name = "골드500",
               Descript = "골드500",
               BTNLabel = "U_AD",
               ThumString = "img_AD01",
               AddGoldCount = 200,
        },
         new FreeGoldItemTableData()
        {
               ItemType = E_FreeGoldItemType.ADColony,
               Name = "골드500",
               Descript = "골드500",
               BTNLabel = "U_AD",
               ThumString = "img_AD01",
               AddGoldCount = 200,
        },
          new FreeGoldItemTableData()
        {
               ItemType = E_FreeGoldItemType.Vungle,
               Name = "골드500",
               Descript = " 골드500",
               BTNLabel = "U_AD",
               ThumString = "img_AD01",
               AddGoldCount = 200,
        },
           new FreeGoldItemTableData()
        {
               ItemType = E_FreeGoldItemType.DownLoad_Type01,
               Name = "골드500",
               Descript = "U_게임다운로드보상 골드500",
               BTNLabel = "U_DownLoad",
               ThumString = "img_AD02",
               AddGoldCount = 200,
               DownURL = "\u200Bhttp://store.example/apps/dev?id=0000000000000000000",
        },

        new FreeGoldItemTableData()
        {
               ItemType = E_FreeGoldItemType.DownLoad_Type02,
               Name = "골드500",
               Descript = "U_게임다운로드보상 골드500",
               BTNLabel = "U_DownLoad",
               ThumString = "img_AD02",
               AddGoldCount = 200,
               DownURL = "\u200Bhttp://store.example/apps/dev?id=0000000000000000000",


        }

        };

        // PurchaseGoogleUID values are distinct, so each SKU matches at most one entry in the
        // lookup and callback loops. PurchaseDollerPrice is computed from the sale percent at this
        // moment, and the once-only guard keeps it fixed afterwards.
        PurchaseItemTableDataArr = new PurchaseItemTableData[5] {

        new PurchaseItemTableData()
        {
               // AddGoldCount is the amount granted, scaled by GetpercentLast at purchase time.
               // DefaultAddGoldCount is kept separately, e.g. 5500 granted against a default of
               // 5000 in the next entry.
               ItemType = E_PurchaseItemType.GoldBuyType_1000,
               Name = "골드1000",
               Descript = "마나50개",
               BTNLabel = "1000원",
               ThumString = "icon_spoon04",
               AddGoldCount = 1000,
               PurchaseGoogleUID = "fs_gold_1",
               DefaultAddGoldCount = 1000,

                PurchaseDollerPrice = Getpercent(1000),
        },

         new PurchaseItemTableData()
        {
               ItemType = E_PurchaseItemType.GoldBuyType_5000,
               Name = "골드5000",
               Descript = "마나100개",
               BTNLabel = "2000원",
               ThumString = "icon_spoon03",
               AddGoldCount = 5500,
               PurchaseGoogleUID = "fs_gold_2",
               DefaultAddGoldCount = 5000,

               PurchaseDollerPrice = Getpercent(5500),
        },


        new PurchaseItemTableData()
        {
               ItemType = E_PurchaseItemType.GoldBuyType_10000,
               Name = "골드10000",
               Descript = "골드마나5개",
               BTNLabel = "3000원",
               ThumString = "icon_spoon02",
               AddGoldCount = 12000,
               PurchaseGoogleUID = "fs_gold_3",
               DefaultAddGoldCount = 10000,


               PurchaseDollerPrice = Getpercent(12000),
               PurchaseBeltType = E_PurchaseBeltType.Hot,
              
        },


        new PurchaseItemTableData()
        {
               ItemType = E_PurchaseItemType.GoldBuyType_30000,
               Name = "골드30000",
               Descript = "골드마나5개",
               BTNLabel = "3000원",
               ThumString = "icon_spoon02",
               AddGoldCount = 39000,
               PurchaseGoogleUID = "fs_gold_4",
               DefaultAddGoldCount = 30000,

               PurchaseDollerPrice = Getpercent(39000),
        },


        new PurchaseItemTableData()
        {
			ItemType = E_PurchaseItemType.GoldBuyType_100000,
            Name = "골드100000",
			Descript = "골드마나5개",
			BTNLabel = "3000원",
			ThumString = "icon_spoon02",
            AddGoldCount = 150000,
            PurchaseGoogleUID = "fs_gold_6",
            DefaultAddGoldCount = 100000,

                   PurchaseDollerPrice = Getpercent(150000),
            PurchaseBeltType = E_PurchaseBeltType.Best,
        }
        };

    }

    /// <summary>
    /// Returns the sale-percent share of the value, truncated to int.
    /// </summary>
    public static int Getpercent(int defaultvalue_)
    {
        // Without a SolteRoManager instance the result is 0, so prices built during InitItemData
        // are 0 if that manager does not exist yet.
        if (null == Singleton_Mono<SolteRoManager>.instance)
        {
            Debug.Log("여기타냐?");
            return 0;
        }


        // For example, 1000 with a sale percent of "20" gives 1000 * 20 * 0.01 = 200. int.Parse
        // throws FormatException if GetSalePercent returns a non-integer string.
        float data = (defaultvalue_ * int.Parse(Singleton_Mono<SolteRoManager>.GetI.GetSalePercent()) * 0.01f);


        return (int)data;
    }

    /// <summary>
    /// Returns the value plus its sale-percent share, or the value unchanged when SolteRoManager
    /// has no instance.
    /// </summary>
    static int GetCalcuLast(int defaultvalue_)
    {
        if (null == Singleton_Mono<SolteRoManager>.instance)
            return defaultvalue_;


        // For example, 5500 with "10" gives 5500 + 550 = 6050; the cast to int truncates any
        // fraction.
        float data = defaultvalue_ + (defaultvalue_ * int.Parse(Singleton_Mono<SolteRoManager>.GetI.GetSalePercent()) * 0.01f);

        return (int)data;
    }

    public int GetpercentLast(int defaultvalue_)
    {
        return GetCalcuLast(defaultvalue_);
    }




    /// <summary>
    /// Returns the first entry with the given type. It logs an error and returns null if no entry
    /// matches.
    /// </summary>
    public FreeGoldItemTableData GetFreeItemTableData(E_FreeGoldItemType p_itemtype)
    {
        int maxcount = FreeGoldItemTableDataArr.Length;
        for (int i = 0; i < maxcount; ++i)
        {
            if (FreeGoldItemTableDataArr[i].ItemType == p_itemtype)
                return FreeGoldItemTableDataArr[i];
        }

        Debug.LogErrorFormat("Get FreeGoldTableData Null : {0}", p_itemtype);
        return null;
    }

    /// <summary>
    /// Same first-match search over the purchase table; it returns null with an error log when the
    /// type is absent.
    /// </summary>
    public PurchaseItemTableData GetPurchaseItemTableData(E_PurchaseItemType p_itemtype)
    {
        int maxcount = PurchaseItemTableDataArr.Length;
        for (int i = 0; i < maxcount; ++i)
        {
            if (PurchaseItemTableDataArr[i].ItemType == p_itemtype)
                return PurchaseItemTableDataArr[i];
        }

        Debug.LogErrorFormat("GetPurchaseItemTableData Table Data : {0}", p_itemtype);
        return null;
    }

    /// <summary>
    /// Returns null without logging for a null or empty SKU. For an unknown SKU it logs an error
    /// and returns null.
    /// </summary>
    public PurchaseItemTableData GetPurchaseItemTableDataUID(string p_uid)
    {
        if (string.IsNullOrEmpty(p_uid))
            return null;

        int maxcount = PurchaseItemTableDataArr.Length;
        for (int i = 0; i < maxcount; ++i)
        {
            if (PurchaseItemTableDataArr[i].PurchaseGoogleUID == p_uid)
                return PurchaseItemTableDataArr[i];
        }
        Debug.LogErrorFormat("PurchaseItem Table Data : {0}", p_uid);
        return null;
    }

    /// <summary>
    /// Starts a purchase for a table item type. An unknown type shows a localized error box instead
    /// of calling the billing client.
    /// </summary>
    public void SetPurchaseItemClick(E_PurchaseItemType p_purchitemtype)
    {
        var item_ = GetPurchaseItemTableData(p_purchitemtype);

        if(null == item_)
        {
            string konlinestr = SmartLocalization.LanguageM.GetTextValue("Purchase Item Null");
            string titlestr = SmartLocalization.LanguageM.GetTextValue("Error");
            ModalTopCanvas.OKBGMessageBoxShow(konlinestr, titlestr, null, "OK");
            return;
        }


        // Only the SKU goes to billing; gold is granted later in the consume callback.
        Purchase(item_.PurchaseGoogleUID);
    }



    /// <summary>
    /// Becomes true only after product details were retrieved successfully in
    /// OnRetrieveProductsFinised.
    /// </summary>
    public bool IsInited { get { return m_IsInited; } }

    bool m_IsInited = false;
    /// <summary>
    /// Set at the end of InitSettingGoogleBillingDatas, so handlers are subscribed and Connect is
    /// called once.
    /// </summary>
    bool m_ISListnersAdded = false;

    public void InitSettingGoogleBillingDatas()
    {
        if (m_ISListnersAdded)
            return;

        // Reading PurchaseItemTableDataArr here throws NullReferenceException if InitItemData has
        // not run.
        for (int i = 0, max = PurchaseItemTableDataArr.Length; i < max; ++i)
        {
            AndroidInAppPurchaseManager.Client.AddProduct(PurchaseItemTableDataArr[i].PurchaseGoogleUID);
        }

        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;


        // Subscribed before Connect so the setup result is caught; OnBillingConnected removes
        // itself afterwards.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
        AndroidInAppPurchaseManager.Client.Connect();

        m_ISListnersAdded = true;
    }

    public void Purchase(string SKU) 
    {
        Debug.LogFormat("Billing OnPurchase : {0}", SKU);
        AndroidInAppPurchaseManager.Client.Purchase(SKU);
    }

    public void Consume(string SKU)
    {
        Debug.LogFormat("Billing Consume : {0}", SKU);
        
        //Removing product from iventory, so user can buy it again

        AndroidInAppPurchaseManager.Client.Consume(SKU);
    }
    


    /// <summary>
    /// Consumes a successfully purchased SKU if it is in the table. The gold grant waits for
    /// OnProductConsumed.
    /// </summary>
    void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
    {
        Debug.LogFormat(" ---->  OnProcessingPurchasedProduct data : {0}" , purchase.SKU);
        if (purchase.Signature != string.Empty)
        {
            Debug.LogFormat(" ---->  OnProcessingPurchasedProduct data 2 : {0}, {1}, {2}, {3}, {4}" , purchase.Signature, purchase.Token, purchase.PackageName, purchase.OrderId, purchase.OriginalJson);
        }

        int maxcount = PurchaseItemTableDataArr.Length;
        bool itemisNull = false;
        for (int i = 0; i < maxcount; ++i)
        {
            // The loop does not break, but distinct SKUs mean at most one Consume per purchase.
            if (purchase.SKU == PurchaseItemTableDataArr[i].PurchaseGoogleUID)
            {
                Consume(PurchaseItemTableDataArr[i].PurchaseGoogleUID);
                itemisNull = true;
            }
        }

        // For an unknown SKU the UID lookup also finds nothing, so PurchItemFail receives null and
        // only logs.
        if (false == itemisNull)
        {
            Debug.LogErrorFormat("OnProcessingPurchasedProduct Null Type : {0}", purchase.SKU);
            var tabledata_ = GetPurchaseItemTableDataUID(purchase.SKU);
            PurchItemFail(tabledata_);
        }
    }

    /// <summary>
    /// Grants AddGoldCount plus the sale-percent share, e.g. 12000 with "10" gives 13200. It then
    /// refreshes the gold label on the buy panel and the in-game item panel.
    /// </summary>
    protected void PurchaseItemSuccess(PurchaseItemTableData p_purchseitemtabledata)
    {
        Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(GetpercentLast(p_purchseitemtabledata.AddGoldCount), true);
        csStatic.instance.ui.BuyGoldPanelUICom.UpdateBuyGoldPanelUIComGoldLabel();
        csStatic.instance.ui._PlayingUI.MemBuyItemPanel.RefreshGold();
    }
    protected void PurchItemFail(PurchaseItemTableData p_purchseitemtabledata)
    {
        // A null table entry is only logged.
        if(null == p_purchseitemtabledata)
        {
            Debug.LogErrorFormat("PurchItemFail : ");
            return;
        }

    }
    /// <summary>
    /// Called once consumption succeeded; this is the single path that adds purchased gold.
    /// </summary>
    void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase)
    {
        Debug.LogFormat(" ----> OnProcessingConsumeProduct data : {0}" ,purchase.SKU);

        int maxcount = PurchaseItemTableDataArr.Length;
        bool itemisNull = false;
        for(int i = 0; i < maxcount; ++i)
        {
            if(purchase.SKU == PurchaseItemTableDataArr[i].PurchaseGoogleUID)
            {
                itemisNull = true;
                PurchaseItemSuccess(PurchaseItemTableDataArr[i]);
            }
        }
        
        if(false == itemisNull)
        {
            Debug.LogErrorFormat(" OnProcessingConsumeProduct Fail : {0}", purchase.SKU);
            var tabledata_ = GetPurchaseItemTableDataUID(purchase.SKU);
            PurchItemFail(tabledata_);
        }
    }

    /// <summary>
    /// A successful purchase leads on to consumption. A failure shows an Android message with the
    /// response code and text.
    /// </summary>
    void OnProductPurchased(BillingResult result)
    {

        if (result.IsSuccess)
        {

            OnProcessingPurchasedProduct(result.Purchase);

        }
        else
        {
            AndroidMessage.Create("Product Purchase Failed", result.Response.ToString() + " " + result.Message);
        }

        Debug.Log("---->  Purchased Responce: " + result.Response.ToString() + " " + result.Message);

        // Purchase data may be null, for example on failure, so it is logged only when present.
        if (result.Purchase != null)
        {

            Debug.LogFormat("---->  Purchased Responce 2 : order:{0}, json:{1}, packagename:{2}, signatur:{3}, SKU:{4}, State:{5}, Time:{6}, Token:{7}, Payload:{8} ",
                result.Purchase.OrderId,
                result.Purchase.OriginalJson,
                result.Purchase.PackageName,
                result.Purchase.Signature,
                result.Purchase.SKU,
                result.Purchase.State,
                result.Purchase.Time,
                result.Purchase.Token,
                result.Purchase.DeveloperPayload);

        }



    }

    void OnProductConsumed(BillingResult result)
    {

        // Guards the detail log; the success check below still passes result.Purchase through as
        // it is.
        if (result.Purchase != null)
        {
            Debug.LogFormat(" OnProductConsumed : {0}, {1}, {2}, {3}, {4}", result.Purchase.OriginalJson,
                 result.Purchase.OrderId,
                 result.Purchase.SKU,
                 result.Purchase.Signature,
                 result.Purchase.Token);
        }


        // On success a matching SKU gets its gold, and an unknown one reaches PurchItemFail.
        if (result.IsSuccess)
        {
            OnProcessingConsumeProduct(result.Purchase);

        }
        else
        {
            AndroidMessage.Create("Product Cousume Failed", result.Response.ToString() + " " + result.Message);
        }

        Debug.Log("---->  Cousume Responce: " + result.Response.ToString() + " " + result.Message);
    }



    void OnBillingConnected(BillingResult result)
    {
        // Unsubscribes first, so a later setup callback does not request product details again.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
        if (result.IsSuccess)
        {
            //Store connection is Successful. Next we loading product and customer purchasing details
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
            // OnRetrieveProductsFinised is subscribed before the request so its result is handled.
            AndroidInAppPurchaseManager.Client.RetrieveProducDetails();

        }

        Debug.Log("-----------------------Connection Responce: " + result.Response.ToString() + " " + result.Message);

    }

    protected void OnRetrieveProductsFinised(BillingResult result)
    {
        // One-shot handler. On failure m_IsInited stays false and only a message is shown.
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
        if (result.IsSuccess)
        {
            // Runs before m_IsInited is set, so leftover purchases are already queued for
            // consumption when IsInited turns true.
            UpdateStoreData();
            m_IsInited = true;
        }
        else
        {
            AndroidMessage.Create("----> Connection Responce", result.Response.ToString() + " " + result.Message);
        }
    }

    void UpdateStoreData()
    {
        // Logs each loaded product title for diagnostics.
        foreach (GoogleProductTemplate p in AndroidInAppPurchaseManager.Client.Inventory.Products)
        {
            Debug.Log("---->  Loaded product: " + p.Title);
        }


        //Check consume now
        int i = 0, max = PurchaseItemTableDataArr.Length;
        // Any table SKU the inventory reports as purchased is consumed now. That triggers
        // OnProductConsumed, which grants its gold.
        for (i = 0; i < max; ++i)
        {
            if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(PurchaseItemTableDataArr[i].PurchaseGoogleUID))
            {
                Consume(PurchaseItemTableDataArr[i].PurchaseGoogleUID);
            }
        }


    }




    /// <summary>
    /// Left empty; the tables and billing are set up through InitItemData and
    /// InitSettingGoogleBillingDatas.
    /// </summary>
    void Start()
    {

    }


}
