/*
 * Connects Unity to an Android Java billing plugin and turns its purchase results into gold and
 * on-screen messages. Start names the object, then one frame later creates the Java side and
 * passes it the object's name; the public _Java_ methods each take one string, the shape Unity's
 * UnitySendMessage uses to call back by object name. After creation, _Java_OnCreateAfter registers
 * every purchase-table SKU and its price, then initialises billing with the game ID from
 * SolteRoManager. SetPurchaseItem records the pending item, shows a loading box and starts the
 * purchase. _Java_BillingResult closes that box, parses the JSON result, finds the item type,
 * shows success or failure and clears the pending state.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using SmartLocalization;

public class SolteroBillingManager : MonoBehaviour {
#region 기본 및 정해진값
    /// <summary>
    /// Cached singleton. GetI fills it lazily; AwakeParent compares against it to find duplicates.
    /// </summary>
    protected static SolteroBillingManager m_Instance;
    /// <summary>
    /// GetI and Start both apply this name, and CreateJavaActivite hands this.name to Java, so the
    /// plugin receives this name.
    /// </summary>
    protected static string ObjectManagerName = "SolteroBillingManager";

    /// <summary>
    /// 각매니저별 인스턴스 얻기
    /// </summary>
    public static SolteroBillingManager GetI
    {
        // Looks up the cache first, then any instance in the scene, and only then creates a new
        // GameObject with the component. Every branch renames the instance to ObjectManagerName.
        get
        {
            // Unity's overloaded == also treats a destroyed component as null, so a destroyed
            // manager leads to a fresh search.
            if (m_Instance == null)
            {
                // Search for existing instance.
                m_Instance = (SolteroBillingManager)FindObjectOfType(typeof(SolteroBillingManager));

                // Create new instance if one doesn't already exist.
                if (m_Instance == null)
                {
                    // Need to create a new GameObject to attach the singleton to.
                    Debug.LogError("An instance of " + typeof(SolteroBillingManager) +
                                  " is needed in the scene, but there is none.");
                    var singletonObject = new GameObject();
                    m_Instance = singletonObject.AddComponent<SolteroBillingManager>();
                    m_Instance.name = ObjectManagerName;
                    Debug.LogError(" Add Compoment DontSingleton : " + m_Instance.name);
                }
                else
                {
                    m_Instance.name = ObjectManagerName;
                }

                Debug.LogFormat("Manager Coms Name : {0}", m_Instance.name);

            }

            return m_Instance;
        }
    }

    /// <summary>
    /// Returns when nothing is cached yet or the cached instance lives on this same GameObject.
    /// Otherwise this object is a second manager and its whole GameObject is destroyed.
    /// </summary>
    protected virtual void AwakeParent()
    {

        // 에디터 상 혹은 런타임에서 이미 하나의 매니저가 등록되어 있지 않거나,
        // 혹은 처음 로딩된 매니저가 아님
        if (m_Instance == null || m_Instance.gameObject == this.gameObject)
        {
            return;
        }

        // 에디터 상 및 신규로딩된 씬에서 이미 하나의 매니저가 로딩된상태일경우
        Debug.LogError("Same Manager Destroy : " + this.name);
        Destroy(this.gameObject);
    }
    protected void OnDestroyParent()
    {
    }
#endregion
    /// <summary>
    /// GetI runs first so the cache is set, either to this component or to one found earlier. The
    /// rename and the delayed Java start come after it.
    /// </summary>
    void Start()
    {
        Debug.LogFormat("SolteroBillingManager Start : {0}", this.name);
        //UIRoot 에서 매니저를 찾기 위하여 최초 이름을 변경
        SolteroBillingManager tmp = GetI;
        // The name has to be final before CreateJavaActivite passes this.name to both static Java
        // calls.
        this.name = ObjectManagerName;

        StartCoroutine(DelayCreateJavaActivite());

    }
    IEnumerator DelayCreateJavaActivite()
    {
        // yield return null resumes on the next frame, so the Java side is created one frame after
        // Start.
        yield return null;
        CreateJavaActivite();
    }
    #region Soltero -GameStart
    /// <summary>
    /// Stays null until CreateJavaActivite runs. SetPurchaseItem checks it and reports code 60001
    /// while it is null.
    /// </summary>
    private AndroidJavaClass m_Class;

    /// <summary>
    /// Reads the plugin's static "instance" field again on every access, so each use in the SKU
    /// loop is a new JNI lookup.
    /// </summary>
    private AndroidJavaObject JavaInstance
    {
        get
        {
            return m_Class.GetStatic<AndroidJavaObject>("instance");
        }
    }
    private void CreateJavaActivite()
    {

        Debug.LogFormat("CreateJavaActiveite : {0}", this.name);
        // "start" gets the object name before CreateBillActive, which also needs the current
        // activity.
        m_Class = new AndroidJavaClass("com.UnityPlugin.Billing.BillingMainActive");
        m_Class.CallStatic("start", this.name);

        Debug.LogFormat("CreateJavaActiveite 2 ");

        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        // The Android activity that hosts the Unity player. The plugin receives it along with a
        // debug flag, which is fixed at false here.
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");


        Debug.LogFormat("CreateJavaActiveite 3 : {0}, {1} ", this.name,currentActivity);


        bool bDebug = false;
        m_Class.CallStatic("CreateBillActive", this.name, currentActivity, bDebug);

		Debug.LogFormat ("CreateJavaActiveite End ");
    }

    /// <summary>
    /// Adds each SKU with its dollar price, in table order, and only then calls
    /// InitSettingBillingDatas. If JavaInstance is null it logs and does nothing.
    /// </summary>
    public void _Java_OnCreateAfter(string p_resultval)
    {
        if (JavaInstance == null)
        {
            Debug.LogErrorFormat("Java Class Null : ");
            return;
        }

        PurchaseItemTableData[] purarr = FingerSoccerGooglaBillingManager.PurchaseItemTableDataArr;

        int itemcount = purarr.Length;
        PurchaseItemTableData tmpitem = null;
        for (int i = 0; i < itemcount; i++)
        {
            tmpitem = purarr[i];
            JavaInstance.Call("AddBillingSKU", tmpitem.PurchaseGoogleUID, tmpitem.PurchaseDollerPrice);
        }

        JavaInstance.Call("InitSettingBillingDatas", SolteRoManager.GetI.GameBoostGameID);


        Debug.LogFormat(" _Java_OnCreateAfter End : ");
    }
    #endregion
    /// <summary>
    /// The infinite loading box opened by SetPurchaseItem. It is closed with IgnoreCallFNClose and
    /// cleared when a result arrives or a new request starts, so only one box is tracked at a time.
    /// </summary>
    private LoadingBox m_BillingLoadingBox = null;

    /// <summary>
    /// Return Json String
    /// {
    ///	"result":"0",
    ///	"response":"0",
    ///	"sku":"e548eee3edeb4757acacf2f9e241daa9",
    ///	"msg":"Purchase IAB是 失敗 O∪X"
    ///  }
    ///  result :(int)(0:실패, 1:성공),
    ///  response :(int)(RESULT_OK = 0, RESULT_USER_CANCELED = 1, RESULT_SERVICE_UNAVAILABLE = 2, RESULT_BILLING_UNAVAILABLE = 3 ITEM_UNAVAILABLE = 4, DEVELOPER_ERROR = 5, ERROR = 6, ITEM_ALREADY_OWNED = 7, ITEM_NOT_OWNED = 8),
    ///  sku : (string),
    ///  msg : (string : "" or response Message}
    /// </summary>
    /// <param name="p_resultval"></param>
    public void _Java_BillingResult(string p_resultval)
    {
        // The box is closed before any early return, so an empty payload still removes the
        // spinner.
        if (m_BillingLoadingBox != null)
        {
            m_BillingLoadingBox.IgnoreCallFNClose();
            m_BillingLoadingBox = null;
        }

        // An empty payload is reported as code 50001 and returns before the pending item is reset.
        if (string.IsNullOrEmpty(p_resultval))
        {
            Debug.LogErrorFormat("Billing Result Null Data ");
            //50001       [구글결제] 결제응답 빈값 리턴
            string str = SmartString.Format("U_Purchase Error Code : {0}", 50001);
            string warringstr = LanguageM.GetTextValue("Error");
            ModalTopCanvas.OKBGMessageBoxShow(str, warringstr);
            return;
        }

        Debug.LogFormat("_JavaCall SolteRoBilling Result : {0}", p_resultval);

        //{"result":0,"response":1,"sku":"topazsaver","msg":"절차가 중단되었습니다."}

        JSONNode node = JSONNode.Parse(p_resultval);

        // Only a result of exactly 1 takes the success branch. Every other value, including 0,
        // counts as a failure.
        int resultnum = node["result"].AsInt;
        int responsenum = node["response"].AsInt;
        string skustr = (string)node["sku"];
        string msgstr = (string)node["msg"];

        // Max is the "no item" value. It is passed on when nothing else resolves, and the success
        // and failure handlers then report an error code.
        E_PurchaseItemType purchaseitem = E_PurchaseItemType.Max;

        if (resultnum == 1)
        {
            // With no pending request, the item is found from the SKU in the JSON. When the SKU is
            // not in the table, purchaseitem stays Max.
            if (m_PurchseItem == E_PurchaseItemType.Max)
            {
                PurchaseItemTableData puturchaseitemtable = Singleton_Mono<FingerSoccerGooglaBillingManager>.GetI.GetPurchaseItemTableDataUID(skustr);
                if (puturchaseitemtable != null)
                {
                    purchaseitem = puturchaseitemtable.ItemType;

                }
            }
            else
            {
                // A pending request wins over the returned SKU.
                purchaseitem = m_PurchseItem;
            }

            PurchaseItemSuccess(purchaseitem);
        }
        else
        {
            if (m_PurchseItem == E_PurchaseItemType.Max)
            {
                PurchaseItemTableData puturchaseitemtable = Singleton_Mono<FingerSoccerGooglaBillingManager>.GetI.GetPurchaseItemTableDataUID(skustr);
                if (puturchaseitemtable != null)
                {
                    purchaseitem = puturchaseitemtable.ItemType;

                }
            }
            else
            {
                purchaseitem = m_PurchseItem;
            }

            PurchItemFail(purchaseitem);
        }

        // Both branches end here, so the next result starts with no pending item or SKU.
        m_PurchseItem = E_PurchaseItemType.Max;
        m_SKUPurchseItemName = string.Empty;
    }

    /// <summary>
    /// 결제성공
    /// </summary>
    protected void PurchaseItemSuccess(E_PurchaseItemType p_purchseitemtabledata)
    {
        // A null table entry shows error code 50001. Otherwise the gold from
        // GetpercentLast(AddGoldCount) is added, the gold labels on the buy-gold panel and the
        // in-play item panel are refreshed, and a notice is shown.
        PurchaseItemTableData tmpItem = Singleton_Mono<FingerSoccerGooglaBillingManager>.GetI.GetPurchaseItemTableData(p_purchseitemtabledata);

        string message = string.Empty;
        string title = string.Empty;
        if (tmpItem == null)
        {
            message = SmartString.Format("U_Purchase Error Code : {0}", 50001);
            title = LanguageM.GetTextValue("Error");
            ModalTopCanvas.OKBGMessageBoxShow(message, title);
            return;
        }

        Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(Singleton_Mono<FingerSoccerGooglaBillingManager>.GetI.GetpercentLast(tmpItem.AddGoldCount));


        csStatic.instance.ui.BuyGoldPanelUICom.UpdateBuyGoldPanelUIComGoldLabel();

        csStatic.instance.ui._PlayingUI.MemBuyItemPanel.RefreshGold();

        //결제가 성공적으로 이루어졌습니다
        message = SmartString.Format("U_결제가 성공적으로 이루어졌습니다");
        title = LanguageM.GetTextValue("Notice");
        ModalTopCanvas.OKBGMessageBoxShow(message, title);
    }

    /// <summary>
    /// 결제실패
    /// </summary>
    protected void PurchItemFail(E_PurchaseItemType p_purchseitemtabledata)
    {
        // Failure only shows messages and grants nothing. A null table entry shows error code
        // 50002; otherwise a "not completed" notice is shown.
        PurchaseItemTableData tmpItem = Singleton_Mono<FingerSoccerGooglaBillingManager>.GetI.GetPurchaseItemTableData(p_purchseitemtabledata);

        string message = string.Empty;
        string title = string.Empty;
        if (tmpItem == null)
        {
            message = SmartString.Format("U_Purchase Error Code : {0}", 50002);
            title = LanguageM.GetTextValue("Error");
            ModalTopCanvas.OKBGMessageBoxShow(message, title);
            return;
        }


        //결제가 이루어지지않았습니다
        message = SmartString.Format("U_결제가 이루어지지않았습니다");
        title = LanguageM.GetTextValue("Notice");
        ModalTopCanvas.OKBGMessageBoxShow(message, title);
    }



    /// <summary>
    /// The item of the request in progress, or Max when no request is pending. _Java_BillingResult
    /// uses it in preference to the returned SKU.
    /// </summary>
    private E_PurchaseItemType m_PurchseItem = E_PurchaseItemType.Max;
    private string m_SKUPurchseItemName = string.Empty;

    /// <summary>
    /// Checks run in order: no Java class gives 60001, and no plugin instance gives 60002. Then any
    /// open loading box is replaced, the pending item is recorded and the purchase call is made.
    /// </summary>
    public void SetPurchaseItem(E_PurchaseItemType p_buyitem)
    {
        string message = string.Empty;
        string title = string.Empty;

        if (m_Class == null)
        {
            Debug.LogErrorFormat("BuyItem Java Call Fail");
            //60001        [유니티자바연결]초기화 연결 실패 (Build Apk Conncet Fail)
            message = SmartString.Format("U_Billing Init Fail {0}", 60001);
            title = LanguageM.GetTextValue("Error");
            ModalTopCanvas.OKBGMessageBoxShow(message, title);
            return;
        }

        if (JavaInstance == null)
        {
            Debug.LogErrorFormat("BuyItem Java Call Fail 22 ");
            //60002       [유니티자바연결]구매 요청시 연결상태 오류 (Build Apk Conncet Fail)
            message = SmartString.Format("U_Billing Init Fail {0}", 60002);
            title = LanguageM.GetTextValue("Error");
            ModalTopCanvas.OKBGMessageBoxShow(message, title);
            return;
        }

        if (m_BillingLoadingBox != null)
        {
            m_BillingLoadingBox.IgnoreCallFNClose();
            m_BillingLoadingBox = null;
        }

        message = SmartString.Format("U_Billing Connect");
        m_BillingLoadingBox = ModalTopCanvas.TopLoadingBoxInfinity(message);

        PurchaseItemTableData tmpItem = Singleton_Mono<FingerSoccerGooglaBillingManager>.GetI.GetPurchaseItemTableData(p_buyitem);

        // Stored together with the pending item and cleared with it. The result handler uses the
        // SKU from the JSON instead.
        m_SKUPurchseItemName = tmpItem.PurchaseGoogleUID;
        m_PurchseItem = p_buyitem;


        int num = (int)p_buyitem;
        // The plugin receives the enum's integer value, not the SKU. For example, an enum member
        // with value 2 sends 2.
        JavaInstance.Call("BillPurchaseIABCall", num);
        Debug.LogFormat("OnBuyItem End : {0}", p_buyitem);


    }
}
