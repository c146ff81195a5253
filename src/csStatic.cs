/*
 * Acts as the scene-wide singleton that links cameras, targets, UI, the mission object and the
 * stadium, and turns shot and goal events into mission results. A scored goal goes through
 * SetAddGoalCompare, which raises the goal and streak counters and then ANDs each
 * mission-condition check. AddScore computes the points and writes them into mis.curMissionResult.
 * Miss results arrive through GoalDetermine.EventFinishShoot, hooked in Start and unhooked in
 * OnDestroy; they reset the streak and may move the mission to DelayFail. SetCurrentMissionSetting
 * or SetMultiMissionSetting fills mis.curMission and mis.curMissionResult, which the scoring and
 * check methods index into.
 */
using DG.Tweening;
using Common;
using NetData;
using System;
using UnityEngine;

public class csStatic : MonoBehaviour
{
    /// <summary>
    /// Cached singleton, filled in Awake through GetInstance; methods below reach the UI and
    /// mission through instance.ui and instance.mis.
    /// </summary>
    public static csStatic instance;

	[System.NonSerialized]
	public bool OnAxis = false;

	[Header("--- 대기실룸 카메라 테스트")]
	public eCam curRoomCamera = eCam.Room;

	// 카메라
	[Header("--- 카메라")]
	public GameObject _MainCam;		
	public csCameraFade _UICam;
	public Camera _UICamCamera;

	// 골대/타겟
	[Header("--- 골대 타겟")]
	public GameObject _GoalCenter;
	public GameObject _TargetCenter;
	public csTargetShoot TargetShoot;
	public csTargetShoot_Bonus TargetShootBonus;

	// 보너스 모드
	[Header("--- 보너스 모드")]
	public csTargetBonus Bonus;
	[Header("--- 보너스 모드")]
	public eBonusMode ModeBonus;

	// 기타
	[Header("--- 기타 오브젝트")]
	public ShootAI shootai;
	public csUIControl ui;
    public csMission mis;
	public csStadium stadium;
	[Header("--- 슛 모드")]
	public eMode Mode = eMode.Bonus;

	[System.NonSerialized]
	public string msgExit = "EXIT?\nAre your sure you\nwant to exit?";
	[System.NonSerialized]
	public string msgExit2 = "EXIT?\nAre your sure you\nwant to exit?";

	[System.NonSerialized]
    public bool checkMisstionFail = false;
	
	/// <summary>
	/// Best score seen so far, raised only through refreshMyScore.
	/// </summary>
	[System.NonSerialized]
	public int MyHighScore = 0;
	[System.NonSerialized]
	public int curPgIdx;
	public int maxPg = 12; // page Count

	[System.NonSerialized]
    public int curLevelIndex;
	[System.NonSerialized]
    public int shooted = 0;
	[System.NonSerialized]
    public int shootedGoal = 0;
	[System.NonSerialized]
    public int extraCount = 0;

    public static int MissionFailGoldVal;

	// 연속골 Score.
	protected int m_InARowGoalCount = 0;
	protected int m_InARowAddNSubCount = 0;

	// 만약 적 골키퍼를 사용하지 않을경우 true
	[SerializeField]
	protected bool m_ISOldGoalKepperUse = false;
	// 새적골키퍼 사스용 is
	[SerializeField]
	protected bool m_IS_NewGoalKepperUse = true;
	
	/// <summary>
	/// When true, AddShoted counts every shot. When false, only misses are counted, inside
	/// GoalEventFinishShoot.
	/// </summary>
	private bool m_ISShootingMinusCount = true;

	private float deltaTime;

	/// <summary>
	/// Upper clamp for the stored score in AddScore; it lies below int.MaxValue, so the later cast
	/// to int keeps the value.
	/// </summary>
	private static long m_MaxScoreVal = 2147473647;


	// 연속골 수에 따라 몇떄까지 가중치를 부여할지 결정한다.
	public static int ScoreMaxWeightVal = 2000 + 999 + 1000 + 1000;


	/// <summary>
	/// Returns the cached instance. When that is missing or destroyed, it searches the scene; if
	/// none is found it logs an error and returns null.
	/// </summary>
	public static csStatic GetInstance()
    {
        if (!instance)
        {
            instance = (csStatic)FindObjectOfType(typeof(csStatic));
            if (!instance)
            {
                Debug.LogError("There needs to be one active MyClass script on a GameObject in your scene.");
            }
        }

        return instance;
    }

    void Awake()
    {
        instance = GetInstance();
		Debug.Log("cs로그쪽 막아둠");
    }
	public void ChangeToCameraMain()
	{
		_MainCam.SetActive(true);
	}

	public void ChangeToCameraRoom()
	{
		_MainCam.SetActive(false);
	}

    public void OnStartShootAI()
    {
        shootai.ForceStart();
    }

    /// <summary>
    /// Returns true only for a strictly higher value, which then becomes MyHighScore; an equal or
    /// lower value leaves it unchanged and returns false.
    /// </summary>
    public bool refreshMyScore( int val )
	{
		bool result =  val > MyHighScore? true : false;
		if(result) MyHighScore = val;
		return result;
	}

	/// <summary>
	/// Clears the per-game counters and the goal streak; m_InARowAddNSubCount is cleared only by
	/// ResetInARowGoal.
	/// </summary>
	public void ResetInGame()
	{
        shooted = 0;
        extraCount = 0;
        shootedGoal = 0;
		m_InARowGoalCount = 0;
	}

	/// <summary>
	/// In multiplayer the first stadium is used. Otherwise the stage value's tens digit modulo 5
	/// picks one: stage 37 gives 3 % 5 = 3, the fourth stadium, and stage 57 gives 5 % 5 = 0, the
	/// first.
	/// </summary>
	public void selectStadium1ByRandom()
	{
		if( instance.ui._PlayingUI.GetIsMultiPlay )
		{
			Debug.Log("멀티모드일때");
			if(stadium != null)
				stadium.activeStadium1(0);
		}
		else
		{
			if (stadium != null)
				stadium.activeStadium1(instance.mis.curMission[(int)E_MissionData.Stage] / 10 % 5);
		}
	}
	/// <summary>
	/// Points are (near-area base + target score) × post-hit multiplier × bonus multiplier × kicker
	/// weight × ball MultiAddScore × 0.1, truncated and then multiplied by 10, or by 20 for a
	/// double shot.
	/// </summary>
	public void AddScore( Area p_goalpostnearAreatype, Area p_goalposthit, eTarget p_target, eTarget p_bonustarget, eBonusMode p_bonusmode)
    {
		int basescore = 10;

		int curscore = mis.GetCurrentScore();

		switch (p_goalpostnearAreatype)
		{
			case Area.Top:
				basescore = 60;
				break;
			case Area.Left:
				basescore = 30;
				break;
			case Area.Right:
				basescore = 30;
				break;
			case Area.CornerLeft:
				basescore = 90;
				break;
			case Area.CornerRight:
				basescore = 90;
				break;
			case Area.None:
			default:
				break;
		}


		int targetcore = 0;

		switch (p_target)
		{
			case eTarget.Yellow:
				targetcore = 90;
				break;
			case eTarget.Red:
				targetcore = 60;
				break;
			case eTarget.Blue:
				targetcore = 30;
				break;
			case eTarget.None:
			default:
				break;
		}

		float hitscore = 1;

		switch (p_goalposthit)
		{
			case Area.Top:
				hitscore = 2.5f;
				break;
			case Area.Left:
				hitscore = 2;
				break;
			case Area.Right:
				hitscore = 2f;
				break;
			case Area.CornerLeft:
				hitscore = 3f;
				break;
			case Area.CornerRight:
				hitscore = 3f;
				break;
			case Area.None:
			default:
				break;
		}

		float bonusscore = 1;

		// Bonus effects apply only when p_bonustarget's underlying value is 0. x2, x4 and x6
		// multiply the score; Ball adds one extra goal and Time adds 10 through
		// AddCurrentMissionEXSec without changing the multiplier; any other mode logs an error.
		if ((int)p_bonustarget == 0)
		{
			switch (p_bonusmode)
			{
				case eBonusMode.x2:
					bonusscore = 2;
					break;
				case eBonusMode.x4:
					bonusscore = 4;
					break;
				case eBonusMode.x6:
					bonusscore = 6;
					break;
				case eBonusMode.Ball:
					instance.mis.AddCurrentMissionEXGoal(1);
					break;
				case eBonusMode.Time:
					instance.mis.AddCurrentMissionEXSec(10);
					break;
				case eBonusMode.none:
				default:
					Debug.LogErrorFormat("BonusMode Hit None Type : {0}", p_bonusmode);
					break;
			}
		}

		float addweightscore = 0;


		float kickerweightscore_02 = instance.ui._PlayingUI.GetKickerWeightValue;

		BallTableData balldata = Singleton_Mono<PlayerDataManager>.GetI.GetCurrentBallTableData();

		float addmutliscore = 1;

		// Without ball table data the ball multiplier stays 1.
		if (balldata != null)
			addmutliscore = balldata.MultiAddScore;

		Debug.Log("allweightval : " + kickerweightscore_02);

		// Example: Top near area 60 + Yellow target 90 = 150, no post hit ×1, no bonus ×1, kicker
		// weight 1 and ball multiplier 1 give 150 × 0.1 = 15.
		float allweightscore = (basescore + targetcore) * hitscore * bonusscore * kickerweightscore_02;
		allweightscore = allweightscore * addmutliscore * 0.1f;
		int displayscore = 0;


		// The int cast comes before the multiplication, so the fraction is dropped first: 15.7
		// becomes 15 × 10 = 150, or 300 for a double shot.
		if (instance.ui._PlayingUI.m_IsScoreDobleShoot)
		{
			Debug.Log("더블샷일때");
			displayscore = (int)allweightscore * 10 * 2;
		}
		else
		{
			Debug.Log("더블샷 아닐때");
			displayscore = (int)allweightscore * 10;
		}
			
		// MyHighScore is compared against the sum before it is clamped below.
		refreshMyScore(curscore + displayscore );
		
		
		// The new total is clamped to m_MaxScoreVal and written to both MisScore and EndScore,
		// while only this shot's points go to the last-added score and the score tween.
		long addedscore_01 = curscore + displayscore;

		if(addedscore_01 > m_MaxScoreVal)
		{
			addedscore_01 = m_MaxScoreVal;
		}
			

		mis.curMissionResult[(int)E_MissionData.MisScore] = (int)addedscore_01;
		mis.curMissionResult[(int)E_MissionData.EndScore] = (int)addedscore_01;
		mis.SetCurrentMissionLastAddScrore(displayscore);

		ui._PlayingUI.UpdateScoreLabel();
		ui._PlayingUI.AddTweenScoreLabel( displayscore );
		ui._PlayingUI.UpdateMissionCompareUI();

		// In multiplayer missions each scoring shot also sends the score data through the
		// multiplayer manager.
		if (mis.curMission[(int)E_MissionData.MisGameType] == (int)E_MissionGameType.multi)
		{
			Debug.LogFormat("AddMulti Score Send : ");
			Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.SendScoreData();
		}
	}

	/// <summary>
	/// Streak multiplier: Pow(n, 1) is n, then clamped to the range 1 to ScoreMaxWeightVal (4999).
	/// A streak of 0 gives 1, 7 gives 7 and 6000 gives 4999. The float goes to p_outval and its
	/// truncated int is returned.
	/// </summary>
	public int GetCurrentScoreWeightVal(out float p_outval)
	{
		int weightscore = 1;

		float inarowgoalrate = 1f;

		int curinarowgoal = mis.GetCurrentInaRowCount();

		if(curinarowgoal > 0)
		{
			inarowgoalrate = Mathf.Pow(curinarowgoal, 1f);
		}

		if (inarowgoalrate < 1f)
			inarowgoalrate = 1f;

		if (ScoreMaxWeightVal < inarowgoalrate)
			inarowgoalrate = ScoreMaxWeightVal;

		p_outval = inarowgoalrate;

		weightscore = (int)inarowgoalrate;

		return weightscore;
	}

    /// <summary>
    /// Counts a shot and, in arcade missions, checks the remaining shot allowance; the
    /// remaining-count UI is refreshed whether or not the shot was counted.
    /// </summary>
    public void AddShoted()
	{
		shooted++;

		// 거리에 의해 더이상 추가 감소하지 않는 상태.
		if (m_ISShootingMinusCount)
		{
			mis.curMissionResult[(int)E_MissionData.Shooting]++;

			eModeInMission misgamemode = instance.mis.GetCurrentMissionGameModeType();

			if (misgamemode == eModeInMission.arcade)
			{
				// Arcade mode: shots allowed are the mission shot count plus extra goals earned
				// from Ball bonuses and the ball's and member's extra shots; when the shot count
				// reaches that total the mission moves to DelayFail.
				int refinedvalue = mis.curMission[(int)E_MissionData.Shoot] + mis.GetCurrentMissionEXGoal() + mis.CurrentItemEXGoalCount;

				// Example: Shoot 10 + 1 extra goal from a Ball bonus + 0 item extras = 11; once
				// GetCurrentShootCount reaches 11, nothing remains and the mission moves to
				// DelayFail.
				int curshootcnt = mis.GetCurrentShootCount();

				if((refinedvalue - curshootcnt) <= 0)
				{
					instance.mis.SetCurrentMissionType(E_MissionStateType.DelayFail);
				}
			}
		}
		ui._PlayingUI.UpdateRemineArcadeGoalCount();
    }

	public int InARowGoalCount
	{
		get
		{
			return m_InARowGoalCount;
		}
	}

	/// <summary>
	/// Maps a hit colour to a mission colour; None and any unlisted value become empty, not none.
	/// </summary>
	protected eColorInMission GetConvertTOETarget(eTarget p_colortarget)
	{

		eColorInMission convert = eColorInMission.none;
		switch (p_colortarget)
		{
			case eTarget.Yellow:
				convert = eColorInMission.yellow;
				break;
			case eTarget.Red:
				convert = eColorInMission.red;
				break;
			case eTarget.Blue:
				convert = eColorInMission.blue;
				break;
			case eTarget.None:
			default:
				convert = eColorInMission.empty;
				break;
		}

		return convert;
	}

	/// <summary>
	/// Plays a goal particle effect when the mission comparison is exact or the mission counts as
	/// cleared.
	/// </summary>
	public bool SetAddGoalCompereNotMis(bool p_comparegoalflag,  
		eTarget p_colortarget, 
		Area p_poalarea, 
		Area p_goalpostarea )
	{
		bool isclear = false;


		isclear = instance.mis.ISCompareMissionResult();

		E_ComparePointExactlyType typeresult = instance.mis.GetComparePointExactlyType();

		if( typeresult == E_ComparePointExactlyType.Exactly || isclear)
		{
			Debug.Log("승리조건");
			Singleton_Mono<EffectManager>.GetI.PlayRandomGoalParticleEffect();
		}

		bool result = true; // 이미 골이들어간건 변하지 않는다

		return result;
	}
	
	// 연속골수 확인 
	protected bool ISInaRowCompare()
	{
		bool result = true;
		// 필수조건
		if ( mis.curMission[(int)E_MissionData.Inarow] > 0)
		{
			if(m_InARowGoalCount >= mis.curMission[(int)E_MissionData.Inarow] )
			{
				mis.curMissionResult[(int)E_MissionData.Inarow] = m_InARowGoalCount;
				
				result = true;
			}
			else
			{
				result = false;
			}
		}
		else
		{
			result = true;
		}

		return result;
	}

	// 기둥 벽 슛
	protected bool ISGoalComparePostNWallSide(Area p_poalarea, Area p_goalpostarea)
	{
		// The mission's PostNWallSide entry chooses which hit area this goal must show; none and
		// unlisted values always pass.
		E_PostNWallSideType postareatype = (E_PostNWallSideType)mis.curMission[(int)E_MissionData.PostNWallSide];

		bool result = true;

		switch (postareatype)
		{
			case E_PostNWallSideType.wallSide:
				if ((p_goalpostarea != Area.Left && p_goalpostarea != Area.Right))
				{
					result = false;
				}
				break;

			case E_PostNWallSideType.wallConer:
				if ((p_goalpostarea != Area.CornerLeft && p_goalpostarea != Area.CornerRight))
				{
					result = false;
				}
				break;

			case E_PostNWallSideType.wallTop:
				if ((int)p_goalpostarea != 0)
				{
					result = false;
				}
				break;

			// 왜 골대 골! 은 체크하지 않을까?
			// 안으로 공이 들어가면 골은 리턴값으로 비교하기 때문
			case E_PostNWallSideType.goalPost:
				if (p_poalarea == Area.None)
				{
					result = false;
				}
				break;

			case E_PostNWallSideType.none:
			default:
				break;
		}

		return result;
	}

	// 색상 타겟
	public bool ISModeTargetCompare(eTarget p_colortarget)
	{
		// A mission colour with underlying value 0 accepts any target. Otherwise the hit colour
		// must equal the mission colour, or the mission colour must be none. A None hit fails once
		// a colour is required.
		eColorInMission misinmiscolor = (eColorInMission)mis.curMission[(int)E_MissionData.Color];

		Debug.Log("p_colortarget : " + p_colortarget);

		if ( ( (int)misinmiscolor != 0 ) )
		{
			switch (p_colortarget)
			{
				case eTarget.Yellow:
					if (misinmiscolor == eColorInMission.yellow || misinmiscolor == eColorInMission.none)
						return true;
					break;
				case eTarget.Red:
					if (misinmiscolor == eColorInMission.red || misinmiscolor == eColorInMission.none)
						return true;
					break;
				case eTarget.Blue:
					if (misinmiscolor == eColorInMission.blue || misinmiscolor == eColorInMission.none)
						return true;
					break;
				case eTarget.None:
					return false;
				default:
					break;
			}

			return false;
		}

		return true;
	}

	// 목표 지점에 닿았는지
	public bool ISGoalTargetPathCompare()
	{
		// With a TargetIn requirement, the goal path manager must report that every current target
		// was hit.
		if (mis.curMission[(int)E_MissionData.TargetIn] > 0 )
		{
			return Singleton_Mono<GoalPathDataManager>.GetI.ISCurrentTargetAllCollision();
		}
		return true;
	}

	// 적골키퍼 Lv비
	public bool ISGoalKepperLVCompare()
	{
		
		// Passes when the required keeper level is at most one above CurrentLastLV. A requirement
		// of 3 passes at last level 2 and fails at 1; a requirement of 0 or less always passes.
		if (mis.curMission[(int)E_MissionData.KeeperLV] > 0 )
		{
			if (mis.curMission[(int)E_MissionData.KeeperLV] <= Singleton_Mono<GoalKeeperDataManager>.GetI.CurrentGoalKeeperInGameData.CurrentLastLV + 1)
			{
				return true;
			}
			else
				return false;
		}

		return true;
	}


	// 보너스 모드 타겟
	public bool ISBonusModeTargetCompare(eTarget p_bonushit, eBonusMode p_bonusmode)
	{
		// With a bonus requirement, the shot must have hit the bonus (p_bonushit value 0) with the
		// matching mode; a requirement without a bonus hit fails.
		eBonusInMission misinmiscolor = (eBonusInMission)mis.curMission[(int)E_MissionData.Bonus];
		if ( ( (int)misinmiscolor != 0 ) )
		{
			if ((int)p_bonushit == 0 )
			{
				switch (p_bonusmode)
				{
					case eBonusMode.x2:
						if (misinmiscolor == eBonusInMission.x2)
							return true;
						break;
					case eBonusMode.x4:
						if (misinmiscolor == eBonusInMission.x4)
							return true;
						break;
					case eBonusMode.x6:
						if (misinmiscolor == eBonusInMission.x6)
							return true;
						break;
					case eBonusMode.Ball:
						if (misinmiscolor == eBonusInMission.ball)
							return true;
						break;
					case eBonusMode.Time:
						if (misinmiscolor == eBonusInMission.time)
							return true;
						break;
					case eBonusMode.none:
					default:
						break;
				}
			}
			return false;
		}
		return true;
	}


	/// <summary>
	/// Counters are raised before the checks, so ISInaRowCompare sees this goal in the streak. The
	/// checks are joined with &amp;=, which runs every one even after a failure, so ISInaRowCompare
	/// still records the streak. The Clear result rises only when all checks pass.
	/// </summary>
	public bool SetAddGoalCompare( eTarget p_colortarget, 
		eTarget p_bonustarget, 
		eBonusMode p_bonusmode,
		Area p_poalarea, 
		Area p_goalpostarea)
	{
		Debug.LogFormat("<color=#00ff00>SetAddGoalCompare </color>: {0}, {1}, {2}", p_colortarget, p_poalarea, p_goalpostarea );
		
		shootedGoal++;
		mis.CurrentMissionGoalCount++;
        
		m_InARowGoalCount++; // 다음씬에도 넘어가는 중요한 처리. shootedGoal

		m_InARowAddNSubCount++;
		// 기둥 벽 슛 체크
		bool result = ISGoalComparePostNWallSide(p_poalarea, p_goalpostarea);

		// 색비교 (플래시가 있으면 flash 조건 비교없이 넘어감)
		result &= ISModeTargetCompare(p_colortarget);

		// 보너스 색 필수 조건. 2018.01.02.
		result &= ISBonusModeTargetCompare(p_bonustarget, p_bonusmode);

		result &= ISGoalKepperLVCompare();

		result &= ISGoalTargetPathCompare();
		// 연속골 비교 추가. 2018.01.05.
		result &= ISInaRowCompare();

		if (result)
			mis.curMissionResult[(int)E_MissionData.Clear]++;

		Debug.Log("더하기 전 : " + Singleton_Mono<GoalKeeperDataManager>.GetI.GetGoalKepperEXPVal());
		// Keeper experience grows with the streak: 10 for the first goal in a row, 12 for the
		// third.
		Singleton_Mono<GoalKeeperDataManager>.GetI.AddExpVal((10 + (instance.InARowGoalCount - 1)));

		Debug.Log("연속골 가중치 : ??? 제대로 동작 하냐? : " + (10 + (instance.InARowGoalCount - 1)));

		Debug.Log("더한 후 : " + Singleton_Mono<GoalKeeperDataManager>.GetI.GetGoalKepperEXPVal());

		return result;
	}

	[ObsoleteAttribute("현재는 사용하고 있지않음 SetAddGoalCompare() 으로 사용하고있음", false)]
	public void ShotAddGoal( eTarget p_colortarget )
	{
        shootedGoal++;
		mis.CurrentMissionGoalCount++;

		eColorInMission convert = GetConvertTOETarget(p_colortarget);
		
		// 현재 타켓 컬러
        eColorInMission curmisscolor = mis.GetCurrentMissionModeTargetType();

		// 현재 타켓 컬러가 성공일떄만
		if( convert == curmisscolor || (int)curmisscolor == 0  || curmisscolor == eColorInMission.none)
			mis.curMissionResult[(int)E_MissionData.Clear]++;

		
		m_InARowGoalCount++; // 다음씬에도 넘어가는 중요한 처리. shootedGoal
        // Keeps only the highest streak reached in the Inarow result.
        if(m_InARowGoalCount > mis.curMissionResult[(int)E_MissionData.Inarow] )
            mis.curMissionResult[(int)E_MissionData.Inarow] = m_InARowGoalCount;
    }

	// 연속골 Inrow (성공 했을경우 초기화 해준다)
	public void ResetInARowGoal()
	{
		m_InARowGoalCount = 0;
		m_InARowAddNSubCount = 0;
	}

	/// <summary>
	/// None stores 0 and any unlisted value stores dungeon.
	/// </summary>
	public void AddModeColor(eTarget p_colormode)
    {
        switch (p_colormode)
        {
			case eTarget.Yellow:
                mis.curMissionResult[(int)E_MissionData.Color] = (int)eColorInMission.yellow;
				break;
			case eTarget.Red:
                mis.curMissionResult[(int)E_MissionData.Color] = (int)eColorInMission.red;
				break;
			case eTarget.Blue:
                mis.curMissionResult[(int)E_MissionData.Color] = (int)eColorInMission.blue;
				break;
			case eTarget.None:
                mis.curMissionResult[(int)E_MissionData.Color] = 0;
				break;
			default:
                mis.curMissionResult[(int)E_MissionData.Color] = (int)eColorInMission.dungeon;
				break;
        }
	}

	public void AddBonusMode(eBonusMode p_bonusmode)
	{
		// The eBonusMode value is stored as it is, without conversion to eBonusInMission.
		mis.curMissionResult[(int)E_MissionData.Bonus] = (int)p_bonusmode;
	}

	/// <summary>
	/// Converts a mission bonus requirement into the matching eBonusMode; empty, none and unlisted
	/// values give none.
	/// </summary>
	public eBonusMode ConvertModeBonus2BonusInMis(eBonusInMission p_inmis)
	{
		eBonusMode mode = eBonusMode.none;
		switch(p_inmis)
		{
			case eBonusInMission.x2:
				mode = eBonusMode.x2;
				break;
			case eBonusInMission.x4:
				mode = eBonusMode.x4;
				break;
			case eBonusInMission.x6:
				mode = eBonusMode.x6;
				break;
			case eBonusInMission.ball:
				mode = eBonusMode.Ball;
				break;
			case eBonusInMission.time:
				mode = eBonusMode.Time;
				break;
			case eBonusInMission.empty:
			case eBonusInMission.none:
			default:
				break;
		}

		return mode;
	}

	public void AddBonusTarget( eBonusMode p_bonustarget )
	{
	}


	// GoalDetermine.cs 골대 스c에서 맞은 부분을 체크하여 set 보너스골 골대 추가
	[ObsoleteAttribute("현재는 사용하고 있지않음 SetAddGoalCompare() 으로 사용하고있음", false)]
    public void AddGoalPoster( Area p_postareatype, Area p_areatype )
    {
        if( p_postareatype != Area.None ) // 골대 맞은 슛카운트
        {
            mis.curMissionResult[(int)E_MissionData.PostHit]++;
        }

        // Left and Right both count as side hits, and both corners count as corner hits; Normal
        // and None add nothing.
        switch(p_areatype)
		{
			case Area.Top:
                mis.curMissionResult[(int)E_MissionData.PostTop]++;
				break;
			case Area.Left:
				mis.curMissionResult[(int)E_MissionData.PostSide] += 1;
				break;
			case Area.Right:
                mis.curMissionResult[(int)E_MissionData.PostSide] += 1;
				break;
			case Area.Normal: // 이걸 사용하지 않음 내부로 들어올시 리턴값은 보너스 리턴
				break;
			case Area.CornerLeft:
                mis.curMissionResult[(int)E_MissionData.PostCorner] += 1;
				break;
			case Area.CornerRight:
                mis.curMissionResult[(int)E_MissionData.PostCorner] += 1;
				break;
			case Area.None:
				break;
			default:
				break;
		}
    }

	/// <summary>
	/// Runs at the end of each shot; a false p_flag is a miss. A miss resets the streak and gives
	/// the keeper 0 experience. When shots are counted here instead of in AddShoted, it also
	/// applies the remaining-shot check for arcade and no-miss missions.
	/// </summary>
	protected void GoalEventFinishShoot(bool p_flag, Area p_Area )
	{
		eModeInMission misgamemode = mis.GetCurrentMissionGameModeType();

		if (!p_flag)
		{
			// 못넣엇을 경우 연속골을 초기화 시킨다.
			instance.ResetInARowGoal();

			if (!m_ISShootingMinusCount)
			{
				mis.curMissionResult[(int)E_MissionData.Shooting]++;

				if (misgamemode == eModeInMission.arcade || misgamemode == eModeInMission.notmiss)
				{
					int curretemegoal = instance.mis.CurrentItemEXGoalCount;
					int refinedvalue = mis.curMission[(int)E_MissionData.Shoot] + mis.GetCurrentMissionEXGoal() + curretemegoal;

					int curshootcnt = mis.GetCurrentShootCount();

					if ((refinedvalue - curshootcnt) <= 0)
					{
						mis.SetCurrentMissionType(E_MissionStateType.DelayFail);
					}
				}
			}

			Singleton_Mono<GoalKeeperDataManager>.GetI.AddExpVal(0);
		}

		// In no-miss missions any miss moves the mission to DelayFail at once.
		if (misgamemode == eModeInMission.notmiss)
		{
			// 노미스 모드 처리.
			if(!p_flag)
			{
				instance.mis.SetCurrentMissionType(E_MissionStateType.DelayFail);
				return;
			}
		}

			
	}

    /// <summary>
    /// Start and OnDestroy pair the static event subscription, so a destroyed instance is removed
    /// from GoalDetermine.EventFinishShoot.
    /// </summary>
    protected void Start()
    {
        GoalDetermine.EventFinishShoot += GoalEventFinishShoot;
    }

    void OnDestroy()
    {
        GoalDetermine.EventFinishShoot -= GoalEventFinishShoot;
    }

    // 맵 인덱스에 따른 스테이터스 얻기(new, exclamation, play)
    public eLv1Stat GetMapIndexMissionStat(int p_mapindex)
    {
        eLv1Stat state = eLv1Stat.None;
        state = ScrollPagePanelUI_Com.GetMapIndexStat(p_mapindex);
        return state;
    }


    // 맵 인덱스에 따른 미션 셋팅 2016.07.20.
    public void SetCurrentMissionSetting( int p_stageindex )
    {
		Debug.Log("p_stageindex : " + p_stageindex);
		Debug.Log("mis.misTable.NumRows() : " + mis.misTable.NumRows());

		// An index at or beyond the mission table's row count is ignored, which leaves the
		// previous mission and curLevelIndex in place.
		if (p_stageindex >= mis.misTable.NumRows() )
			return;

		// 현재 스테이지 인덱스
		curLevelIndex = p_stageindex;

		// 현재 언어 셋팅
		mis.curLang = mis.getMissLang(curLevelIndex);

		mis.curTargetScale = mis.getMissTargetScale(curLevelIndex);

		mis.curBallPosition = mis.getMissBallPosition(curLevelIndex);

		// curMission is loaded before curMissionResult is initialised for the same level; after
		// that the state becomes Playing and the last added score is cleared.
		mis.curMission = mis.getMission1( curLevelIndex, ref mis.CurrentMissionPay, ref mis.CurrentMissionSkillPay );

		mis.curMissionResult = mis.initMission1Result(curLevelIndex);

		mis.SetCurrentMissionType(E_MissionStateType.Playing);

		mis.SetCurrentMissionLastAddScrore(0);

        // Any integer modulo 1 is 0, so a full garbage collection runs on every mission setup.
        if (p_stageindex % 1 == 0 )
        {
            System.GC.Collect();
            Debug.Log("GC.Collect");
        }

		// 인게임 카운팅
		Debug.Log("애드인게임카운트");
		instance.mis.AddInGameCount();

		// The chosen stage index is stored in player data and saved right away.
		Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.SetSelectLastStageIndex(curLevelIndex);
		Singleton_Mono<PlayerDataManager>.GetI.SavePlayerExtendData(true);
		Singleton_Mono<PlayerDataManager>.GetI.UpdateLastStageADVLowCount();	// 스테이지선택에서 마지막 스테이지에 ADV발생 임시저장
	}


	// 멀티 미션 셋팅
	public void SetMultiMissionSetting()
	{
		// Builds the multiplayer mission from fixed arguments, switches target shooting to mission
		// mode and resets the goal target path.
		mis.curMission = mis.GetMultiMission( 30 );

		mis.curMissionResult = mis.initMission1Result( -1 );

		mis.SetCurrentMissionType(E_MissionStateType.Playing);

		mis.SetCurrentMissionLastAddScrore(0);

		instance.TargetShoot.changeMode(eMode.Mission);

		Singleton_Mono<GoalPathDataManager>.GetI.SetUseGoalTargetPath(0,0);
	}

	public void SetRandomWallVisible()
	{
		// Range(0, 100) returns 0 to 99, so a threshold of r gives an r percent chance of a wall.
		int randomval = UnityEngine.Random.Range(0, 100);
        
		if(instance.mis.curMission == null)
		{
			Wall.share.IsWall = false;
			return;
		}


		// Multiplayer games show the wall for rolls below 10, a 10% chance, whatever the mission's
		// WallRate is.
		if ( instance.mis.GetCurrentMissionGameModeType()
			== eModeInMission.multimode  )
		{
			if (randomval < 10)
			{
				Wall.share.IsWall = true;
			}
			else
				Wall.share.IsWall = false;

			return;
		}

		// Otherwise WallRate is the percentage: 30 shows the wall for rolls 0 to 29, 0 or less
		// never shows it, and 100 or more always does.
		int missionrate = instance.mis.curMission[(int)E_MissionData.WallRate];

		if(missionrate <= 0)
		{
			Wall.share.IsWall = false;
			return;
		}

		if(randomval < missionrate)
		{
			Wall.share.IsWall = true;
		}
		else
			Wall.share.IsWall = false;
	} 


	/// <summary>
	/// These three methods pass the wall players' cloth, skin and shoe textures to the shared Wall
	/// instance.
	/// </summary>
	public void setTextureWallPlayer_Cloth(Texture tex)
	{
		Wall.share.SetTextureCloth(tex);
	}
	public void setTextureWallPlayer_Skin(Texture tex)
	{
		Wall.share.SetTextureSkin(tex);
	}
	public void setTextureWallPlayer_Shoes(Texture tex)
	{
		Wall.share.SetTextureShoes(tex);
	}

	public void setTexturePlayer_Cloth(Texture tex)
	{

	} 
	public void setTexturePlayer_Skin(Texture tex)
	{

	}
	public void setTexturePlayer_Shoes(Texture tex)
	{
		
	}

	public void setTextureBall(Texture[] texArray)
	{

	}
	public void setTextureGoalKeeper(Texture tex)
	{
		// The goalkeeper texture goes to the shared goalkeeper component's material.
		GoalKepperGenelicAI_Com.share.SetChangeMaterial(tex);
	}



	/// <summary>
	/// These properties let other components read and change the inspector-set goalkeeper flags at
	/// runtime.
	/// </summary>
	public bool ISOldGoalKepperUse
	{
		get { return m_ISOldGoalKepperUse; }
		set { m_ISOldGoalKepperUse = value; }
	}
	public bool IS_NewGoalKepperUse
	{
		get { return m_IS_NewGoalKepperUse; }
		set { m_IS_NewGoalKepperUse = value; }
	}
}
