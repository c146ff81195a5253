using UnityEngine;
using System.Collections;
using SmartLocalization;
using SimpleJSON;
using System;
using System.IO;
using System.Collections.Generic;

public class SolteRoManager : Singleton_Mono<SolteRoManager>
{

    #region 기본
    /// <summary>
    /// The single in-flight user-ID request. It is cleared by its callback, by the loading-box
    /// callback, or before a new request starts.
    /// </summary>
    protected Coroutine m_CreateCoroutine;
    /// <summary>
    /// The loading box shown during that request. GameBoostConnect_CallFN is registered as its
    /// callback.
    /// </summary>
    private LoadingBox m_WWWConnectBox = null;

    [Header("[서비스기본값]")]
    [ShowOnly]
    [SerializeField]protected string m_SolteRoURL = "http://service.example/cs.php?q=";
    [SerializeField]
    [ShowOnly]protected string m_GameBoostGameID = "YOUR_GAME_ID";
    [ShowOnly]
    [SerializeField]protected string m_SolteRoCongigURL = "http://service.example/?cfg=YOUR_CONFIG_KEY";

    public string CSMailStr = "help@company.example";
    /// <summary>
    /// Reused for both user requests. Both keys are overwritten each time: csid is empty for
    /// creation and holds the stored ID for a lookup.
    /// </summary>
    protected JSONClass m_GetUserIDJson = new JSONClass();

    public string GameBoostGameID
    {
        get { return m_GameBoostGameID; }
    }

    /// <summary>
    /// Serialized, so an inspector value replaces 99. It is passed to TopLoadingBox along with
    /// GameBoostConnect_CallFN.
    /// </summary>
    [SerializeField]private float m_LoadingDelaySec = 99f;

    /// <summary>
    /// Kept as the raw string from "goldBonusPercent". It falls back to "0" when that value is
    /// missing or empty.
    /// </summary>
    protected string m_SalePercent = "0";
    public string GetSalePercent() { return m_SalePercent; }
    /// <summary>
    /// With an ID already stored, it hands over to SendResultItemUserID instead. The two methods
    /// redirect only on opposite results of ISSolteRoUserID, so at most one redirect happens as
    /// long as that result stays the same.
    /// </summary>
    public void SendCreateUserID()
    {

        if (PlayerDataManager.GetI.ISSolteRoUserID())
        {
            Debug.LogErrorFormat("SendCreateUserID UserID Exist : ");
            SendResultItemUserID();
            return;
        }
        // Stops any earlier request and closes its box without its callback before a new one
        // starts.
        StopCreteUserIDCoroutine();

        m_GetUserIDJson["gid"] = m_GameBoostGameID;
        m_GetUserIDJson["csid"] = string.Empty;


        string jsonstr = m_GetUserIDJson.ToString();
        // The whole JSON text, such as {"gid":…, "csid":""}, becomes one Base64 string appended
        // directly after the query key of the service URL.
        string base64str = CoreFN.Base64Encoding(jsonstr);

        string urlstr = m_SolteRoURL + base64str;
        string wwwconnectboxstr = LanguageM.GetTextValue("Loading..");
        m_WWWConnectBox = ModalTopCanvas.TopLoadingBox(wwwconnectboxstr, m_LoadingDelaySec, false, GameBoostConnect_CallFN);

        Debug.LogFormat("Base64Str : {0}, {1}", base64str, urlstr);
        m_CreateCoroutine = StartCoroutine(LoadWWWJsonData(urlstr, CallBackCreateUserNResultItemID));

    }

    /// <summary>
    /// The box that fires this is already closing, so only its reference is dropped. Stopping the
    /// coroutine means CallBackCreateUserNResultItemID never runs for this request.
    /// </summary>
    protected void GameBoostConnect_CallFN(LoadingBox p_box)
    {
        m_WWWConnectBox = null;

        string str = LanguageM.GetTextValue("GameBoostConnect Fail_01");
        string warringstr = LanguageM.GetTextValue("Warring");
        ModalTopCanvas.OKBGMessageBoxShow(str, warringstr);

        if(m_CreateCoroutine != null)
        {
            StopCoroutine(m_CreateCoroutine);
            m_CreateCoroutine = null;
        }
    }

    protected void StopCreteUserIDCoroutine()
    {
        if (m_CreateCoroutine != null)
        {
            StopCoroutine(m_CreateCoroutine);
            m_CreateCoroutine = null;
        }

        if (m_WWWConnectBox != null)
        {
            m_WWWConnectBox.IgnoreCallFNClose();
            m_WWWConnectBox = null;
        }
    }

    public void SendResultItemUserID()
    {
        if (!PlayerDataManager.GetI.ISSolteRoUserID())
        {
            Debug.LogErrorFormat("SendResultItem UserID Null : ");
            SendCreateUserID();
            return;
        }
        StopCreteUserIDCoroutine();

        m_GetUserIDJson["gid"] = m_GameBoostGameID;
        // Sends the stored ID, so the server can return items for this user.
        m_GetUserIDJson["csid"] = PlayerDataManager.GetI.PPlayerInfoData.SolteRoID;


        string jsonstr = m_GetUserIDJson.ToString();
        string base64str = CoreFN.Base64Encoding(jsonstr);

        string urlstr = m_SolteRoURL + base64str;
        Debug.LogFormat("Base64Str : {0}, {1}", base64str, urlstr);
        string wwwconnectboxstr = LanguageM.GetTextValue("Loading..");
        m_WWWConnectBox = ModalTopCanvas.TopLoadingBox(wwwconnectboxstr, m_LoadingDelaySec, false, GameBoostConnect_CallFN);
        m_CreateCoroutine = StartCoroutine(LoadWWWJsonData(urlstr, CallBackCreateUserNResultItemID));

    }

    /// <summary>
    /// Clears the coroutine and closes the box first. A transport error shows the error and
    /// returns. Otherwise the body is Base64-decoded and branched on its result code: 999 shows the
    /// code, 100 stores a new ID, 200 applies items, 400 and 404 show the same "nothing found"
    /// text, and any other code is shown as an error.
    /// </summary>
    protected void CallBackCreateUserNResultItemID(WWW p_callfnwww)
    {
        m_CreateCoroutine = null;
        m_WWWConnectBox.IgnoreCallFNClose();
        m_WWWConnectBox = null;
        Debug.LogFormat("CallBackCreateUserID : {0}", p_callfnwww.error);
        string str = string.Empty;
        string warringstr = " ";
        if (!string.IsNullOrEmpty(p_callfnwww.error))
        {
            str = SmartString.Format("Error \n{0}", p_callfnwww.error);
            warringstr = " ";
            ModalTopCanvas.OKBGMessageBoxShow(str, warringstr);
            return;
        }


        // The reply is Base64 like the request, so it must be decoded before JSON parsing.
        string resultstr = CoreFN.Base64Decoding(p_callfnwww.text);

        JSONNode node = JSONNode.Parse(resultstr);
        int resultnum = node["result"].AsInt;

        if (resultnum == 999)
        {
            Debug.LogFormat("Null Result Game :{0}", resultnum);
            str = SmartString.Format("GameResult \nCode : {0}", resultnum);
            warringstr = " ";

            ModalTopCanvas.OKBGMessageBoxShow(str, warringstr);

        }
        else if (resultnum == 100)
        {
            Debug.LogFormat("New GameUser ID :{0}", resultnum);


            // The new ID is saved even when it is empty; that case is only logged.
            string csidstr = (string)node["csid"];
            if (string.IsNullOrEmpty(csidstr))
            {
                Debug.LogErrorFormat("SolteRo Null Data : ");
            }
            PlayerDataManager.GetI.PPlayerInfoData.SolteRoID = csidstr;
            PlayerDataManager.GetI.SavePlayerInfoData();
            
            // The localisation key is formatted with CSMailStr as its argument.
            str = SmartString.Format("아이디가정상적으로 등록되었습니다_01", CSMailStr);
            warringstr = " ";
            ModalTopCanvas.OKBGMessageBoxShow(str, warringstr);

        }
        else if (resultnum == 200)
        {
            Debug.LogFormat("Result Item :{0}", resultnum.ToString());

            // Only the second value of the first item is used, as the daily gift count. For
            // example, items [["a","3"]] gives 3.
            JSONNode jsonnode = node["items"];
            if (jsonnode == null || jsonnode.AsArray == null)
            {
                Debug.LogErrorFormat("Result Null Items : ");
                // This return also skips the option-screen refresh at the end.
                return;
            }

            int daliygiftcount = jsonnode[0][1].AsInt;

            csStatic.instance.ui.DailyGiftPanelUICom.DirectDailyGiftPoint(daliygiftcount);
        }
        else if (resultnum == 400)
        {
            Debug.LogFormat("Null Result Item : {0}", resultnum);

            str = LanguageM.GetTextValue("문의하신 내용이 없거나_01");
            warringstr = " ";
            ModalTopCanvas.OKBGMessageBoxShow(str, warringstr);
        }
        else if (resultnum == 404)
        {
            
            Debug.LogFormat("Null Result Item : {0}", resultnum);

            str = LanguageM.GetTextValue("문의하신 내용이 없거나_01");
            warringstr = " ";
            ModalTopCanvas.OKBGMessageBoxShow(str, warringstr);
        }
        else
        {
            Debug.LogFormat("Null Result Val :{0}", resultnum);
            str = SmartString.Format("GameResult \nErrorCode : {0}", resultnum);
            warringstr = " ";
            ModalTopCanvas.OKBGMessageBoxShow(str, warringstr);
        }

        // Runs after every result code except a transport error and a 200 reply without items.
        csStatic.instance.ui._Option.UpdateOptionSettingDatas();
        
    }

    /// <summary>
    /// Polls isDone once per frame. Both outcomes pass the same WWW to the callback, so every
    /// callback checks error itself; the error branch only adds a log. A null callback is skipped.
    /// </summary>
    private IEnumerator LoadWWWJsonData(string p_wwwurl, System.Action<WWW> p_callfn)
    {
        Debug.LogFormat("SendLoadWWW JsonData : {0} ", p_wwwurl);
        WWW www = new WWW(p_wwwurl);
        // Wait for download to complete
        while (!www.isDone)
        {
            yield return null;
        }
        Debug.LogFormat("Resive WWW : {0} ", www.error);
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogErrorFormat(" WWW failed: {0} ", www.error);
            if (p_callfn != null)
            {
                p_callfn(www);
            }
            yield break;
        }

        if (p_callfn != null)
        {
            p_callfn(www);
        }

    }
    #endregion

    #region 배너
    //로컬에서 있는지 체크
    //없을시 불러오기 
    //있을시 넘어가기

    protected Texture2D m_BannerWWWTexture2D;
    protected Sprite m_BannerWWWSprite;

    public Sprite BannerWWWSprite
    {
        get
        {
            return m_BannerWWWSprite;
        }
    }

    /// <summary>
    /// Set to true only once a sprite has been built from the cached file or from a download.
    /// </summary>
    protected bool m_ISBannerData = false;
    protected string m_BannerImageURL = string.Empty;
    public string BannerImageURL
    {
        get
        {
            return m_BannerImageURL;
        }
    }
    protected string m_BannerClickURL = string.Empty;
    public string BannerClickURL
    {
        get
        {
            return m_BannerClickURL;
        }
    }

    public bool ISBannerData
    {
        get { return m_ISBannerData; }
    }

    /// <summary>
    /// Restarts the config request, so only one config coroutine runs at a time.
    /// </summary>
    public void SolteRoConfigData()
    {
        if (m_ConfigCoroutine != null)
        {
            StopCoroutine(m_ConfigCoroutine);
            m_ConfigCoroutine = null;
        }

        m_ConfigCoroutine = StartCoroutine(LoadWWWJsonData(m_SolteRoCongigURL, CallBackConfigData));


    }

    /// <summary>
    /// Compares each top-level file name in persistentDataPath with the last URL segment in strArr.
    /// CallBackConfigData must fill strArr first.
    /// </summary>
    private bool CheckBannerImg()
    {



        DirectoryInfo TempDir = new DirectoryInfo(Application.persistentDataPath+"");



        FileInfo[] Saveimg = TempDir.GetFiles();
        
        for (int i = 0; i < Saveimg.Length; i++)
        {
            if (Saveimg[i].Name == strArr[strArr.Length - 1])
            {
                Debug.Log("있는파일");
                return true;
            }
        }


        return false ;
    }

    /// <summary>
    /// Resolves the last URL segment inside persistentDataPath. It returns null unless the resolved
    /// file's parent is exactly that directory, so a segment such as ".." that resolves elsewhere
    /// gives null, while "banner.png" gives the base path plus "banner.png". Trailing separators
    /// are trimmed so the ordinal, case-sensitive comparison matches GetDirectoryName's output.
    /// </summary>
    private string GetBannerCacheFilePath()
    {
        string basedir = Path.GetFullPath(Application.persistentDataPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        string fullpath = Path.GetFullPath(Path.Combine(basedir, strArr[strArr.Length - 1]));
        if (!string.Equals(Path.GetDirectoryName(fullpath), basedir, StringComparison.Ordinal))
        {
            return null;
        }
        return fullpath;
    }

    /// <summary>
    /// Working fields shared by CallBackConfigData, CheckBannerImg and GetBannerCacheFilePath: the
    /// banner URL and its pieces after splitting on '/'.
    /// </summary>
    string str = string.Empty;
    string[] strArr = null;
    private Coroutine m_BannerLoadCoroutine;
    /// <summary>
    /// InitItemData runs once on every path through this method, and always after m_SalePercent is
    /// settled on that path. Only the transport-error path resets the banner flag and refreshes the
    /// scroll page. The paths that return for a missing percent leave the banner and scroll page
    /// untouched.
    /// </summary>
    protected void CallBackConfigData(WWW p_callfnwww)
    {
        m_ConfigCoroutine = null;

        Debug.LogFormat("CallBackConfigData : {0}", p_callfnwww.error);

        if (!string.IsNullOrEmpty(p_callfnwww.error))
        {
            FingerSoccerGooglaBillingManager.GetI.InitItemData();

            Debug.LogFormat(" SolteRoConfigData Load Fail : {0}", p_callfnwww.error);
            m_ISBannerData = false;
            csStatic.instance.ui._ScrollPage.InitSettingScroll();
            csStatic.instance.ui._ScrollPage.UpdateScrollRowItem();
            return;
        }

        string configstr = p_callfnwww.text;
        JSONNode jsonnode = JSONNode.Parse(configstr);

        if(string.IsNullOrEmpty(jsonnode["goldBonusPercent"].Value))
        {
            FingerSoccerGooglaBillingManager.GetI.InitItemData();
       
            m_SalePercent = "0";
            return;
        }
        Debug.Log("jsonnode[goldBonusPercent][0].Value " + jsonnode["goldBonusPercent"].Value);
        m_SalePercent = jsonnode["goldBonusPercent"].Value;
        if (string.IsNullOrEmpty(m_SalePercent))
        {
            m_SalePercent = "0";

            FingerSoccerGooglaBillingManager.GetI.InitItemData();

            Debug.LogFormat("goldBonusPercent Null Data");
            return;
        }
        FingerSoccerGooglaBillingManager.GetI.InitItemData();

        // Without an "adbanner" array the method stops here, so the mediation settings below are
        // skipped too.
        if (jsonnode["adbanner"].AsArray == null)
        {
            return;
        }
        // Only the first banner entry is read, and it needs both an image URL and a click URL.
        JSONNode arr2 = jsonnode["adbanner"][0];
        m_BannerImageURL = (string)arr2["adimgurl"];
        m_BannerClickURL = (string)arr2["adlink_andro"];
        Debug.LogFormat("Banner URL : {0}, {1}", m_BannerImageURL, m_BannerClickURL);
        if (string.IsNullOrEmpty(m_BannerClickURL) || string.IsNullOrEmpty(m_BannerImageURL))
        {
            Debug.LogFormat("ClickURL N BannerURL Null Data");
            return;
        }






        str = m_BannerImageURL;

        strArr = new string[str.Split('/').Length];

        // For example, "a/b/c.png" splits into three pieces, and the last one, "c.png", names the
        // cached file.
        strArr = str.Split('/');

        bool boolfile= CheckBannerImg();
        string bannerfilepath = GetBannerCacheFilePath();

        // The cached file is used only if it exists and its path resolves. A zero-length file
        // falls back to a download.
        if(boolfile && bannerfilepath != null)
        {
            byte[] load = File.ReadAllBytes(bannerfilepath);

            if (load.Length > 0)
            {
                // A 0×0 texture is enough because LoadImage resizes it to the decoded image.
                m_BannerWWWTexture2D = new Texture2D(0, 0);
                m_BannerWWWTexture2D.LoadImage(load);

                m_BannerWWWSprite = Sprite.Create(m_BannerWWWTexture2D, new Rect(0, 0, m_BannerWWWTexture2D.width, m_BannerWWWTexture2D.height), Vector2.zero);
                m_ISBannerData = true;

                // Only the field is cleared; the sprite still refers to the texture.
                m_BannerWWWTexture2D = null;

                csStatic.instance.ui._ScrollPage.InitSettingScroll();
                csStatic.instance.ui._ScrollPage.UpdateScrollRowItem();
                Debug.Log("로컬에서 불러온 이미지임");
            }
            else
            {
                LoadBannerWWWURL(m_BannerImageURL);
            }
           
            
        }
        else
        {
             LoadBannerWWWURL(m_BannerImageURL);
        }
        

        // Only indexes 0 and 1 are read. Both must be non-empty before either one is written to
        // the ad manager.
        if (jsonnode["mediationIntersArray"].AsArray == null)
        {
            return;
        }
        m_mediationIntersOne = jsonnode["mediationIntersArray"][0].Value;
        m_mediationIntersTwo = jsonnode["mediationIntersArray"][1].Value;
        if (string.IsNullOrEmpty(m_mediationIntersOne)
             || string.IsNullOrEmpty(m_mediationIntersTwo))
        {
            Debug.LogFormat("mediationIntersArray Null Data");
            return;
        }

        FingerSoccerAdMobManager.GetI.BanerSetting[0] = m_mediationIntersOne;
        FingerSoccerAdMobManager.GetI.BanerSetting[1] = m_mediationIntersTwo;

       

        // Reached only when the interstitial IDs were complete, and it applies the same two-entry
        // rule to video IDs.
        if (jsonnode["mediationVideoArray"].AsArray == null)
        {
            return;
        }
        m_mediationVideoOne = jsonnode["mediationVideoArray"][0].Value;
        m_mediationVideoTwo = jsonnode["mediationVideoArray"][1].Value;
        if (string.IsNullOrEmpty(m_mediationVideoOne)
             || string.IsNullOrEmpty(m_mediationVideoTwo))
        {
            Debug.LogFormat("mediationVideoArray Null Data");
            return;
        }

        FingerSoccerAdMobManager.GetI.AdVideoSetting[0] = m_mediationVideoOne;
        FingerSoccerAdMobManager.GetI.AdVideoSetting[1] = m_mediationVideoTwo;


    }

    protected string m_mediationIntersOne = string.Empty;
    protected string m_mediationIntersTwo = string.Empty;
    protected string m_mediationVideoOne = string.Empty; 
    protected string m_mediationVideoTwo = string.Empty;


    /// <summary>
    /// Stops any earlier banner download before starting a new one. It reuses LoadWWWJsonData only
    /// to fetch; the callback reads the result as a texture.
    /// </summary>
    public void LoadBannerWWWURL(string p_bannerurl)
    {
        if (m_BannerLoadCoroutine != null)
        {
            StopCoroutine(m_BannerLoadCoroutine);
            m_BannerLoadCoroutine = null;
        }

        m_BannerLoadCoroutine = StartCoroutine(LoadWWWJsonData(p_bannerurl, CallBackLoadBannerTextureWWW));
    }

    protected void CallBackLoadBannerTextureWWW(WWW p_callfnwww)
    {
        m_ConfigCoroutine = null;

        Debug.LogFormat("CallBackLoadBannerTextureWWW : {0}", p_callfnwww.error);

        if (!string.IsNullOrEmpty(p_callfnwww.error))
        {
            Debug.LogFormat(" SolteRoConfigData Load Fail : {0}", p_callfnwww.error);

            m_ISBannerData = false;

            csStatic.instance.ui._ScrollPage.InitSettingScroll();
            csStatic.instance.ui._ScrollPage.UpdateScrollRowItem();
            return;
        }
        // The downloaded texture becomes the sprite and is saved as PNG under the cache path, so
        // CheckBannerImg finds it on the next config load.
        if (null != p_callfnwww.texture)
        {

            m_BannerWWWTexture2D = p_callfnwww.texture;
            m_BannerWWWSprite = Sprite.Create(m_BannerWWWTexture2D, new Rect(0, 0, m_BannerWWWTexture2D.width, m_BannerWWWTexture2D.height), Vector2.zero);
            m_ISBannerData = true;

            byte[] bytes = m_BannerWWWTexture2D.EncodeToPNG();
            string bannerfilepath = GetBannerCacheFilePath();
            if (bannerfilepath != null)
            {
                File.WriteAllBytes(bannerfilepath, bytes);
            }
            else
            {
                Debug.LogFormat(" CallBackLoadBannerTextureWWW Invalid File Name ");
            }

            Debug.LogFormat(" CallBackLoadBannerTextureWWW Complete ");
            bytes = null;
        }
        else
        {
            m_ISBannerData = false;
            Debug.LogFormat(" CallBackLoadBannerTextureWWW Null ");
        }
        // Refreshes the scroll page whether or not a texture arrived.
        csStatic.instance.ui._ScrollPage.InitSettingScroll();
        csStatic.instance.ui._ScrollPage.UpdateScrollRowItem();
        
    }
    private Coroutine m_ConfigCoroutine;


    #endregion


    /// <summary>
    /// Only the config fetch starts automatically. User-ID requests wait for an explicit call.
    /// </summary>
    void Start()
    {
        SolteRoConfigData();
    }
}
