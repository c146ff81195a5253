/*
 * Runs the gold shop. Each time it opens, it registers the back key, picks a sale badge, refreshes
 * both gold labels, and either builds the five purchase rows once from a pooled template or
 * refreshes the rows already built. Purchase clicks below 5 go to the billing manager as an item
 * type. Free gold comes from rewarded video from two providers, tried in an order set by
 * AdVideoSetting[0]; a finished ad adds gold and refreshes the labels. Closing removes the
 * back-key callback and returns to the home screen or the game, depending on which UI is active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SmartLocalization;
using PathologicalGames;

public class BuyGoldPanelUI_Com : MonoBehaviour
{
	public UnityEngine.UI.Text GoldLabel;

	public UnityEngine.UI.Text ItemShopGoldLabel;

	public BuyGold_Element_Com CloneBuyGoldElementCom;
	#region BuyGold_Element_Clone_Form
	[Header("[광고보기복사용 기본 데이터]")]
	public ADVGold_Element_Com CloneADVElementCom;
	#endregion BuyGold_Element_Clone_Form

	#region BuyGold_Element_Setting
	//부모를 지정할 캔버스
	public RectTransform ParentCloneRect;
	public RectTransform ParentADCloneRect;
	public GameObject ParentADGameObj;

	public SpawnPool UISpawnPool;

	private List<BuyGold_Element_Com> m_BuyElementComList = new List<BuyGold_Element_Com>();

	public GameObject[] SaleImg;

	private bool m_ISInitSetting = false;
	#endregion BuyGold_Element_Setting

	#region UIDefaultLabel

	[Header("[DefaultLabel]")]
	public UnityEngine.UI.Text DF_GoldPanelTitleLabel;
	public UnityEngine.UI.Text DF_FreeGoldShopBTNLabel;
	#endregion UIDefaultLabel

	private bool m_ISLabelInitSetting = false;

	public void SetVisibleGoldPanelUICom()
	{
	    RegistBackEvent_BuyGoldPanelUI();
		var salerate = Singleton_Mono<SolteRoManager>.GetI.GetSalePercent();
		// "20" shows SaleImg[0], "30" shows SaleImg[1], and any other value hides both, so SaleImg
		// needs at least two entries.
		switch(salerate)
		{
			case "20": 
			{
				this.SaleImg[0].SetActive(true);
				this.SaleImg[1].SetActive(false);
				break;
			}
			case "30":
			{
				this.SaleImg[0].SetActive(false);
				this.SaleImg[1].SetActive(true);
				break;
			}
			default:
			{
				this.SaleImg[0].SetActive(false);
				this.SaleImg[1].SetActive(false);
				break;
			}
		}
				
		UpdateBuyGoldPanelUIComGoldLabel();

		// The first opening builds the rows; later openings only rewrite data on the five existing
		// rows.
		if(m_ISInitSetting == true)
		{
			UpdateBuyGoldElementCom();
		}
		else
		{
			InitSettingBuyElementCom();
		}
	}

	public void UpdateBuyGoldPanelUIComGoldLabel()
	{
		GoldLabel.text = string.Format("{0}" , Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold);
	    ItemShopGoldLabel.text = string.Format("{0}" , Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold);
	}


	protected void InitSettingBuyElementCom()
	{
			if(m_ISInitSetting == true)return;

			bool vungleAds = Vungle.isAdvertAvailable();
			int count = ADCAdManager.Instance.GetCounter("VideoFinished");
			// The ad area shows if VungleAdManager's provider has an ad ready or fewer than 100
			// videos have finished; at 100 finished with no ad ready it is hidden, the same limit
			// SetChildItemClickEvent uses.
			if(vungleAds || count<100)
			{
				ParentADGameObj.SetActive(true);
			}
			else
			{
				ParentADGameObj.SetActive(false);
			}

			// The template stays hidden so only its clones appear in the list.
			CloneBuyGoldElementCom.gameObject.SetActiveSelf(false);

			var l_buycount = m_BuyElementComList.Count;

			// Any earlier rows go back to the pool before the rebuild; on the first build the list
			// is empty and this does nothing.
			for(int l_lo = 0 ; l_lo < l_buycount ; ++l_lo)
			{
				UISpawnPool.Despawn(m_BuyElementComList[l_lo].transform);
			}	

			m_BuyElementComList.Clear();
		
			// The call order sets the display order, table indices 2, 4, 0, 1, 3;
			// UpdateBuyGoldElementCom relies on the same order by list position, so both must
			// change together.
			SetItemtest(2);
			SetItemtest(4);
			SetItemtest(0);
			SetItemtest(1);
			SetItemtest(3);
		
		m_ISInitSetting = true;

		// The rows are filled again one frame later, after the new clones have been set up.
		StartCoroutine(DelayAdjustBuyGoldElementList());
	}

	private void SetItemtest(int idx)
	{
		PurchaseItemTableData l_softItemData = null;
		BuyGold_Element_Com l_temp = null;
		BuyGold_Element_Com[] l_tempArray = new BuyGold_Element_Com[5];

		l_softItemData = FingerSoccerGooglaBillingManager.PurchaseItemTableDataArr[idx];
		// Each clone is made from the template in the shared pool with the table index as text,
		// placed under ParentCloneRect and then reset to its parent's origin.
		l_temp = EXSpawnPool.CloneSpawnPoolCom<BuyGold_Element_Com>(UISpawnPool , CloneBuyGoldElementCom.transform , idx + "" , "CloneBuyGold_", ParentCloneRect.transform);
		l_temp.transform.localPosition = Vector3.zero;
		l_temp.gameObject.SetActiveSelf(true);
		l_temp.SetBuyGoldDataLabels(l_softItemData , this);
		m_BuyElementComList.Add(l_temp);
	}

	IEnumerator DelayAdjustBuyGoldElementList()
	{
		// Waits one frame before refreshing.
		yield return null;

		UpdateBuyGoldElementCom();
	}

	/// <summary>
	/// Needs the five rows built by InitSettingBuyElementCom; list position 0 gets table row 2,
	/// position 1 gets row 4, and so on, matching the build order.
	/// </summary>
	public void UpdateBuyGoldElementCom()
	{
		PurchaseItemTableData l_softItemData = null;
		int l_count = FingerSoccerGooglaBillingManager.PurchaseItemTableDataArr.Length;

		l_softItemData = FingerSoccerGooglaBillingManager.PurchaseItemTableDataArr[2];
		m_BuyElementComList[0].SetBuyGoldDataLabels(l_softItemData , this);
			
		l_softItemData = FingerSoccerGooglaBillingManager.PurchaseItemTableDataArr[4];
		m_BuyElementComList[1].SetBuyGoldDataLabels(l_softItemData , this);

		l_softItemData = FingerSoccerGooglaBillingManager.PurchaseItemTableDataArr[0];
		m_BuyElementComList[2].SetBuyGoldDataLabels(l_softItemData , this);
			
		l_softItemData = FingerSoccerGooglaBillingManager.PurchaseItemTableDataArr[1];
		m_BuyElementComList[3].SetBuyGoldDataLabels(l_softItemData , this);

		l_softItemData = FingerSoccerGooglaBillingManager.PurchaseItemTableDataArr[3];
		m_BuyElementComList[4].SetBuyGoldDataLabels(l_softItemData , this);
	}


	public void _On_ClosePanel()
	{
		UnRegistBackEvent_BuyGoldPanelUI();

	  // An active bottom panel means the shop was opened from the main screen, so closing goes
	  // home; otherwise it was opened during play.
	  if(csStatic.instance.ui.BottomPanelUICom.gameObject.activeInHierarchy)
		  {
		  Debug.Log("닫는다11111.");
			csStatic.instance.ui.GoHome();
		  }
		else
		  {
			  Debug.Log("닫는다22222.");
			// When opened from the in-game item purchase panel, only this panel is hidden and the
			// game is not resumed here.
			if(csStatic.instance.ui._PlayingUI.MemBuyItemPanel.IsBuyItem ==true)
			{
				this.gameObject.SetActiveSelf(false);
			}
			else if(csStatic.instance.checkMisstionFail)
			{
			    // A pending mission failure resumes and then shows the fail result; clearing the
			    // flag makes sure that happens only once.
			    csStatic.instance.ui._PlayingUI.SetGoalNTimeAttackPlay();
				Debug.Log("닫는다3333333.");
			  csStatic.instance.ui.selectResume();
				//결과 실패창 
				csStatic.instance.ui.selectMissionFail(true);
				//여러번방지
			  csStatic.instance.checkMisstionFail= false;
			}
			else
			{
			    csStatic.instance.ui._PlayingUI.SetGoalNTimeAttackPlay();
				Debug.Log("닫는다4444444.");
			  csStatic.instance.ui.selectResume();
			}
		  }
	}

	public void SetBuyGoldClickEvent(E_PurchaseItemType p_type)
	{
		// Values of 5 or more only show a message box; 0 to 4 are sent to the billing manager, so
		// index 2 buys E_PurchaseItemType value 2.
		if((int)p_type >= 5)
		{
			string l_contentstr = SmartString.Format("Item Buy : {0}" ,p_type);
			string l_headerstr = LanguageM.GetTextValue("BuyGold");		
			ModalTopCanvas.OKBGMessageBoxShow(l_contentstr , l_headerstr , null, "OK");
		}
		else
		{
			E_PurchaseItemType l_tempptype = (E_PurchaseItemType)p_type;
			SolteroBillingManager.GetI.SetPurchaseItem(l_tempptype);
		}
	}

	public void _On_BuyGoldClickEvent(int p_buyindex)
	{
		if(p_buyindex >= 5)
		{
			string l_contentstr = SmartString.Format("Item Buy : {0}" ,p_buyindex);
			string l_headerstr = LanguageM.GetTextValue("BuyGold");		
			ModalTopCanvas.OKBGMessageBoxShow(l_contentstr , l_headerstr , null, "OK");
		}
		else
		{
			E_PurchaseItemType l_tempptype = (E_PurchaseItemType)p_buyindex;
			SolteroBillingManager.GetI.SetPurchaseItem(l_tempptype);
		}
	}

	protected void SetColonyMobCallbackEvent(bool p_flag)
	{
		Debug.LogFormat("SetGooglaADMobCallbackEvent ISFlag  : {0}" , p_flag);
		if(true == p_flag)
		{
			FreeGoldItemTableData l_temp = Singleton_Mono<FingerSoccerGooglaBillingManager>.GetI.GetFreeItemTableData(E_FreeGoldItemType.ADColony);

			// The constant is a fallback; a free-item table entry for this provider overrides it.
			int l_addgold = PlayerDataManager.AddColonyADVViewGold;
			if(l_temp != null)
				l_addgold = l_temp.AddGoldCount;

			Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(l_addgold,true);
	
			UpdateBuyGoldPanelUIComGoldLabel();
		}
		else
		{
				Debug.LogErrorFormat("SetGooglaADMobCallbackEvent Fail :");
				string l_contentstr = LanguageM.GetTextValue("광고2 보기를 실패하였습니다.");
				string l_headerstr = LanguageM.GetTextValue("Error");
	 			ModalTopCanvas.OKBGMessageBoxShow(l_contentstr , l_headerstr , null, "OK");
		}

		// The analytics hit is sent on both success and failure, with the flag as its value.
		Singleton_Mono<GoogleAnalyticsSetting_Com>.GetI.SendEventHit("ADV" , "ColonyMobEndVal" , p_flag.ToString() , -1 , false);
	}

	protected void SetVungleMobCallbackEvent(bool p_flag)
	{
		Debug.LogFormat("SetGooglaADMobCallbackEvent ISFlag  : {0}" , p_flag);
		if(true == p_flag)
		{
			FreeGoldItemTableData l_temp = Singleton_Mono<FingerSoccerGooglaBillingManager>.GetI.GetFreeItemTableData(E_FreeGoldItemType.Vungle);

			int l_addgold = PlayerDataManager.AddVungleADVViewGold;
			if(l_temp != null)
				l_addgold = l_temp.AddGoldCount;

			Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(l_addgold,true);
	
			UpdateBuyGoldPanelUIComGoldLabel();
		}
		else
		{
				Debug.LogErrorFormat("SetVungleMobCallbackEvent Fail :");
				string l_contentstr = LanguageM.GetTextValue("광고3 보기를 실패하였습니다.");
				string l_headerstr = LanguageM.GetTextValue("Error");
	 			ModalTopCanvas.OKBGMessageBoxShow(l_contentstr , l_headerstr , null, "OK");
		}


		Singleton_Mono<GoogleAnalyticsSetting_Com>.GetI.SendEventHit("ADV" , "VungleMobEndVal" , p_flag.ToString() , -1 , false);
	}

	public void SetChildItemClickEvent(E_FreeGoldItemType p_freegolditemtype)
	{
		Debug.LogFormat("SetChildItemClickEvent : {0}" , p_freegolditemtype);

		bool vugleAds = Vungle.isAdvertAvailable();
		int count = ADCAdManager.Instance.GetCounter("VideoFinished");

		// If AdVideoSetting[0] is "Vungle", VungleAdManager is tried first and
		// FingerSoccerADColonyManager second; otherwise the order is reversed. If neither is
		// available, ShowMsg runs.
		if(string.Equals(Singleton_Mono<FingerSoccerAdMobManager>.GetI.AdVideoSetting[0],"Vungle"))
		{
			if(vugleAds)
			{
				Singleton_Mono<VungleAdManager>.GetI.ShowVungleAD(SetVungleMobCallbackEvent);
			}
			else if(count< 100)
			{
				Singleton_Mono<FingerSoccerADColonyManager>.GetI.ShowVideoAdmob(SetColonyMobCallbackEvent);
			}
			else
			{
				ShowMsg();
			}
		}
		else
		{

			if(count< 100)
			{
				Singleton_Mono<FingerSoccerADColonyManager>.GetI.ShowVideoAdmob(SetColonyMobCallbackEvent);
			}
			else if(vugleAds)
			{
				Singleton_Mono<VungleAdManager>.GetI.ShowVungleAD(SetVungleMobCallbackEvent);
			}
			else
			{
				ShowMsg();
			}
		}
	}

	private void ShowMsg()
	{
		string l_contentstr = "현재오늘 모든광고가 소진되었습니다.";
		string l_headerstr = LanguageM.GetTextValue("Error");
		ModalTopCanvas.OKBGMessageBoxShow(l_contentstr , l_headerstr , null, "OK");
	}

	public void _On_FreeCoinBTNClick()
	{
		csStatic.instance.ui.SetChangeFreeGoldPanel();
 	}

	/// <summary>
	/// The back key closes the shop through the same path as the close button.
	/// </summary>
	protected void _On_CallBackEvent_BuyGoldPanelUI(int p_index) 
	{
		_On_ClosePanel();
	}

	public void RegistBackEvent_BuyGoldPanelUI()
	{
		 Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN( _On_CallBackEvent_BuyGoldPanelUI);
	}

	public void UnRegistBackEvent_BuyGoldPanelUI()
	{
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN(_On_CallBackEvent_BuyGoldPanelUI);
    }


  ////// 다국어 부분////////
 public void InitAllSettingLabels()
 {
  LanguageM.SetTextLabel("U_골드상점" ,DF_GoldPanelTitleLabel);
  LanguageM.SetTextLabel("U_광고상점" , DF_FreeGoldShopBTNLabel);
 }
 private void OnChangeLanguage(LanguageManager languageManager)
 {
  InitAllSettingLabels();
 }

	// Use this for initialization
	void Start()
	{
		// A separate flag from m_ISInitSetting, which tracks whether the rows have been built, so
		// label setup and row building do not block each other.
		if(m_ISLabelInitSetting == false)
		{
			LanguageManager LM = LanguageManager.Instance;
			LM.OnChangeLanguage += OnChangeLanguage;
			InitAllSettingLabels();
			m_ISLabelInitSetting = true;
		}
	}

	void OnDestroy()
	{
		// Unsubscribes only if Start subscribed and the language manager still exists.
		if (m_ISLabelInitSetting && LanguageManager.HasInstance)
		{
			LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
		}
	}

}
