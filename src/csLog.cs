/*
 * Shows keyed debug values as one UI Text on a screen-space overlay canvas. Entries live in a
 * Hashtable: the Add and Set methods write them, and PrintLog sorts and renders them, so nothing
 * new appears until PrintLog runs. InitializeLog builds the canvas lazily, and the static use flag
 * turns most methods into no-ops. StartInitial creates the host inactive so mode and preset are
 * set before Awake builds the display, registers instance and prints the header.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;	//UIを使う時はコレを入力しないと、Text();が呼び出せない

public class csLog : MonoBehaviour {
	public enum eSet {
		whiteNormal,
		whiteShadow,
		whiteOutline,
		magentaNormal,
		magentaShadow,
		magentaOutline
	}

	public enum eLogSeq {
		none,
		seq
	}

	/// <summary>
	/// Host object made by StartInitial; while it is set, further StartInitial calls only log a
	/// warning.
	/// </summary>
	public static GameObject thisObject;
	public static csLog instance;
	private GameObject goCanvas;
	private Text TextUg;
	private GameObject goGuiText;

	public eSet logPreset = eSet.whiteNormal;
	public eLogSeq logSeq = eLogSeq.none;

	public float fXValue = 0.05f;
	public float fYValue = 0.95f;

	string sHeader = " ";
	string sMessage = "debug";

	public int FontSizePc = 12;			//ピクセル数を、PCで調整する値
	public int FontSizeMobile = 24;		//ピクセル数を、スマホで調整する値

	//カスタムのスクリプトからの参照方法…「csLog.instance.AddLog("SpriteChk","5855, 8089",true);」
	Hashtable htLog = new Hashtable();

	public static bool use = true;

	public string rbGetTypeName(string str=""){
		return str + ", cs("+this.GetType().ToString()+"), ob("+this.gameObject.name+")";
		
	}

	void Awake() {
		instance = this;
		InitializeLog();
		DefaultLog();
		PrintLog();
	}

	/// <summary>
	/// Logを追加
	/// </summary>
	public void AddLog(string sName, string sLog, bool bUseThisSeqChk = true) {
		// In seq mode each call appends a line to the header entry, so repeated calls accumulate
		// instead of replacing; otherwise the key is overwritten.
		if(!use) return;

		InitializeLog();

		//Print時にsLogのソートをかけたら、順番で表示出来る
		if(bUseThisSeqChk && logSeq == eLogSeq.seq) {
			htLog[sHeader] += "\n -- " + sLog + " (" + sName + ")";
		} else {
			htLog[sName] = sLog;
		}
	}

	/// <summary>
	/// Logを追加、後にprint
	/// </summary>
	public void AddLogWithPrint(string sName, string sLog, bool bUseThisSeqChk = true) {
		if(!use) return;

		InitializeLog();

		//Print時にsLogのソートをかけたら、順番で表示出来る
		if(bUseThisSeqChk && logSeq == eLogSeq.seq) {
			htLog[sHeader] += "\n -- " + sLog + " (" + sName + ")";
		} else {
			htLog[sName] = sLog;
		}

		PrintLog();
	}


	public string GetLog(string sName)
	{
		if(htLog.ContainsKey(sName)) {
			return htLog[sName].ToString();
		}
		return null;
	}






	/// <summary>
	/// Logを追加
	/// </summary>
	public void SetIntLog(string sName, int sLog) {
		if(!use) return;

		InitializeLog();

		htLog[sName] = sLog.ToString();
	}

	public int GetIntLog(string sName) {
		InitializeLog();
		if(htLog.ContainsKey(sName)) {
			// Returns 0 for an unknown key; int.Parse throws if the stored text is not an integer,
			// for example text written by AddLog.
			return int.Parse(htLog[sName].ToString());
		}
		return 0;
	}


	// 最大値を更新するLogを追加
	public void SetMaxFloatLog(string sName, float fVal) {
		if(!use) return;

		InitializeLog();

		float fTmp;
		if(htLog.ContainsKey(sName)) {
			// The stored text is parsed back, and the first call for a key stores fVal with four
			// decimals. Example: stored "1.2500" and fVal 1.3 stores "1.3000"; fVal 1.1 leaves it.
			fTmp = System.Convert.ToSingle(htLog[sName].ToString());
		} else {
			htLog[sName] = fVal.ToString("0.0000");
			fTmp = fVal;
		}

		if(fVal > fTmp) {
			htLog[sName] = fVal.ToString("0.0000");
		}
	}

	// 最小値を更新するLogを追加
	public void SetMinFloatLog(string sName, float fVal) {
		if(!use) return;

		InitializeLog();

		float fTmp;
		if(htLog.ContainsKey(sName)) {
			fTmp = System.Convert.ToSingle(htLog[sName].ToString());
		} else {
			htLog[sName] = fVal.ToString("0.0000");
			fTmp = fVal;
		}

		//0.0000 は、最小値ではない… 補正…
		if(htLog[sName].ToString() == "0.0000") {
			htLog[sName] = "10";
			print(htLog[sName]);
		}

		if(fVal < fTmp) {
			htLog[sName] = fVal.ToString("0.0000");
		}
	}

	//最大値を更新するLogを追加
	public void SetMaxIntLog(string sName, int iVal) {
		if(!use) return;

		InitializeLog();

		int iTmp;
		if(htLog.ContainsKey(sName)) {
			// Same flow as the float version without decimals: the first call stores iVal, and
			// later calls replace it only with a larger value.
			iTmp = int.Parse(htLog[sName].ToString());
		} else {
			htLog[sName] = iVal.ToString();
			iTmp = iVal;
		}

		if(iVal > iTmp) {
			htLog[sName] = iVal.ToString("0");
		}
	}

	//最小値を更新するLogを追加
	public void SetMinIntLog(string sName, int iVal) {
		if(!use) return;

		InitializeLog();

		int iTmp;
		if(htLog.ContainsKey(sName)) {
			iTmp = int.Parse(htLog[sName].ToString());
		} else {
			htLog[sName] = iVal.ToString();
			iTmp = iVal;
		}

		if(iVal < iTmp) {
			htLog[sName] = iVal.ToString("0");
		}
	}

	/// <summary>
	/// Logを表示
	/// </summary>
	public void PrintLog() {
		// instance is set in Awake, so printing before the log object has awoken does nothing.
		if(instance == null || !use) return;

		string sTmp = string.Empty;

		//Hashtable(htLog)を、SortedListに変換してKeyで並び替えて表示
		SortedList slTmp = new SortedList(htLog);

		//Print時にsLogのソートをかけたら、順番で表示出来る
		if(logSeq == eLogSeq.seq) {
			// Keys come out sorted. Seq mode prints values only, so the header shows its appended
			// lines; normal mode prints "value (key)", e.g. "2 (0count)".
			foreach(DictionaryEntry entry in slTmp) {
				sTmp += entry.Value + "\n";
			}
		}
		else {
			foreach(DictionaryEntry entry in slTmp) {
				sTmp += entry.Value + " (" + entry.Key + ")\n";
			}
		}

		TextUg.text = sTmp;
	}

	private void DefaultLog() {
		if(!use) return;

		// Replaces the header set by InitializeLog with the message and screen size, e.g. "debug,
		// 1920x1080".
		htLog[sHeader] = sMessage + ", " + Screen.width.ToString() + "x" + Screen.height.ToString();
	}

	public static void StartInitial (eLogSeq Seq = eLogSeq.none, eSet preset = eSet.whiteNormal) {
		// ハッシュが入っていなかったら生成
		if(! thisObject) {
			thisObject = new GameObject ("csLog");
			// スクリプトの影響が出ない様に、 とりあえずオフにする
			thisObject.SetActive (false);
			// スクリプトを追加
			csLog cs = thisObject.AddComponent<csLog>();
			// Awake runs only once the object is active, so these are set before InitializeLog
			// reads logPreset; with use false, Awake never runs and instance stays null.
			cs.logSeq = Seq;
			cs.logPreset = preset;

			if(csLog.use) {
				thisObject.SetActive (true);
			}else{
				thisObject.SetActive (false);
			}
		} 
		else {
			Debug.Log("csLog.thisObject != null !!!!! it's something");
		}
	}


	private void InitializeLog() {
		// Builds only once: after goGuiText exists the body is skipped, so every setter can call
		// it.
		if(use && goGuiText == null) {
			goCanvas = new GameObject("LogCanvas");
			Canvas cl = goCanvas.AddComponent<Canvas>();
			cl.renderMode = RenderMode.ScreenSpaceOverlay;

			//Textのゲームオブジェクトを作成
			goGuiText = new GameObject("LogText");
			goGuiText.transform.parent = goCanvas.transform;

			TextUg = goGuiText.AddComponent<Text>();
			TextUg.rectTransform.sizeDelta = new Vector2(Screen.width, Screen.height);
			TextUg.rectTransform.anchoredPosition = new Vector3(fXValue,fYValue,0);	  	// 画面の中央は、座標 (0,0) なので、左上だと　- Screen.width/2, + Screen.height/2　となる
			TextUg.raycastTarget = false;

			Font ArialFont = (Font)Resources.GetBuiltinResource (typeof(Font),"Arial.ttf");
			TextUg.font = ArialFont;		// デフォルトでセットされている Arial を使う。
			TextUg.text = sMessage;			// 表示する文章

			//Pixel数の調整
			if(Application.isEditor) {
				TextUg.fontSize = FontSizePc;
			}
			// Editor and mobile set their own sizes; on other platforms the Text keeps its default
			// font size.
			if(Application.isMobilePlatform) {	//スマホモバイル検出
				TextUg.fontSize = FontSizeMobile;
			}


			// Each preset picks white or magenta text and adds a black Outline or Shadow where
			// named; whiteNormal falls to the default case.
			switch(logPreset) {
				case eSet.whiteOutline: {
					TextUg.color = Color.white;

					Outline ol = goGuiText.AddComponent<Outline>();
					ol.effectColor = new Color(0f,0f,0f,1f);
					break;
				}
				case eSet.whiteShadow: {
					TextUg.color = Color.white;

					Shadow sh = goGuiText.AddComponent<Shadow>();
					sh.effectColor = new Color(0f,0f,0f,1f);
					break;
				}
				case eSet.magentaNormal: {
					TextUg.color = Color.magenta;
					break;
				}
				case eSet.magentaOutline: {
					TextUg.color = Color.magenta;

					Outline ol = goGuiText.AddComponent<Outline>();
					ol.effectColor = new Color(0f,0f,0f,1f);
					break;
				}
				case eSet.magentaShadow: {
					TextUg.color = Color.magenta;

					Shadow sh = goGuiText.AddComponent<Shadow>();
					sh.effectColor = new Color(0f,0f,0f,1f);
					break;
				}
				default: {
					TextUg.color = Color.white;
					break;
				}
			}

			//ここのsMessageは、最初の一瞬しか表示されない場合に使う
			//この後のsHearderが、HashTableの最もソートが小さい値（Header）として使われる
			htLog[sHeader] = sMessage;
		}
	}

}
