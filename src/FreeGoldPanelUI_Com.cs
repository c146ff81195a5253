/*
 * Shows the player's gold in two labels and builds a list of free-gold offers from
 * FingerSoccerGooglaBillingManager.FreeGoldItemTableDataArr, with one pooled clone of a template
 * element per table row. SetVisibleFreePanelUICom is the entry point: it registers the back-key
 * handler and refreshes the gold text. It then builds the element list on the first call and only
 * rebinds the existing elements on later calls. Choosing an ad offer starts one of three ad
 * managers and passes a callback; on success the callback adds gold and refreshes the labels, and
 * on failure it shows a localized error box. Download offers open a URL and grant gold at once.
 * The two static labels are localized in Start and again on every language change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using PathologicalGames;
using DG.Tweening;

/// <summary>
/// Free Gold 상점 UI처리용
/// </summary>
public class FreeGoldPanelUI_Com : MonoBehaviour
{
  [SerializeField]
  public Text GoldLabel;

  /// <summary>상좌단 상점 Gold 표시</summary>
  [SerializeField]
  public Text ItemShopGoldLabel;

  /// <summary>
  /// Template element. It is hidden during setup and cloned once per row of the free-gold table.
  /// </summary>
  [Header ("[복사용기본데이터]")]
  public ADVGold_Element_Com CloneADVElementCom;

  /// <summary>
  /// Parent that receives every spawned clone.
  /// </summary>
  public RectTransform ParentCloneRect;

  public SpawnPool UISpawnPool;

  /// <summary>
  /// Turned off while clones are spawned and turned back on one frame later by
  /// DelayAdjustBuyGoldElementList.
  /// </summary>
  public GridLayoutGroup ButtonElementGridLayoutGroup;

  /// <summary>
  /// Becomes true once the clone list has been built. SetVisibleFreePanelUICom uses it to choose
  /// between building the list and refreshing it.
  /// </summary>
  protected bool m_ISInitSetting =false;

  [Header ("[DefaultLabel]")]
  public Text DF_ADVPanelTitleLabel;
  public Text DF_GoldShopBTNLabel;

  /// <summary>
  /// Clones kept in the same order as FreeGoldItemTableDataArr, so list element i shows table row
  /// i. UpdateADVElementCom indexes the list by that rule.
  /// </summary>
  protected List<ADVGold_Element_Com> m_ADVElementComList = new List<ADVGold_Element_Com>();

  /// <summary>
  /// Registers the back key on every show, which pairs with the unregister in _On_ClosePanel. The
  /// gold labels are refreshed before the elements are built or rebound.
  /// </summary>
  public void SetVisibleFreePanelUICom ()
  {
    RegistBackEvent_FreeGoldPanelUI ();

    UpdateFreeGoldPanelUICom ();

    if (m_ISInitSetting == true)
    {
      UpdateADVElementCom ();
    }
    else
    {
      InitSettingADVElementCom ();
    }
  }

  /// <summary>
  /// 현재 가지고 있는 골드정보 갱신
  /// </summary>
  public void UpdateFreeGoldPanelUICom ()
  {
    // Both labels show the same gold value, written with default number formatting through the
    // "{0}" format.
    GoldLabel.text = string.Format ("{0}", Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold);
    ItemShopGoldLabel.text = string.Format ("{0}", Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold);
  }

  /// <summary>
  /// Removes the back-key handler that SetVisibleFreePanelUICom added, then hands navigation back
  /// to the home screen.
  /// </summary>
  public void _On_ClosePanel ()
  {
    UnRegistBackEvent_FreeGoldPanelUI ();

    csStatic.instance.ui.GoHome();
  }

  /// <summary>
  /// Result callback given to VungleAdManager.ShowVungleAD. true grants gold and refreshes the
  /// labels; false shows a localized error dialog. The analytics event is sent in both cases.
  /// </summary>
  protected void SetVungleMobCallbackEvent (bool p_flag)
  {
    Debug.LogFormat ("SetGooglaADMobCallbackEvent ISFlag  : {0}", p_flag);

    if (p_flag == true)
    {
      FreeGoldItemTableData t_datatable = Singleton_Mono<FingerSoccerGooglaBillingManager>.GetI.GetFreeItemTableData (E_FreeGoldItemType.Vungle);
      
      // Fallback amount, used only when the billing manager has no table row for Vungle. If a row
      // exists, its AddGoldCount replaces this value.
      int t_addgoldcount = PlayerDataManager.AddVungleADVViewGold;
      if (t_datatable != null)
      {
        t_addgoldcount = t_datatable.AddGoldCount;
      }

      /// Gold 획득처리
      Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold (t_addgoldcount);
      
      /// Gold 증감정보 갱신
      UpdateFreeGoldPanelUICom ();
    }
    else
    {
      Debug.LogErrorFormat ("SetVungleMobCallbackEvent Fail :");
      string t_bodymessage = SmartLocalization.LanguageM.GetTextValue ("광고3 보기를 실패하였습니다.");
      string t_titlemessage = SmartLocalization.LanguageM.GetTextValue ("Error");
      ModalTopCanvas.OKBGMessageBoxShow (t_bodymessage, t_titlemessage);
    }

    // Sent after either branch, with the flag as text as the label and -1 as the value, so
    // successes and failures can both be counted.
    Singleton_Mono<GoogleAnalyticsSetting_Com>.GetI.SendEventHit ("ADV", "VungleMobEndVal", p_flag.ToString (), -1);
  }


  /// <summary>
  /// Same flow as the Vungle callback, but for the ADColony video ad, with its own fallback amount,
  /// error text key and analytics action.
  /// </summary>
  protected void SetColonyMobCallbackEvent (bool p_flag)
  {
    Debug.LogFormat ("SetGooglaADMobCallbackEvent ISFlag  : {0}", p_flag);

    if (p_flag == true)
    {
      FreeGoldItemTableData t_datatable = Singleton_Mono<FingerSoccerGooglaBillingManager>.GetI.GetFreeItemTableData (E_FreeGoldItemType.ADColony);

      int t_addgoldcount = PlayerDataManager.AddColonyADVViewGold;
      if (t_datatable != null)
      {
        t_addgoldcount = t_datatable.AddGoldCount;
      }

      /// Gold 획득처리
      Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold (t_addgoldcount);
      
      /// Gold 증감정보 갱신
      UpdateFreeGoldPanelUICom ();
    }
    else
    {
      Debug.LogErrorFormat ("SetGooglaADMobCallbackEvent Fail :");
      string t_bodymessage = SmartLocalization.LanguageM.GetTextValue ("광고2 보기를 실패하였습니다.");
      string t_titlemessage = SmartLocalization.LanguageM.GetTextValue ("Error");
      ModalTopCanvas.OKBGMessageBoxShow (t_bodymessage, t_titlemessage);
    }

    Singleton_Mono<GoogleAnalyticsSetting_Com>.GetI.SendEventHit ("ADV", "ColonyMobEndVal", p_flag.ToString (), -1);
  }

  /// <summary>
  /// Interstitial ad callback. It picks the gold amount inline: the table row's AddGoldCount when a
  /// row exists, otherwise PlayerDataManager.AddADVViewGold.
  /// </summary>
  protected void SetGooglaADMobCallbackEvent (bool p_flag)
  {
    Debug.LogFormat ("SetGooglaADMobCallbackEvent ISFlag  : {0}", p_flag);

    if (p_flag == true)
    {
      FreeGoldItemTableData t_datatable = Singleton_Mono<FingerSoccerGooglaBillingManager>.GetI.GetFreeItemTableData (E_FreeGoldItemType.GoogleADMob);

      /// Gold 획득처리
      Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold (t_datatable != null ? t_datatable.AddGoldCount : PlayerDataManager.AddADVViewGold);
      
      /// Gold 증감정보 갱신
      UpdateFreeGoldPanelUICom ();
    }
    else
    {
      Debug.LogErrorFormat ("SetGooglaADMobCallbackEvent Fail :");
      string t_bodymessage = SmartLocalization.LanguageM.GetTextValue ("광고보기를 실패하였습니다.");
      string t_titlemessage = SmartLocalization.LanguageM.GetTextValue ("Error");
      ModalTopCanvas.OKBGMessageBoxShow (t_bodymessage, t_titlemessage);
    }

    Singleton_Mono<GoogleAnalyticsSetting_Com>.GetI.SendEventHit ("ADV", "ADVEndVal", p_flag.ToString (), -1);
  }

  /// <summary>
  /// 기본제공 메뉴 선택이벤트
  /// </summary>
  public void SetChildItemClickEvent (E_FreeGoldItemType p_type)
  {
    // The three ad types grant gold only later, inside their callbacks. The two download types
    // grant the row's AddGoldCount at once, right after opening DownURL. Any other type does
    // nothing.
    Debug.LogFormat (" SetChildItemClickEvent : {0}", p_type);

    // Fetched for every type, but read only by the download cases.
    FreeGoldItemTableData t_datatable = Singleton_Mono<FingerSoccerGooglaBillingManager>.GetI.GetFreeItemTableData (p_type);

    switch (p_type)
    {
      case E_FreeGoldItemType.GoogleADMob:
        {
          /// 전면광고 보여주기
          Singleton_Mono<FingerSoccerAdMobManager>.GetI.ShowInterstitialAd (SetGooglaADMobCallbackEvent);
        }
        break;
      case E_FreeGoldItemType.ADColony:
        {
          /// 동영상 광고 보여주기
          Singleton_Mono<FingerSoccerADColonyManager>.GetI.ShowVideoAdmob (SetColonyMobCallbackEvent);
        }
        break;
      case E_FreeGoldItemType.Vungle:
        {
          /// 동영상 광고 보여주기
          Singleton_Mono<VungleAdManager>.GetI.ShowVungleAD (SetVungleMobCallbackEvent);
        }
        break;
      case E_FreeGoldItemType.DownLoad_Type01:
        {
          /// URL 실행시키기
          Application.OpenURL (t_datatable.DownURL);

          /// Gold 획취
          Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold (t_datatable.AddGoldCount);
          
          /// Gold 증감정보 갱신
          UpdateFreeGoldPanelUICom ();
        }
        break;
      case E_FreeGoldItemType.DownLoad_Type02:
        {
          /// URL 실행시키기
          Application.OpenURL (t_datatable.DownURL);

          /// Gold 획취
          Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold (t_datatable.AddGoldCount);

          /// Gold 증감정보 갱신
          UpdateFreeGoldPanelUICom ();
        }
        break;
      default:
        break;
    }
    
  }

  /// <summary>
  /// 광고보기 처리
  /// </summary>
  public void _On_SetViewADClick (int p_adindex)
  {
    // The integer from the UI is cast straight to E_ADVType. A value that matches none of the
    // three ad cases only logs an error.
    E_ADVType t_type = (E_ADVType)p_adindex;

    switch (t_type)
    {
      case E_ADVType.GoogleADMob:
        {
          /// 전면광고 보여주기
          Singleton_Mono<FingerSoccerAdMobManager>.GetI.ShowInterstitialAd (SetGooglaADMobCallbackEvent);
        }
        break;
      case E_ADVType.ADColony:
        {
          /// 동영상 광고 보여주기
          Singleton_Mono<FingerSoccerADColonyManager>.GetI.ShowVideoAdmob (SetColonyMobCallbackEvent);
        }
        break;
      case E_ADVType.Vungle:
        {
          /// 동영상 광고 보여주기
          Singleton_Mono<VungleAdManager>.GetI.ShowVungleAD (SetVungleMobCallbackEvent);
        }
        break;
      default:
        {
          Debug.LogErrorFormat ("SetViewADClick OverVal : {0}", p_adindex);
        }
        break;
    }
  }
  
  /// <summary>
  /// 골드구매히기
  /// </summary>
  /// <param name="p_buyindex">P_buyindex.</param>
  public void _On_BuyGoldClickEvent (int p_buyindex)
  {
    // Only shows a message box containing the index; no gold is granted here.
    string t_bodymessage = SmartLocalization.SmartString.Format ("Gold Add Click : {0}", p_buyindex);
    string t_titlemessage = SmartLocalization.LanguageM.GetTextValue ("FreeGold");
    ModalTopCanvas.OKBGMessageBoxShow (t_bodymessage, t_titlemessage);
  }

  protected void BuyGoldItemDlg (DialogResult p_result)
  {
  
  }
  
  public void _On_BuyGoldClick ()
  {
    // Hands over to the buy-gold panel through the shared csStatic UI object.
    csStatic.instance.ui.SetChnageBuyGoldPanel();
  }


  /// <summary>
  /// BackKey 이벤트
  /// </summary>
  /// <param name="p_index"></param>
  protected void _On_CallBackEvent_FreeGoldPanelUI (int p_index)
  {
    // The back-key index is ignored; any back press closes the panel the same way the close button
    // does.
    _On_ClosePanel ();
  }

  public void RegistBackEvent_FreeGoldPanelUI ()
  {
    Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN (_On_CallBackEvent_FreeGoldPanelUI);
  }

  public void UnRegistBackEvent_FreeGoldPanelUI ()
  {
    Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN (_On_CallBackEvent_FreeGoldPanelUI);
  }

  /// <summary>
  /// Rebinds table row i to list element i. The list must hold at least as many elements as the
  /// table has rows, which is what InitSettingADVElementCom creates.
  /// </summary>
  public void UpdateADVElementCom ()
  {
    FreeGoldItemTableData t_datatable = null;

    int t_max = FingerSoccerGooglaBillingManager.FreeGoldItemTableDataArr.Length;
    for (int i = 0; i < t_max; i++)
    {
      t_datatable = FingerSoccerGooglaBillingManager.FreeGoldItemTableDataArr[i];

      m_ADVElementComList[i].SetFreeGoldDataLabels (t_datatable, this);
    }
  }

  /// <summary>
  /// Runs only once because of the flag. It hides the template, despawns any old clones and clears
  /// the list. It then spawns, places, activates and binds one clone per table row, and schedules
  /// the one-frame grid refresh.
  /// </summary>
  protected void InitSettingADVElementCom ()
  {
    if (m_ISInitSetting == true)
    {
      return;
    }

    // Kept off during spawning and turned back on by the coroutine started at the end of this
    // method.
    ButtonElementGridLayoutGroup.enabled = false;

    CloneADVElementCom.gameObject.SetActiveSelf (false);


    /// 기본에 존재하는 Clone Despawn
    int t_childcount = m_ADVElementComList.Count;
    for (int i = 0; i < t_childcount; i++)
    {
      // Returns earlier clones to the pool before the list is cleared, so no element is left over
      // from a previous build.
      UISpawnPool.Despawn (m_ADVElementComList[i].transform);
    }

    m_ADVElementComList.Clear ();

    FreeGoldItemTableData t_datatable = null;

    t_childcount = FingerSoccerGooglaBillingManager.FreeGoldItemTableDataArr.Length;

    ADVGold_Element_Com t_newclone = null;


    for (int i = 0; i < t_childcount; i++)
    {
      t_datatable = FingerSoccerGooglaBillingManager.FreeGoldItemTableDataArr[i];

      // Each clone gets the template as its source, "CloneFree_" plus the row index as its name
      // parts, and ParentCloneRect as its parent.
      t_newclone = UISpawnPool.CloneSpawnPoolCom<ADVGold_Element_Com> (CloneADVElementCom.transform, i.ToString (), "CloneFree_", ParentCloneRect.transform);
      // Position is reset here; the grid arranges the clones once it is turned back on.
      t_newclone.transform.localPosition = Vector3.zero;

      t_newclone.gameObject.SetActiveSelf (true);

      t_newclone.SetFreeGoldDataLabels (t_datatable, this);

      m_ADVElementComList.Add (t_newclone);
    }

    m_ISInitSetting = true;

    StartCoroutine (DelayAdjustBuyGoldElementList ());
  }

  /// <summary>
  /// Waits one frame with yield null, turns the grid layout back on, and rebinds every element to
  /// its table row.
  /// </summary>
  IEnumerator DelayAdjustBuyGoldElementList ()
  {
    yield return null;

    ButtonElementGridLayoutGroup.enabled = true;

    UpdateADVElementCom ();
  }

  /// <summary>
  /// 기본제공 레이블 셋팅
  /// </summary>
  public void InitAllSettingLabels ()
  {
    // Both labels are filled from fixed localization keys. OnChangeLanguage calls this again when
    // the language changes.
    SmartLocalization.LanguageM.SetTextLabel ("U_광고상점", DF_ADVPanelTitleLabel);
    SmartLocalization.LanguageM.SetTextLabel ("U_골드상점", DF_GoldShopBTNLabel);
  }

  private void OnChangeLanguage (SmartLocalization.LanguageManager languageManager)
  {
    InitAllSettingLabels ();
  }

  /// <summary>
  /// Set once Start has subscribed to OnChangeLanguage, so the subscription is made only once and
  /// OnDestroy removes it only if it was made.
  /// </summary>
  protected bool m_ISLabelInitSetting = false;
  // Use this for initialization
  void Start ()
  {
    if (m_ISLabelInitSetting == false)
    {
      SmartLocalization.LanguageManager languageManager = SmartLocalization.LanguageManager.Instance;
      languageManager.OnChangeLanguage += this.OnChangeLanguage;

      InitAllSettingLabels ();

      m_ISLabelInitSetting = true;
    }
  }

  void OnDestroy()
  {
    // Unsubscribes only when Start subscribed and a LanguageManager instance still exists.
    if (m_ISLabelInitSetting && SmartLocalization.LanguageManager.HasInstance)
    {
      SmartLocalization.LanguageManager.Instance.OnChangeLanguage -= this.OnChangeLanguage;
    }
  }
    
}
