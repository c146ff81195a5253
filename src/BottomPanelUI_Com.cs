/*
 * Handles the main screen's bottom buttons: options, the store review page, Google Play
 * leaderboard and achievements, a notice for the unused world ranking, the multiplayer panel and
 * the developer's store listing. SetMultiBtn picks which of two multiplayer objects is shown,
 * based on the furthest stage the player has reached.
 */
using UnityEngine;
using SmartLocalization;

public class BottomPanelUI_Com : MonoBehaviour
{
 public GameObject MultiOne;
 public GameObject MultiTwo;

 public void _On_OptionBTN()
 {
  csStatic.instance.ui.selectOption();
 }
 public void _On_ReviewBTN()
 {
  Application.OpenURL("market://details?id=com.dradatix.pangtris");
 }
 public void _On_RankBTN()
 {
  Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.ShowGoogle_Ranking();
 }
 public void _On_AchievementsUIClick()
 {
	Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.ShowAchievementsUI();
	 
 }
 public void _On_Rank2BTN()
 {
				string l_contentstr = LanguageM.GetTextValue("Not Use WorldRanking..");
				string l_headerstr = LanguageM.GetTextValue("Notice");		
				// No callback is passed, so closing the box does nothing else.
				ModalTopCanvas.OKBGMessageBoxShow(l_contentstr , l_headerstr , null, "OK");
 }

 public void _On_MultiBTN()
 {
   csStatic.instance.ui.SetSelectMultiPanel();
 }

 public void _On_MoreGameBTN()
 {
  // The developer id is URL-escaped before it goes into the query string.
  string appurl = string.Format("http://play.google.com/store/apps/dev?id={0}" , WWW.EscapeURL("YOUR_DEVELOPER_ID"));
  Application.OpenURL(appurl);
  Debug.LogFormat(" _On_MoreGameBTN : {0} ",appurl);
 }

 public void SetMultiBtn()
 {
  Debug.Log(Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex);
	// At 200 or more MultiTwo is shown and MultiOne hidden; at 199 it is the other way round.
	if(200 <= Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex)
	{
		ShortcutExtensions.SetActiveSelf(MultiOne , false);
		ShortcutExtensions.SetActiveSelf(MultiTwo , true);
	}
	else
	{
		ShortcutExtensions.SetActiveSelf(MultiOne , true);
		ShortcutExtensions.SetActiveSelf(MultiTwo , false);
 	}
 }

}
