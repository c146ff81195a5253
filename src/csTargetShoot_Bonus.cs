/*
 * Shows a moving bonus target by scrolling the main texture offset on this object's first
 * material, and scores shots against it. SetTargetShootBonusRandomVisible uses mission data to
 * decide whether the target appears and which bonus mode it carries. beginTargetAndSet then picks
 * a random tile scale, speed and two endpoints, converts them to UV offsets and starts coRepeatAB,
 * which moves the offset back and forth between them. Callers then store Target3DPos (built from
 * the coroutine's lerpX/lerpY) and Goal3DPos, and getDistanceAndProcess turns their distance into
 * a hit and a score fraction. The fields hold this shared state, so beginTargetAndSet must run
 * before the other methods read TileScale, resultMax or the endpoints.
 */
using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;

public class csTargetShoot_Bonus : MonoBehaviour 
{	
	#region Fields
	Material	mt;
	Renderer	rd;
	bool		logOn			= true;
	float		minNormalX		= 0.2f;
	float		minNormalY		= 0.5f;
	float		maxNormalX		= 0.8f;
	float		maxNormalY		= 0.5f;
	/// <summary>
	/// Set to 1–2 per target; it sets the texture tiling, stretches resultMax and divides the hit
	/// radii in getDistanceAndProcess.
	/// </summary>
	float		TileScale;
	[NonSerialized]
	public Vector3 Target3DPos;
	[NonSerialized]
	public Vector3 Goal3DPos;
	[NonSerialized]
	public float additionPointNormalized;
	
	/// <summary>
	/// resultMin stays at baseOff (0.5, 0.5); resultMax is baseV * TileScale + baseOff, e.g.
	/// TileScale 1.5 gives (-4.03, -1.0), so max lies below min on both axes.
	/// </summary>
	Vector2 resultMin;
	Vector2 resultMax;

	Vector2		baseV;
	Vector2		baseOff;
	Vector2		curOff;
	Way4		dir;
	WayAB		dirAB			= new WayAB ();
	/// <summary>
	/// Fraction of one A-to-B leg added per frame; at 0.0005 a leg takes about 2000 frames, at
	/// 0.0001 about 10000.
	/// </summary>
	float		incDelt;
	Vector2		_PosA;
	Vector2		_PosB;
	float		lerpAB			= 0f;
	float		lerpX			= 0;
	float		lerpY			= 0;
	/// <summary>
	/// Kept so beginTarget can stop the previous coroutine before starting another.
	/// </summary>
	Coroutine	coAB;
	
	/// <summary>
	/// coRepeatAB checks this once per frame; false ends it on its next step.
	/// </summary>
	bool isIng			= true;
	/// <summary>
	/// Both arrays are indexed by (int)mode, so each needs an entry for every mode that can be set.
	/// </summary>
	public Texture2D[] t2xOn;
	public Texture2D[] t2xOff;
	public eBonusMode mode;
	
	public bool ISTargetShootBonusUse {
		get
		{
			return this.gameObject.activeSelf;
		}
		
	}

	#endregion

	#region MonoBehaviour Functions

	void Awake()
	{
		baseV = new Vector2 (-3.02f, -1f);
		baseOff = new Vector2 (0.5f, 0.5f);
		resultMin = new Vector2 (0f, 0f) + baseOff;
		rd = GetComponent<Renderer> ();
		mt = rd.materials [0];
	}

	void OnEnable()
	{
        // Every re-enable resets to the "off" texture of the current mode.
        mt.SetTexture("_MainTex", t2xOff[(int)mode]);
    }
	
	public void changeBonusMode(eBonusMode m)
	{
        csStatic.instance.ModeBonus = m;
        
        // none and unknown modes hide Bonus and this renderer; Ball restarts the target as x2 only
        // if one of the first three mission values is positive; Time, x2, x4 and x6 change nothing
        // here.
        switch (m) {
		case eBonusMode.none:
            csStatic.instance.Bonus.gameObject.SetActive(false);
			rd.enabled = false;
			break;

		case eBonusMode.Time:
			break;

		case eBonusMode.x2:
			break;

		case eBonusMode.x4:
			break;

		case eBonusMode.x6:
			break;

        case eBonusMode.Ball:

            csStatic s = csStatic.instance;
            if (s.mis.curMission[0] > 0 || s.mis.curMission[1] > 0 || s.mis.curMission[2] > 0)
            {
                rd.enabled = true;
                beginTargetAndSet(eBonusMode.x2);
                csStatic.instance.Bonus.gameObject.SetActive(false);
            }
            else
            {
                rd.enabled = false;
                csStatic.instance.Bonus.gameObject.SetActive(false);
            }
            break;

        default:
            csStatic.instance.Bonus.gameObject.SetActive(false);
            rd.enabled = false;
            break;
		}
	}

	public void SetTargetShootBonusRandomVisible()
	{
        if (csStatic.instance.mis.curMission == null)
        {
			this.gameObject.SetActiveSelf(false);
			return;
        }

		//十文字をいくつ出すか (x/100)
		int RandInt1 = UnityEngine.Random.Range (0, 100);

		//multiモードは十文字を出さない
		if (csStatic.instance.mis.GetCurrentMissionGameModeType () == eModeInMission.multimode) {
			if (RandInt1 >= 0) {
				this.gameObject.SetActiveSelf (false);
				return;
			}
		}
		else {
			// The target shows only when RandInt1 is below this value, e.g. 30 gives a 30% chance.
			int notShowWidgetPercentage = csStatic.instance.mis.curMission [11];

			//出すのをやめる場合
			if (notShowWidgetPercentage <= 0) {
				this.gameObject.SetActiveSelf (false);
				return;
			}

			if (RandInt1 >= notShowWidgetPercentage) {
				this.gameObject.SetActiveSelf (false);
				return;
			}
		}

		//十文字が出てくる
		this.gameObject.SetActiveSelf(true);

		//3秒アウト出るか(1/4)
		int RandInt2 = UnityEngine.Random.Range (0, 4);

		//timeATはATOutが出ないようにする
		eModeInMission modeInMission = csStatic.instance.mis.GetCurrentMissionGameModeType ();
		// RandInt2 is later cast straight to eBonusMode; in time attack a roll of 3 becomes 4.
		if (modeInMission == eModeInMission.timeattack && RandInt2 == 3) {
			RandInt2 = 4;
		}

		//アイテムが出てくるか(x/100)
		int itemShowPreferentialRatio = csStatic.instance.mis.curMission [12];
		int RandInt3 = UnityEngine.Random.Range (0, 100);

		// Same percentage rule as above: 25 means an item for rolls 0–24, and the mission's bonus
		// then overrides the random roll.
		if (itemShowPreferentialRatio > RandInt3) {
			//アイテムが出てくる
			eBonusInMission bigItem = csStatic.instance.mis.GetCurrentMissionBonusMode ();
			eBonusMode modeInGame = csStatic.instance.ConvertModeBonus2BonusInMis (bigItem);

			//タイムアタックでボールの場合は時間ボーナスにする
			if (modeInMission == eModeInMission.timeattack && modeInGame == eBonusMode.Ball) {
				modeInGame = eBonusMode.Time;
			}

			RandInt2 = (int)modeInGame;
		}

		beginTargetAndSet(((eBonusMode)RandInt2));
	}
	
	//シュートボーナス
	public void beginTargetAndSet(eBonusMode md = eBonusMode.Time)
	{
		mode	= md;
		
		setScale (UnityEngine.Random.Range (1f,2f));
				
		// Must come after setScale, since resultMax depends on TileScale.
		resultMax = baseV * TileScale + baseOff;
		curOff = resultMin;
		
		mt.SetTextureScale ("_MainTex", new Vector2(TileScale,TileScale));
        mt.SetTexture("_MainTex", t2xOff[(int)mode]);

		setSpeed (UnityEngine.Random.Range (0.0001f,0.0005f));
		
		//x,y 0 - 0.5
		//x,y 0.5 - 1
		//横などが走る		
		float bx, by, ex, ey;
				
		// A coin flip picks left-to-right or right-to-left travel; both ends keep y in 0.4–0.8.
		if (UnityEngine.Random.Range (0, 2) == 0) {
			bx = UnityEngine.Random.Range (0, 0.5f);
			by = UnityEngine.Random.Range (0.4f, 0.8f);
			ex = UnityEngine.Random.Range (0.5f, 1);
			ey = UnityEngine.Random.Range (0.4f, 0.8f);
		} else {
			bx = UnityEngine.Random.Range (0.5f, 1f);
			by = UnityEngine.Random.Range (0.4f, 0.8f);
			ex = UnityEngine.Random.Range (0, 0.5f);
			ey = UnityEngine.Random.Range (0.4f, 0.8f);
		}
		
		setRange (bx,by,ex,ey);
		
		// Needs resultMax and the normalized range from the two steps above.
		calcRangeUV ();
		
		// Each call stops any earlier coRepeatAB before starting a new one, so only one advances
		// the offset.
		beginTarget (true);		
	}
	
	public void setSpeed(float s){
		incDelt = s;
	}
	
	public void setScale(float s){
		TileScale			= s;
	}
		
	public void setRange(float beginx, float beginy, float endx, float endy)
	{
		minNormalX		= beginx;
		minNormalY		= beginy;		
		maxNormalX		= endx;
		maxNormalY		= endy;
	}
	
	public void calcRangeUV()
	{
		float bx, by, ex, ey;
		// Maps each normalized fraction onto the offset range, e.g. with TileScale 1 and
		// minNormalX 0.25, bx = Lerp(0.5, -2.52, 0.25) = -0.255.
		bx = Mathf.Lerp(resultMin.x, resultMax.x, minNormalX);
		by = Mathf.Lerp(resultMin.y, resultMax.y, minNormalY);
		ex = Mathf.Lerp(resultMin.x, resultMax.x, maxNormalX);
		ey = Mathf.Lerp(resultMin.y, resultMax.y, maxNormalY);		
		_PosA = new Vector2 ( bx, by );
		_PosB = new Vector2 ( ex, ey );		
	}
	
	//ratio
	public void setLerpPositionByNomalize(Vector2 v)
	{
		float bx, by;
		// Uses the same mapping but writes the offset directly without updating curOff or
		// lerpX/lerpY, so a running coRepeatAB overwrites it on its next frame.
		bx = Mathf.Lerp(resultMin.x, resultMax.x, v.x);
		by = Mathf.Lerp(resultMin.y, resultMax.y, v.y);
		mt.SetTextureOffset("_MainTex", new Vector2(bx, by));
	}

	public void saveTarget3dFromBallminmax(Vector3 XMinMax, Vector3 YMinMax)
	{
		// Each vector carries min in x and max in y; the target's moving fraction places it
		// between them, and z is taken from XMinMax.z.
		float x = Mathf.Lerp(XMinMax.x, XMinMax.y, lerpX);
		float y = Mathf.Lerp(YMinMax.x, YMinMax.y, lerpY);
		float z = XMinMax.z;
		
		Target3DPos = new Vector3 (x,y,z);
	}

	public void saveGoal3D(Vector3 v)
	{
		Goal3DPos = v;
	}

	public eTarget getDistanceAndProcess()
	{
		eTarget ret;
		float max;
		float min;
		float dist = Vector3.Distance(Target3DPos, Goal3DPos);
		float[] r = new float[3] {
			0.486004126f,
			0.837002397f,
			1.133002132f,
		};

		// Every band inside the outer edge yields Yellow (the bonus hit); beyond r[2]/TileScale is
		// None. Larger TileScale shrinks the bands: with TileScale 2, a hit needs dist under about
		// 0.567.
		ret = (dist < r [0] * (1/TileScale)) ? eTarget.Yellow :	// ' 10 -
			(dist < r [1] * (1/TileScale)) ? eTarget.Yellow :	// 10-30
			(dist < r [2] * (1/TileScale)) ? eTarget.Yellow :	// 30 - 50
			eTarget.None;																				// 50 -

		switch (ret) {
		case eTarget.Yellow:
            
            mt.SetTexture("_MainTex", t2xOn[(int)mode]);
            min = 0;
			max = r [Mathf.Min ((int)ret, r.Length - 1)] * (1/TileScale);
			// The bounds are reversed, so the score is 1 at distance 0 and 0 at max, e.g. max 0.5
			// and dist 0.125 give 0.75.
			additionPointNormalized = Mathf.InverseLerp (max, min, dist);
			if(Debug.isDebugBuild && logOn ) Debug.Log("Yellow, additionPoint:" + additionPointNormalized + ", min:" + min + ", dist:" + dist + ", max:" + max + ", Target3DPos:" + Target3DPos + ", Goal3DPos:" + Goal3DPos);
			break;

		case eTarget.None:
			mt.SetTexture("_MainTex", t2xOff[(int)mode]);
			additionPointNormalized = 0;
			if(Debug.isDebugBuild && logOn ) Debug.Log("None, " + "dist:" + dist);
			break;
		}
		
		return ret;
	}

	public void processGoalScore()
	{

	}
	
	#endregion
	
	#region Main Functions
	
	public void beginTarget(bool On)
	{
		// Set before the coroutine starts; passing false makes the new coroutine exit on its first
		// step.
		isIng			= On;
        if (coAB != null) StopCoroutine(coAB);
        coAB = StartCoroutine(coRepeatAB());
    }
	
	public void endTarget()
	{
		isIng	= false;
	}
	
	IEnumerator coRepeatAB()
	{
		// Only the progress resets; dirAB is kept, so a restarted target resumes the direction it
		// last had.
		lerpAB = 0;
		
		while(true)
		{
			if (!isIng)
				yield break;
			
			switch(dirAB)
			{
				case WayAB.A:
					curOff = Vector2.Lerp(_PosA, _PosB, lerpAB);
					// Stores the position as a fraction of the full offset range for
					// saveTarget3dFromBallminmax.
					lerpX = Mathf.InverseLerp(resultMin.x, resultMax.x, curOff.x);
					lerpY = Mathf.InverseLerp(resultMin.y, resultMax.y, curOff.y);
					lerpAB += incDelt;
					// Any overshoot past 1 is dropped, and the next frame starts the return leg
					// from 0.
					if (lerpAB > 1)
					{
						lerpAB = 0;
						dirAB = WayAB.B;
					}
					break;
					
				case WayAB.B:
					curOff = Vector2.Lerp(_PosB, _PosA, lerpAB );
					lerpX = Mathf.InverseLerp(resultMin.x, resultMax.x, curOff.x);
					lerpY = Mathf.InverseLerp(resultMin.y, resultMax.y, curOff.y);
					lerpAB += incDelt;
					if (lerpAB > 1)
					{
						lerpAB = 0;
						dirAB = WayAB.A;
					}
					break;
			}
			
			mt.SetTextureOffset("_MainTex", curOff);
			yield return null;
		}
	}
	
	IEnumerator coRepeatEdge()
	{		
		// The step is made 50 times larger than the AB speed for this rectangular path.
		incDelt = incDelt * 50;
		
		while(true)
		{
			// Traces the rectangle between resultMin and resultMax: E lowers x to resultMax.x, N
			// lowers y, W raises x back to resultMin.x, S raises y. Each edge clamps at its corner
			// before turning.
			switch(dir)
			{
			case Way4.E:
				curOff.x -= incDelt;
				if(curOff.x < resultMax.x)
				{
					curOff.x = resultMax.x;
					dir = Way4.N;
				}					
				break;
				
			case Way4.N:
				curOff.y -= incDelt;
				if(curOff.y < resultMax.y)
				{
					curOff.y = resultMax.y;
					dir = Way4.W;
				}
				break;
				
			case Way4.W:
				curOff.x += incDelt;
				if (curOff.x >= resultMin.x)
				{
					curOff.x = resultMin.x;
					dir = Way4.S;
				}
				break;
			case Way4.S:
				curOff.y += incDelt;
				if (curOff.y >= resultMin.y)
				{
					curOff.y = resultMin.y;
					dir = Way4.E;
				}
				break;
			}
			
			mt.SetTextureOffset("_MainTex", curOff);
			yield return null;
		}
	}
	
	#endregion
	
}
