/*
 * Runs the stage-select scroll page and stores per-stage progress. Progress lives in string prefs
 * keyed "stage_<n>", and each key holds RowItemLvsCnt (9) status values. A global stage index
 * splits into page n = index / 9 and slot = index % 9. The static getters and setters load a page
 * into a shared list, read or change one slot, then write the whole page back. Instance methods
 * size the infinite scroll from the mission table, jump to the row last reached, refresh rows,
 * handle banner and helper taps, and keep the title labels in the current language.
 */
using UnityEngine;
using System.Collections.Generic;
using SmartLocalization;
using UnityEngine.UI;

/// <summary>
/// Per-stage status. The first four values are the numbers stored in prefs, while None and Current
/// follow implicitly as 4 and 5.
/// </summary>
public enum eLv1Stat{
	Lock = 0, 
	Open = 1,
	Clear = 2,
	Perfect = 3,
	None,
	Current,
}



public class ScrollPagePanelUI_Com : MonoBehaviour {



	public InfiniteScroll ChildInfiniteScroll;

	public InGameScrollRowItem_Com ChildRowItemCom;

	private bool m_ISLabelInitSetting = false;
	public Text[] DF_LangTitleLabel;


	/// <summary>
	/// Stages per scroll row. It is used to size the content and to turn the last reached stage
	/// into a row index.
	/// </summary>
	protected int RowCount = 4;

	[ShowOnly]
	protected static int RowItemLvsCnt = 9;

	/// <summary>
	/// Scratch list reused by GetMapIndexStat; each call overwrites its contents.
	/// </summary>
	private static List<int> m_GetMapIndexStatList = new List<int> ();


	public void InitSettingScroll(){

		Debug.Log ("셋팅 해주는곳");

		ChildRowItemCom.InitSettingRowItemCom ();

		Vector2 v2ChildSize = Vector2.zero; 
		// Rows needed are the mission count divided by RowCount, plus two. For example, 30
		// missions give 30 / 4 = 7, plus 2 = 9 rows.
		int p_count = csStatic.instance.mis.misTable.NumRows ()/ RowCount + 2;

		v2ChildSize = ChildRowItemCom.RotItemComSize;
		// Content height is the row count times the row height, while the width stays the row
		// item's width.
		v2ChildSize.y = p_count * ChildRowItemCom.RotItemComSize.y;
		ChildInfiniteScroll.SetRectSize ( v2ChildSize);

		int p_curlevindex = Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex;
		// Integer division turns the last reached stage into its row, so stage 10 becomes row 2,
		// and the scroll opens there.
		p_curlevindex /= RowCount;

		ChildInfiniteScroll.SetDirectPos (p_curlevindex, ChildRowItemCom.RotItemComSize);
	}




	public void SetVisibleScrollpagePanelUI(){

		Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.SetMultiRoomState (E_MultiRoomState.None);

		UpdateScrollRowItem ();
	}


	public void UpdateScrollRowItem(){
		// Refreshing is skipped while the panel is inactive.
		if (!gameObject.activeSelf)
			return;
		
		ChildInfiniteScroll.UpdateDirectAllUpdate ();
	}

	protected void OnEnable(){

	}

	public void _On_TopBannerClick() {
		Debug.LogFormat ("TopBanner Click Click : {0}, {1} ", Singleton_Mono<SolteRoManager>.GetI.ISBannerData, Singleton_Mono<SolteRoManager>.GetI.BannerClickURL);
		// Tapping does nothing unless banner data is present.
		if (!Singleton_Mono<SolteRoManager>.GetI.ISBannerData)
			return;


		string p_openurl = string.Format(Singleton_Mono<SolteRoManager>.GetI.BannerClickURL);
		Application.OpenURL (p_openurl);



	}


	public void _On_TopHelperClick() {
		Debug.LogFormat ("TopHelperClick Click Click : ");
		csStatic.instance.ui.OnDirectVisibleHelperPanel ();

	}

	/// <returns>The map index Stat   <Lock = 0, Open = 1, Clear = 2, Perfect = 3>.</returns>
	/// <param name="p_mapindex">p_mapindex.</param>
	public static eLv1Stat GetMapIndexStat(int p_mapindex){

		// Negative indices are logged and reported as Lock.
		if(p_mapindex < 0){
			Debug.LogErrorFormat ("Scroll GetmpMapIndex Stat : {0}" , p_mapindex);
			return eLv1Stat.Lock;
		}


		int p_getmapindex = p_mapindex;


		int p_pageindex = p_getmapindex /RowItemLvsCnt ;
		// For example, index 20 gives page 2 and slot 2, which are read from key stage_2.
		int p_itemindex =  p_getmapindex %RowItemLvsCnt ;

		loadToSt1LisFromPref("stage_"+ p_pageindex.ToString() , ref m_GetMapIndexStatList);


		// The slot value is cast straight to eLv1Stat, so the loaded page must hold at least slot
		// + 1 entries.
		eLv1Stat p_val = (eLv1Stat)m_GetMapIndexStatList [p_itemindex];
		// A stage saved as Lock still reads as Open once the last max stage index is beyond it.
		// For example, LastMaxStageIndex 5 opens stages 0 to 4.
		if (p_val == eLv1Stat.Lock && Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex > p_getmapindex ) {
			p_val = eLv1Stat.Open;
		}

		return p_val;
	}


	/// <summary>
	/// Fills _stList with one page. When the pref is "vacant" or empty, it builds a default page of
	/// nine Lock (0) values, except that slot 0 of stage_0 is 1 (Open), so the first stage is
	/// playable. Otherwise the stored string is parsed by csUtil using the "&lt;i&gt;" token.
	/// </summary>
	public static void loadToSt1LisFromPref(string name, ref List<int> _stList) {
		string retValStr = csUtil.loadToStringFromPref (name);

		if(retValStr=="vacant"||retValStr==string.Empty)
		{
			_stList.Clear ();
			for(int i=0; i < RowItemLvsCnt ;i++) {
				//일단 기본값으로 스테이지 배침 시키는 값임 수학.
				if(name.Equals("stage_0")&&i==0){
					_stList.Add(1);
					continue;
				}else{
					_stList.Add(0);
				}
			}
		} else {
			string retValStrLine = string.Empty;
			// The list is cleared first so that a page from an earlier call does not carry over.
			_stList.Clear ();
			csUtil.parsingFromStringToIntList_pref(retValStr, "<i>", ref _stList, out retValStrLine);
		}
	}


	/// <summary>
	/// Scratch list shared by the three setters below.
	/// </summary>
	private static List<int> st1List = new List<int> ();
	/// <summary>
	/// Read-modify-write of one slot: it loads the page holding p_stageindex, sets its slot to st,
	/// and saves the whole page back. For example, index 9 maps to stage_1, slot 0.
	/// </summary>
	public static void SetAttributeCurrentLevelInStageIndex (int p_stageindex, eLv1Stat st) {

		int p_stageIndex = p_stageindex / RowItemLvsCnt;
		int p_itemindex = p_stageindex % RowItemLvsCnt;
		
		loadToSt1LisFromPref("stage_"+p_stageIndex.ToString(), ref st1List);


		st1List[p_itemindex] = (int)st;
		saveToSt1PrefFromList(ref st1List , "stage_"+p_stageIndex.ToString());
	}

	public static void setAttributeCurrentLevelInCurrentPage (eLv1Stat st) {
		// Same page and slot split, applied to csStatic.instance.curLevelIndex.
		int p_stageIndex = csStatic.instance.curLevelIndex / RowItemLvsCnt;
		int p_itemindex = csStatic.instance.curLevelIndex % RowItemLvsCnt;

		loadToSt1LisFromPref("stage_"+p_stageIndex.ToString(), ref st1List);

		st1List[p_itemindex] = (int)st;
		saveToSt1PrefFromList(ref st1List, "stage_"+p_stageIndex.ToString());
	}

	public static void setAttributeNextLevelInCurrentPage (eLv1Stat st) {
		// Targets the stage after curLevelIndex. Slot 8 rolls over to the next page, so 8 + 1 = 9
		// maps to stage_1, slot 0.
		int p_stageIndex = (csStatic.instance.curLevelIndex + 1) / RowItemLvsCnt;
		int p_itemindex = (csStatic.instance.curLevelIndex + 1) % RowItemLvsCnt;

		loadToSt1LisFromPref("stage_"+p_stageIndex.ToString(), ref st1List);

		st1List[p_itemindex] = (int)st;
		saveToSt1PrefFromList(ref st1List , "stage_"+p_stageIndex.ToString());
	}

	private static void saveToSt1PrefFromList(ref List<int> _stlist, string name) {
		// The list is turned back into a string and stored under the key it was loaded from.
		string p_val = csUtil.convertToStringFromIntList_pref(ref _stlist);
		csUtil.saveStringToPref (name, p_val);
	}

	public void InitAllSettingLabels() {
		// Fills seven title/subtitle pairs with the same two keys. Label i gets the title and
		// label i + 7 the subtitle, so DF_LangTitleLabel needs at least 14 entries.
		for (int i = 0; i < 7; ++i) {


			LanguageM.SetTextLabel ("U_HelpTitle",    DF_LangTitleLabel[i]);
			LanguageM.SetTextLabel ("U_HelpSubTitle", DF_LangTitleLabel[i + 7]);
		}
	}


	private void OnChangeLanguage(LanguageManager languageManager) {
		InitAllSettingLabels();
	}


	// Use this for initialization
	void Start () {
		// Subscribes to language changes once and fills the labels at once. The flag also tells
		// OnDestroy whether to unsubscribe.
		if (!m_ISLabelInitSetting) {

			LanguageManager _languageManager = LanguageManager.Instance;
			_languageManager.OnChangeLanguage	+= OnChangeLanguage;
			InitAllSettingLabels (); 

			m_ISLabelInitSetting = true;
		}
	}

	void OnDestroy () {
		// Unsubscribes only if this component subscribed and the language manager still exists.
		if (m_ISLabelInitSetting && LanguageManager.HasInstance) {
			LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
		}
	}
}
