/*
 * Drives the quit-confirmation panel. Showing it loads the middle ad banner, activates the panel,
 * sets its localized label and registers a back-key callback. The quit and cancel buttons both
 * hide the banner and unregister that callback first; quit then ends the application, while cancel
 * deactivates the panel and calls GoHome. The back key behaves like cancel, and disabling the
 * panel hides the banner again.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuitPanelUI_Com : MonoBehaviour {


	public Text QuitLabel;
	public Image TopBannerImage;

	public void SetVisibleQuitPanelUICom(){
		Singleton_Mono<FingerSoccerAdMobManager>.GetI.ShowLoadMiddleBanner ();
		gameObject.SetActiveSelf (true);

		QuitLabel.text = SmartLocalization.SmartString.Format ("게임을 종료하시겠습니까?");

		RegistBackEvent_StageSelect ();
	}

	protected void OnDisable(){
		Debug.LogFormat(" QuitPanel OnDisable : ");
		// During teardown the ad manager may already be gone, so the banner is hidden only when it
		// still exists.
		if (Singleton_Mono<FingerSoccerAdMobManager>.GetI != null) {
			Singleton_Mono<FingerSoccerAdMobManager>.GetI.HideMiddleBanner ();
		}
	}


	protected void HideQuitPanelUICom(){
		Debug.LogFormat(" HideQuitPanelUICom : ");
		Singleton_Mono<FingerSoccerAdMobManager>.GetI.HideMiddleBanner ();

		// Pairs with the registration in SetVisibleQuitPanelUICom, so the back key stops targeting
		// this panel once it closes.
		UnRegistBackEvent_StageSelect ();
	}


	public void _On_QuitGameBTN(){

		HideQuitPanelUICom ();
		Application.Quit ();
	}

	public void _On_CancelBTN(){

		HideQuitPanelUICom ();

		gameObject.SetActiveSelf (false);
		csStatic.instance.ui.GoHome();
	}

	public void _On_MoreGameBTN(){
		// The developer ID is URL-escaped before it goes into the store developer-page address.
		string strWebURL = string.Format("http://play.google.com/store/apps/dev?id={0}" , WWW.EscapeURL("YOUR_DEVELOPER_ID"));
		Application.OpenURL (strWebURL);

		Debug.LogFormat("_On_MoreGameBTN openurl : {0}" , strWebURL    );
	}

	/// <summary>
	/// The index argument is ignored, and a back-key press is treated exactly like the cancel
	/// button.
	/// </summary>
	protected void _On_CallBackEvent_StageSelect(int p_index){

		_On_CancelBTN ();
	}

	public void RegistBackEvent_StageSelect(){

		BackKeyEventManager.GetI.AddBackCallFN (_On_CallBackEvent_StageSelect);

	}


	public void UnRegistBackEvent_StageSelect(){

		BackKeyEventManager.GetI.RemoveBackCallFN (_On_CallBackEvent_StageSelect);
	}

	void Start () {
	
	}
}
