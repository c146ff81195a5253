/*
 * Each frame with at least one touch, records the touch count and which phase the first touch is
 * in as 1/0 flags, then redraws the log.
 */
using UnityEngine;

public class csLog_touchinfo : MonoBehaviour 
{	
	// Update is called once per frame
	void Update ()
	{
		//タッチ数が0でない時、csLogにタッチ情報を追加
		if(csLog.instance != null && Input.touchCount > 0) {
			// Digit prefixes make PrintLog list these in order; in seq mode each frame appends six
			// lines to the header instead.
			csLog.instance.AddLog("0count", "" + Input.touchCount,true);
			csLog.instance.AddLog("1Began", ""+ (Input.touches[0].phase==TouchPhase.Began ? "1" : "0"),true);
			csLog.instance.AddLog("2Stationary", ""+ (Input.touches[0].phase==TouchPhase.Stationary ? "1" : "0"),true);
			csLog.instance.AddLog("3Moved", ""+ (Input.touches[0].phase==TouchPhase.Moved ? "1" : "0"),true);
			csLog.instance.AddLog("4Canceled", ""+ (Input.touches[0].phase==TouchPhase.Canceled ? "1" : "0"),true);
			csLog.instance.AddLog("5Ended", ""+ (Input.touches[0].phase==TouchPhase.Ended ? "1" : "0"),true);
			csLog.instance.PrintLog();
		}
	}
}
