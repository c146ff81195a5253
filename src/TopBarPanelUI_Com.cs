/*
 * Fills the top bar with the player name, gold, sale badges and the free-gold video button, and
 * runs the rewarded-video flow. Showing the bar hides the middle banner, copies player data into
 * the labels, turns on the sale image for the current percent, and sets the video button's
 * visibility. On_ShowVideo picks an ad provider. Its callbacks add gold and refresh the labels on
 * success, or show an error box on failure, and send an analytics event either way.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;


public class TopBarPanelUI_Com : MonoBehaviour {


	public Button MemFreeAdBtn;
	public Text PlayerNameLabel, PlayerGoldLabel;
	public GameObject[] SaleImg;

	public void OnEnable()
	{
		BackKeyEventManager.GetI.ISBackKeyEvent = true;
	}

	public void SetVisibleTopBarPanelUICom(){
		Singleton_Mono<FingerSoccerAdMobManager>.GetI.HideMiddleBanner ();
		PlayerNameLabel.text = Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.PlayerName;
		PlayerGoldLabel.text = string.Format ("{0}" , Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold);


		// Sale percent "20" shows SaleImg[0] and "30" shows SaleImg[1]; any other value shows
		// neither, so the array needs two entries.
		switch (Singleton_Mono<SolteRoManager>.GetI.GetSalePercent()) {
		case "20":
			SaleImg[0].SetActive(true);
			SaleImg[1].SetActive(false);
			break;
		case "30":
			SaleImg[0].SetActive(false);
			SaleImg[1].SetActive(true);
			break;
		default:
			SaleImg[0].SetActive(false);
			SaleImg[1].SetActive(false);
			break;
		}


		bool p_ISVungleAdView = Vungle.isAdvertAvailable ();
		int p_GetRewardAdmobADCount =ADCAdManager.Instance.GetCounter("VideoFinished");
		// The button is hidden only when a Vungle ad is available and the finished-video counter
		// is at least 100; every other combination shows it.
		if (p_ISVungleAdView == true &&
			p_GetRewardAdmobADCount >=100) {

			MemFreeAdBtn.gameObject.SetActive (false);

		} else {
			MemFreeAdBtn.gameObject.SetActive (true);
		}

	}

	public void UpdateTopBarPanelUICom(){

		// Refreshing is skipped while the bar is inactive.
		if (!gameObject.activeSelf)
			return;

		PlayerNameLabel.text = Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.PlayerName;
		PlayerGoldLabel.text = string.Format ("{0}" , Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold);
	}


	public void _On_CoinAddBTN(){

		// Gold purchase is blocked during multiplayer. In a single-player round, the attack timer
		// is paused before the buy panel opens.
		if (csStatic.instance.ui._PlayingUI.GetIsMultiPlay) {
			return;
		}

		if (csStatic.instance.ui._PlayingUI.gameObject.activeInHierarchy) {
			csStatic.instance.ui._PlayingUI.PauseAttackTimer ();
		}

		csStatic.instance.ui.SetChnageBuyGoldPanel ();
	}
		

	public void On_ShowVideo ()
	{
		bool p_ISVungleAdView = Vungle.isAdvertAvailable();
		int p_GetRewardAdmobADCount = ADCAdManager.Instance.GetCounter ("VideoFinished");
		// The first AdVideoSetting entry sets the provider order. With "Vungle", Vungle is tried
		// first, then the counter-limited video when fewer than 100 have finished; otherwise that
		// order is reversed. If neither can play, ShowMsg runs instead.
		if (string.Equals (Singleton_Mono<FingerSoccerAdMobManager>.GetI.AdVideoSetting[0], "Vungle") ) {

			if(p_ISVungleAdView){
				Singleton_Mono<VungleAdManager>.GetI.ShowVungleAD(SetVungleMobCallbackEvent);
			}else if (p_GetRewardAdmobADCount < 100) {
				Singleton_Mono<FingerSoccerADColonyManager>.GetI.ShowVideoAdmob (SetColonyMobCallbackEvent);
			} else {
				ShowMsg ();
			}


		} else {
			
			if (p_GetRewardAdmobADCount < 100) {
				Singleton_Mono<FingerSoccerADColonyManager>.GetI.ShowVideoAdmob (SetColonyMobCallbackEvent);
			}else if(p_ISVungleAdView){
				Singleton_Mono<VungleAdManager>.GetI.ShowVungleAD(SetVungleMobCallbackEvent);
			}else {
				ShowMsg ();
			}
		}
	}


	protected void SetColonyMobCallbackEvent(bool p_flag){

		Debug.LogFormat ("SetGooglaADMobCallbackEvent ISFlag  : {0}" , p_flag);

		if (p_flag) {
			FreeGoldItemTableData p_gold = Singleton_Mono<FingerSoccerGooglaBillingManager>.GetI.GetFreeItemTableData (E_FreeGoldItemType.ADColony);
			// The default reward is AddColonyADVViewGold, replaced by the table's AddGoldCount
			// when a free-item row exists.
			int p_goldcnt = PlayerDataManager.AddColonyADVViewGold;
			if (p_gold != null) {
				p_goldcnt = p_gold.AddGoldCount;
			}

			Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold (p_goldcnt, true);
			UpdateTopBarPanelUICom ();
		} else {
			Debug.LogErrorFormat ("SetGooglaADMobCallbackEvent Fail :" );
			string p_title = SmartLocalization.LanguageM.GetTextValue("Error");
			string p_msg = SmartLocalization.LanguageM.GetTextValue("광고2 보기를 실패하였습니다.");

			ModalTopCanvas.OKBGMessageBoxShow (p_msg, p_title, null, "OK");
		}

		// Sent for both success and failure, with the flag as text.
		Singleton_Mono<GoogleAnalyticsSetting_Com>.GetI.SendEventHit ("ADV", "ColonyMobEndVal" , p_flag.ToString () , -1 , false );


	}

	protected void SetVungleMobCallbackEvent(bool p_flag){

		Debug.LogFormat ("SetGooglaADMobCallbackEvent ISFlag  : {0}" , p_flag);

		if (p_flag) {
			FreeGoldItemTableData p_gold = Singleton_Mono<FingerSoccerGooglaBillingManager>.GetI.GetFreeItemTableData (E_FreeGoldItemType.Vungle);
			// Same reward rule using the Vungle row and AddVungleADVViewGold.
			int p_goldcnt = PlayerDataManager.AddVungleADVViewGold;
			if (p_gold != null) {
				p_goldcnt = p_gold.AddGoldCount;
			}

			Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold (p_goldcnt, true);
			UpdateTopBarPanelUICom ();
		} else {
			Debug.LogErrorFormat ("SetVungleMobCallbackEvent Fail :" );
			string p_title = SmartLocalization.LanguageM.GetTextValue("Error");
			string p_msg = SmartLocalization.LanguageM.GetTextValue("광고3 보기를 실패하였습니다.");

			ModalTopCanvas.OKBGMessageBoxShow (p_msg, p_title, null, "OK");
		}

		Singleton_Mono<GoogleAnalyticsSetting_Com>.GetI.SendEventHit ("ADV", "VungleMobEndVal" , p_flag.ToString () , -1 , false );
	}
		

	private void ShowMsg(){
		// The message text is used as is, and only the title goes through localization.
		string p_msg = "현재오늘 모든광고가 소진되었습니다.";
		string p_title = SmartLocalization.LanguageM.GetTextValue("Error");

		ModalTopCanvas.OKBGMessageBoxShow (p_msg, p_title, null, "OK");
	}
}
