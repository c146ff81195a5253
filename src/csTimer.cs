using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.Events;

#pragma warning disable 1591 //警告非表示設定（ドキュメンテーションスラッシュを記述していない警告を非表示にする）

public class csTimer {
	public Stopwatch _stopWatch;

	public static IEnumerator Start(float duration, System.Action callback) {
		return Start(duration, false, callback);
	}
	/// <summary>
	/// With repeat true the loop never exits, so the coroutine runs until its owner stops it. A
	/// null callback just waits.
	/// </summary>
	public static IEnumerator Start(float duration, bool repeat, System.Action callback) {
		do	{
			yield return new WaitForSeconds(duration);
			if(null != callback) {
				callback();
			}
		} while(repeat);
	}
	/// <summary>
	/// Counts unscaled real time, so it still fires while Time.timeScale is zero, unlike
	/// WaitForSeconds.
	/// </summary>
	public static IEnumerator StartRealtime(float time, System.Action callback) {
		var start = Time.realtimeSinceStartup;
		while(Time.realtimeSinceStartup < start + time) {
			yield return null;
		}
		if(null != callback) {
			callback();
		}
	}
	/// <summary>
	/// Runs the callback after this frame has rendered, not at the start of the next one.
	/// </summary>
	public static IEnumerator NextFrame(System.Action callback) {
		yield return new WaitForEndOfFrame();
		if(null != callback) {
			callback();
		}
	}

	/// <summary>
	/// 現在の経過 [秒]
	/// </summary>
	/// <value>The current time.</value>
	public float CurrentTime { get; private set; }

	/// <summary>
	/// 残り時間
	/// </summary>
	/// <value>The remaining time.</value>
	public float RemainingTime {
		get
		{
			return LimitTime - CurrentTime;
		}
		private set
		{
		}
	}

	/// <summary>
	/// 制限時間 [秒]
	/// </summary>
	/// <value>The limit time.</value>
	public float LimitTime { get; set; }

	/// <summary>
	/// 時間経過時に呼ばれる通常のデリゲート
	/// </summary>
	/// <value>The delegate normal.</value>
	public csDelegate.VoidDelegate DelegateNormal {get;set;}

	/// <summary>
	/// 有効か
	/// </summary>
	/// <value><c>true</c> if is enable; otherwise, <c>false</c>.</value>
	public bool isEnable = true;
	/// <summary>
	/// Disabling also resets CurrentTime, so re-enabling waits a full LimitTime again.
	/// </summary>
	public bool IsEnable {
		get {
			return isEnable;
		}
		set {
			isEnable = value;
			if(!value) {
				CurrentTime = 0.0f;
			}
		}
	}

	/// <summary>
	/// 指定したタイミングを経過したかを true/false で返す
	/// </summary>
	/// <returns><c>true</c>, if update was timinged, <c>false</c> otherwise.</returns>
	public bool Update() {
		if(IsEnable) {
			CurrentTime += Time.deltaTime;

			//巻き戻し
			if(CurrentTime >= LimitTime) {
				// Elapsed time is zeroed, not reduced by LimitTime, so overshoot is dropped: with
				// LimitTime 3 and a frame ending at 3.02, the next tick comes 3 s later.
				CurrentTime = 0.0f;

				if(null != DelegateNormal) {
					DelegateNormal();
				}

				return true;
			}

			return false;
		}

		return false;
	}

	//これは、メソッド（メンバ関数）です
	//戻り値無し、引数無し
	public void createStopWatch() {
		_stopWatch = new Stopwatch();
	}
	public void beginStopWatch() {
		// createStopWatch must run first; _stopWatch is null until then.
		_stopWatch.Start();
	}
	public void resetStopWatch() {
		_stopWatch.Reset();
	}
	public System.TimeSpan endStopWatch() {
		_stopWatch.Stop();
		return _stopWatch.Elapsed;	//経過時間を返すメソッド
	}
	public string toString(System.TimeSpan t) {
		return t.ToString();
	}
	public System.TimeSpan toTimeSpan( string str ) {
		return System.TimeSpan.Parse(str);
	}
}
