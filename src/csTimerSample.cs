/*
 * Regenerates HP with a csTimer: Start gives it RecoveryTime as its limit and Recovery as its
 * callback, and each Update advances it, so Recovery adds RecoveryPoint once per interval.
 */
using UnityEngine;

public class csTimerSample : MonoBehaviour {
	bool OnDebug = false;

	[SerializeField]int minHP = 0;
	[SerializeField] float recoveryTime = 3.0f;
	[SerializeField] int maxHP = 15; // 最大hp
	public int HP {
		get{
			return hp;
		}
		private set{
			// Example: hp 14, MaxHP 15, RecoveryPoint 1 gives 15; the next recovery clamps 16 back
			// to 15.
			hp = Mathf.Clamp( value, MinHP, MaxHP);
		}
	}
	[SerializeField] int hp = 10;  // 現在 の hp

	[SerializeField] int recoveryPoint = 1; // 回復の量
	[SerializeField] bool enableTimer = true; //制御用

	 csTimer timer = new csTimer (); 

	public float RecoveryTime{
		get{
			return recoveryTime; 
		}
		set{
			recoveryTime = value;
		}
	}
	public int MaxHP{
		get{ 
			return maxHP;
		}
		private set {
			maxHP = value;
		}
	}
	public int MinHP{
		get{
			return minHP;
		}
		private set{
			minHP = value;
		}
	}

	public int RecoveryPoint{
		get{
			return recoveryPoint;
		}
		set{
			recoveryPoint = value;
		}
	}
	public bool EnableTimer{
		get{
			return enableTimer;
		}
		set{
			timer.IsEnable = value;
			enableTimer = value;
		}
	}

	void Recovery () {
		HP += RecoveryPoint;
	}
	// Use this for initialization
	void Start () {
		if( OnDebug ){
			
			print ( enableTimer );
		}
		// RecoveryTime is read only here, so changing it later does not change the interval.
		timer.LimitTime = RecoveryTime;
		timer.DelegateNormal = Recovery;
	}	
	
	// Update is called once per frame
	void Update () {
		if ( timer.Update () && OnDebug) {
			Debug.Log ("回復！ : " + HP);
		}
		// Inspector edits to enableTimer bypass the EnableTimer setter; this syncs them, and
		// disabling resets the timer's elapsed time to zero.
		if (EnableTimer != timer.IsEnable) {
			timer.IsEnable = EnableTimer;
			if( OnDebug ){
				
				print ("update!, " + EnableTimer +", "+ timer.IsEnable);
			}
		}

	}
}
