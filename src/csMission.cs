/*
 * Loads the mission CSV table once and turns a chosen row into the fixed-layout arrays the game
 * reads. These are an int array of 34 mission settings, a 14-entry language array, and
 * target-scale and ball-position ranges. GetMultiMission fills the same int array with fixed
 * defaults for level -1, and initMission1Result zeroes the result array and the per-play counters
 * before a run. The GetCurrent and GetCompare methods then read curMission and curMissionResult to
 * report mode, progress, clear state and stars. Each getter here returns one shared array field,
 * so every call overwrites what an earlier caller was handed.
 */
using UnityEngine;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;
using System;

public class csMission : MonoBehaviour {
	public const int ShootDefaultCount = 10;
	public const int ShootDefaultSec = 30;

    [Header("--- 테이블")]
    public TextAsset csvBall;
    public TextAsset csvMission;

    [System.NonSerialized]
    [Header("[데이터 확인용]")]
    public int[] curMission;
    public string[] curLang;
    public float[] curTargetScale;
    public float[] curBallPosition;
    public int[] curMissionResult;

    //미션보상
    public int CurrentMissionPay;
    public int CurrentMissionSkillPay;

    /// <summary>
    /// Buffers handed out by reference: getMission1 and GetMultiMission both return
    /// m_MissionCloneData, so an array a caller kept changes on the next call. The size of 34
    /// bounds every mission index used below.
    /// </summary>
    protected int[] m_MissionCloneData = new int[34];
	protected string[] m_MissionLang = new string[14];
    protected float[] m_MissionTargetScale = new float[2];
    protected float[] m_MissionBallPosition = new float[4];
	protected int[] m_MissionResultCloneData = new int[34];
	/// <summary>
	/// Stays Max until SetCurrentMissionType is called.
	/// </summary>
	protected E_MissionStateType m_MissionStateType = E_MissionStateType.Max;
	protected float m_MissionResultGoldDivVal = 0.6f;

    [Header("[추가확인용]")]
    [SerializeField]
    protected int m_CurrentMissionExGoalCount;
    [SerializeField]
    protected int m_CurrentMissionEXTimeSec;

    [Header("[아이템 추가확인용]")]
    [SerializeField]
    protected int m_CurrentItemEXGoalCount;
    [SerializeField]
    protected int m_CurrentItemEXTimeSec;

    /// <summary>
    /// Zeroed by initMission1Result, and also writable from outside through
    /// CurrentMissionGoalCount.
    /// </summary>
    protected int m_CurrentMissionGoalCount;
	public int CurrentItemEXGoalCount
	{
		get{return m_CurrentItemEXGoalCount;}
	}
	public int CurrentItemEXTimeSec
	{
		get{return m_CurrentItemEXTimeSec;}
	}
	public int CurrentMissionGoalCount
	{
		get{ return m_CurrentMissionGoalCount;}
		set{ m_CurrentMissionGoalCount = value;}
	}

	[HideInInspector]
	public MissionTable misTable;

    // 미션 점수 계산을 위한 리스트 - 미션테이블 로드시 생성 
    [HideInInspector]
    private List<int> MissionScores;

	public int WallCount;
	bool m_ISContinuePanel = true;

    /// <summary>
    /// Guard that lets InitMisstableDataLoad build MissionScores and the table only once, even if
    /// another script calls it before Awake.
    /// </summary>
    bool m_InitMissionDataLoad = false;//미션 원본데이터 로드 여부

	protected int m_CurrentMissionLastAddScore; //마지넥점수 저장
	bool logOn = true;

	void Awake()
	{
		// Loading in Awake makes the table ready before other scripts' Start methods run; the load
		// guard makes any later call a no-op.
		InitMisstableDataLoad();
	}


	/// <summary>
	/// 미션 테이블 최초 로드
	/// </summary>
	public void InitMisstableDataLoad()
	{
		if (m_InitMissionDataLoad == true)
			return;

		// Twelve zero slots, grouped by the comments into three blocks of four.
		MissionScores = new List<int>() { 
            0,0,0,0, //내부점수 1~4강
            0,0,0,0, //내부점수 5~8강
            0,0,0,0, //내부점수 일반미션 
        };
		
		misTable = new MissionTable();
        misTable.LoadNPersistentDataCSV(csvMission, true);

		m_InitMissionDataLoad = true;
	}


	/// <summary>
	/// 미션 페이 보상 수급 테이블 가용
	/// </summary>
	public string GetStagePay(int LevelID)
	{
		// IDs at or past the row count return "0" without a lookup, so with 120 rows LevelID 120
		// gives "0". The count comes from the table on csStatic.instance.mis. Negative IDs pass
		// this check and go on to Find_ID.
		if (LevelID >= csStatic.instance.mis.misTable.NumRows())
			return "0";
		else
		{
			MissionTable.Row misRow = misTable.Find_ID(LevelID.ToString());

			return misRow.StagePay;
		}
	}

	/// <summary>
	/// 멀티의 디폴트 값을 리턴하는 함수-2014.12.15
	/// p_timesec는 멀티의 타임어택 시간
	/// </summary>
	public int[] GetMultiMission(int p_timesec)
	{
		// Index 0 gets -1, the level ID that getMissBallPosition and initMission1Result treat as
		// multiplayer. Index 14 carries p_timesec, which GetCurrentMissionTimeAttackVal later
		// reads back from curMission. Slots 1 and 18 to 21 are not written here and keep whatever
		// an earlier getMission1 call left in them.
		m_MissionCloneData [0] = -1;
		m_MissionCloneData [2] = (int)eModeInMission.multimode;
		m_MissionCloneData [3] = (int)eColorInMission.none;
		m_MissionCloneData [4] = ShootDefaultSec;
		m_MissionCloneData [5] = ShootDefaultCount;
		m_MissionCloneData [10] = (int)eBonusInMission.none;
		m_MissionCloneData [11] = 0;
		m_MissionCloneData [12] = 0;
		m_MissionCloneData [6] = 0;
		m_MissionCloneData [7] = 0;
        m_MissionCloneData[8] = ShootDefaultCount;
        m_MissionCloneData[9] = ShootDefaultCount;
		m_MissionCloneData [13] = 0;
		m_MissionCloneData [14] = p_timesec;
		m_MissionCloneData [15] = 0;
		m_MissionCloneData [16] = 0;
		m_MissionCloneData [22] = 0;
		m_MissionCloneData [23] = 0;
		m_MissionCloneData [24] = 0;
		m_MissionCloneData [25] = 999999999;
		m_MissionCloneData [26] = 0;
		m_MissionCloneData [27] = 999;
		m_MissionCloneData [28] = 25;
		m_MissionCloneData [29] = ShootDefaultCount;
		m_MissionCloneData [30] = 4;
		m_MissionCloneData [31] = 1;
		m_MissionCloneData [32] = 1;
		m_MissionCloneData [17] = 4;
        m_MissionCloneData[33] = 100;

		// Same fixed target scale and ball bounds that the -1 branch of initMission1Result writes;
		// getMissBallPosition uses the same ball bounds for -1.
		m_MissionTargetScale [0] = 0.5f;
		m_MissionTargetScale [1] = 1.5f;
		
        m_MissionBallPosition[0] = -15f;
        m_MissionBallPosition[1] = 15f;
        m_MissionBallPosition[2] = 18f;
        m_MissionBallPosition[3] = 25f;

		m_MissionLang[0] = "NoneData";
		m_MissionLang[1] = "NoneData";
		m_MissionLang[2] = "NoneData";
		m_MissionLang[3] = "NoneData";
		m_MissionLang[4] = "NoneData";
		m_MissionLang[5] = "NoneData";
		m_MissionLang[6] = "NoneData";
		m_MissionLang[7] = "NoneData";
		m_MissionLang[8] = "NoneData";
		m_MissionLang[9] = "NoneData";
		m_MissionLang[10] = "NoneData";
		m_MissionLang[11] = "NoneData";
		m_MissionLang[12] = "NoneData";
		m_MissionLang[13] = "NoneData";
		
		WallCount = 4;

		return m_MissionCloneData;
	}

    /// <summary>
    /// 타겟 스케일 조절값을 리턴하는 함수
    /// </summary>
    public float[] getMissTargetScale(int LevelID)
    {
        // The table stores both values as text. float.Parse uses the current culture and throws
        // FormatException on a cell that is not a number.
        MissionTable.Row misRow = misTable.Find_ID(LevelID.ToString());

        m_MissionTargetScale[0] = float.Parse(misRow.TargetMinScale);
        m_MissionTargetScale[1] = float.Parse(misRow.TargetMaxScale);

        return m_MissionTargetScale;
    }

    /// <summary>
    /// 공 포지션 조절값을 리턴하는 함수
    /// </summary>
    public float[] getMissBallPosition(int LevelID)
    {
        // The row lookup runs before the -1 check, but the multiplayer branch does not read the
        // row.
        MissionTable.Row misRow = misTable.Find_ID(LevelID.ToString());

        if (LevelID == -1)
        {
            // 멀티
            m_MissionBallPosition[0] = -15f;
            m_MissionBallPosition[1] = 15f;
            m_MissionBallPosition[2] = 18f;
            m_MissionBallPosition[3] = 25f;
        }
        else
        {
            // 나머지
            m_MissionBallPosition[0] = float.Parse(misRow.BallMinX);
            m_MissionBallPosition[1] = float.Parse(misRow.BallMaxX);
            m_MissionBallPosition[2] = float.Parse(misRow.BallMinZ);
            m_MissionBallPosition[3] = float.Parse(misRow.BallMaxZ);
        }


        return m_MissionBallPosition;
    }

	/// <summary>
	/// 해당 미션의 lang을 리턴하는 함수	
	/// </summary>
	public string[] getMissLang(int LevelID)
	{
		// Fills the 14 slots in the fixed order of the row's Languge_ fields, Languge_Ko at 0
		// through Languge_Indonesia at 13. Readers must index by that order.
		MissionTable.Row misRow = misTable.Find_ID(LevelID.ToString());

		m_MissionLang[0] = misRow.Languge_Ko;
		m_MissionLang[1] = misRow.Languge_En;
		m_MissionLang[2] = misRow.Languge_Ja;
		m_MissionLang[3] = misRow.Languge_Ch;
		m_MissionLang[4] = misRow.Languge_Ch_Chs;
		m_MissionLang[5] = misRow.Languge_Fr;
		m_MissionLang[6] = misRow.Languge_Ge;
		m_MissionLang[7] = misRow.Languge_Ru;
		m_MissionLang[8] = misRow.Languge_Th;
		m_MissionLang[9] = misRow.Languge_vi;
		m_MissionLang[10] = misRow.Languge_Ital;
		m_MissionLang[11] = misRow.Languge_Por;
		m_MissionLang[12] = misRow.Languge_Spain;
		m_MissionLang[13] = misRow.Languge_Indonesia;

		return m_MissionLang;
	}

	/// <summary>
	/// Copies one table row into m_MissionCloneData by mission enum index and returns stage and
	/// skill pay through the ref parameters. It then applies side effects: it updates WallCount,
	/// passes the target path count and mode to GoalPathDataManager, and turns on the
	/// new-goalkeeper flag. Enum.Parse throws ArgumentException for a name not in the enum, and
	/// int.Parse throws FormatException on a non-numeric cell, so one bad cell ends the call with
	/// the buffer partly overwritten.
	/// </summary>
	public int[] getMission1(int LevelID, ref int p_stagePay, ref int p_SkillPay)
	{
		MissionTable.Row misRow = misTable.Find_ID(LevelID.ToString());

		m_MissionCloneData[(int)mission.ID] = int.Parse(misRow.ID);
		m_MissionCloneData[(int)mission.Icn_Num] = int.Parse(misRow.ModeIcnNum);
		
		eModeInMission modegame = (eModeInMission)System.Enum.Parse(typeof(eModeInMission), misRow.ModeGame);
		m_MissionCloneData[(int)mission.mode_game] = (int)modegame;
		
		eColorInMission modetarget = (eColorInMission)System.Enum.Parse(typeof(eColorInMission), misRow.ModeTarget);
		m_MissionCloneData[(int)mission.mode_target] = (int)modetarget;
		m_MissionCloneData[(int)mission.mode_target_persent] = int.Parse(misRow.ModeTargetPersent);
		m_MissionCloneData[(int)mission.mode_target_speed] = int.Parse(misRow.ModeTargetSpeed);
		m_MissionCloneData[(int)mission.mode_target_minx] = int.Parse(misRow.ModeTargetMinX);
		m_MissionCloneData[(int)mission.mode_target_miny] = int.Parse(misRow.ModeTargetMinY);
		m_MissionCloneData[(int)mission.mode_target_maxx] = int.Parse(misRow.ModeTargetMaxX);
		m_MissionCloneData[(int)mission.mode_target_maxy] = int.Parse(misRow.ModeTargetMaxY);
		
		eBonusInMission bonus = (eBonusInMission)System.Enum.Parse(typeof(eBonusInMission), misRow.ModeBonus);
		m_MissionCloneData[(int)mission.misision_bonus] = (int)bonus;
		m_MissionCloneData[(int)mission.misision_bonus_persent] = int.Parse(misRow.ModeBonusPersent);
		m_MissionCloneData[(int)mission.misision_bonus_visiblepersent] = int.Parse(misRow.ModeBonusVisiblePersent);
		
		m_MissionCloneData[(int)mission.shoot_count] = int.Parse(misRow.ShootCount);
        m_MissionCloneData[(int)mission.time_attack] = int.Parse(misRow.TimeAttack);
		m_MissionCloneData[(int)mission.goaltargetpathCount] = int.Parse(misRow.GoalTargetPathCount);
		m_MissionCloneData[(int)mission.goaltargetpath_modenum] = int.Parse(misRow.GoalTargetPathModeNum);
		
		m_MissionCloneData[(int)mission.goalkeeper_lv] = int.Parse(misRow.GoalKeeper);
        m_MissionCloneData[(int)mission.in_a_row] = int.Parse(misRow.InARow);
        m_MissionCloneData[(int)mission.goal_count] = int.Parse(misRow.GoalCount);
        m_MissionCloneData[(int)mission.score] = int.Parse(misRow.Score);
        m_MissionCloneData[(int)mission.pointexactly] = int.Parse(misRow.PointExactly);
		
		m_MissionCloneData[(int)mission.mp] = int.Parse(misRow.MP);
		m_MissionCloneData[(int)mission.xp] = int.Parse(misRow.XP);
		
		m_MissionCloneData[(int)mission.wallpersent] = int.Parse(misRow.WallPersent);
		m_MissionCloneData[(int)mission.wallcount] = int.Parse(misRow.WallCount);
		// Copied into the public WallCount field so readers need not index the array.
		WallCount = m_MissionCloneData [(int)mission.wallcount];
		m_MissionCloneData[(int)mission.GoalKeeperVisible] = int.Parse(misRow.GoalKeeperVisible);
		m_MissionCloneData[(int)mission.wallrandomwidth] = int.Parse(misRow.WallRandomWidth);
		
		E_PostNWallSideType postNwall = (E_PostNWallSideType) System.Enum.Parse(typeof(E_PostNWallSideType), misRow.PostNWallSide);
		m_MissionCloneData[(int)mission.PostNWallSide] = (int)postNwall;

		m_MissionCloneData[(int)mission.SolnotorShootPay] = int.Parse(misRow.SolnotorShootPay);
		// Pay values leave only through the ref parameters; CurrentMissionPay and
		// CurrentMissionSkillPay are not touched here.
		p_stagePay = int.Parse(misRow.StagePay);
		p_SkillPay = int.Parse(misRow.SkillPay);
        CheckMissionTableData(ref m_MissionCloneData, misRow);

        // Runs after the array is filled, so it receives the path values just parsed from this
        // row.
        Singleton_Mono<GoalPathDataManager>.GetI.SetUseGoalTargetPath(m_MissionCloneData[(int)mission.goaltargetpathCount], m_MissionCloneData[(int)mission.goaltargetpath_modenum]);
        
        //미션 적용중에는 신규 골키퍼 사용
        csStatic.instance.IS_NewGoalKepperUse = true;

        return m_MissionCloneData;
    }

    /// <summary>
    /// 미션 테이블 데이터를 핸들링 함수   
    /// </summary>
    public static void CheckMissionTableData(ref int[] p_missiondata,MissionTable.Row p_tabledata)
    {

    }

    /// <summary>
    /// Mission 진입후 초기화
    /// </summary>
    /// <param name="LevelID"></param>
    /// <returns></returns>
    public int[] initMission1Result(int LevelID)
	{
		// Slot 0 records the level ID, and the listed result slots and every per-play counter are
		// zeroed. Slots that are not listed, such as 4 to 9 and 11, keep their previous values
		// unless LevelID is -1.
		m_MissionResultCloneData[0] = LevelID;
		m_MissionResultCloneData[1] = 0;
		m_MissionResultCloneData[2] = 0;
		m_MissionResultCloneData[3] = 0;
		m_MissionResultCloneData[10] = 0;
		m_MissionResultCloneData[14] = 0;
		m_MissionResultCloneData[19] = 0;
		m_MissionResultCloneData[20] = 0;
		m_MissionResultCloneData[21] = 0;
		m_MissionResultCloneData[13] = 0;
		
		m_MissionResultCloneData[22] = 0;
		m_MissionResultCloneData[23] = 0;
		m_MissionResultCloneData[24] = 0;
		m_MissionResultCloneData[25] = 0;
		m_MissionResultCloneData[26] = 0;
		m_MissionResultCloneData[27] = 0;
		m_MissionResultCloneData[28] = 0;

		m_CurrentMissionExGoalCount = 0;
		m_CurrentMissionEXTimeSec = 0;
		m_CurrentMissionGoalCount = 0;
		m_CurrentItemEXGoalCount = 0;
		m_CurrentItemEXTimeSec = 0;

		// Extra-time state is reset per run, so SetExtraUse counts continues only within the
		// current mission.
		m_ISExtraVal = false;
		m_ISContinuePanel = true;
		m_MissionContinueCount = 0;
		
		// For level -1 the multiplayer defaults are written. Result slot 2 is zeroed above and set
		// to 5 here, so 5 is what remains. This branch also sets m_MissionCloneData[29], the
		// target scale and the ball bounds to the values GetMultiMission uses.
		if (LevelID == -1)
		{
            Debug.Log("멀티 탄다.");
			m_MissionResultCloneData [11] = 0;
            // 멀티 설정값 
			m_MissionResultCloneData [4] = ShootDefaultSec;
			m_MissionResultCloneData [5] = 5;
			m_MissionResultCloneData [6] = 0;
			m_MissionResultCloneData [7] = 0;
			m_MissionResultCloneData [8] = ShootDefaultCount;
			m_MissionResultCloneData [9] = ShootDefaultCount;
			m_MissionCloneData [29] = ShootDefaultCount;
			m_MissionResultCloneData [2] = 5;
			m_MissionResultCloneData [30] = 4;
			m_MissionResultCloneData [31] = 1;
			WallCount = 4;

			m_MissionTargetScale [0] = 0.5f;
			m_MissionTargetScale [1] = 1.5f;
			
            m_MissionBallPosition[0] = -15f;
            m_MissionBallPosition[1] = 15f;
            m_MissionBallPosition[2] = 18f;
            m_MissionBallPosition[3] = 25f;
		}
		
		return m_MissionResultCloneData;
	}

    /// <summary>
    /// 미션 EX 골 증가시 레코드 용도.
    /// </summary>
    public void AddCurrentMissionEXGoal(int p_goalcount)
	{
		// Adds up across calls; only initMission1Result resets it.
		m_CurrentMissionExGoalCount += p_goalcount;
	}
	public int GetCurrentMissionEXGoal()
	{
		return m_CurrentMissionExGoalCount;
	}

    /// <summary>
    /// 미션 EX 시간 증가시 레코드 용도.
    /// </summary>
    public void AddCurrentMissionEXSec(int p_addsec)
	{
		// Adds up across calls; only initMission1Result resets it.
		m_CurrentMissionEXTimeSec += p_addsec;
	}

	public int GetCurrentMissionEXSec()
	{
		return m_CurrentMissionEXTimeSec;
	}

	/// <summary>
	/// 아이템 EX 골과 시간을 계산하여 넣어주는 함수.
	/// </summary>
	public void SetItemEXAddGoalNSec()
	{
		// Sums the extra shots and seconds from the current ball and member data and skips zero or
		// negative values. For example, ball AddShootCount 2 and member AddShootCount -1 give 2.
		// Both totals restart from zero on each call, so calling twice does not double them.
		BallTableData balldata = Singleton_Mono<PlayerDataManager>.GetI.GetCurrentBallTableData();
		MemberTableData memberdata = Singleton_Mono<PlayerDataManager>.GetI.GetCurrentMemberTableData();

		m_CurrentItemEXGoalCount = 0;
		if(balldata.AddShootCount > 0){
			m_CurrentItemEXGoalCount += balldata.AddShootCount;
		}
		if(memberdata.AddShootCount > 0){
			m_CurrentItemEXGoalCount += memberdata.AddShootCount;
		}
		
		m_CurrentItemEXTimeSec = 0;
		if(balldata.AddTimeSec > 0){
			m_CurrentItemEXTimeSec += balldata.AddTimeSec;
		}
		if(memberdata.AddTimeSec > 0){
			m_CurrentItemEXTimeSec += memberdata.AddTimeSec;
		}
	}

    /// <summary>
    /// 게임 모드 타입 리턴.
    /// </summary>
    public eModeInMission GetCurrentMissionGameModeType()
    {
        // These getters index curMission and curMissionResult directly by position.
        return (eModeInMission)curMission[2];
    }

    /// <summary>
    /// 타겟 타입 리턴.
    /// </summary>
    public eColorInMission GetCurrentMissionModeTargetType()
    {
        return (eColorInMission)curMission[3];
    }

    /// <summary>
    /// 타임어택 값 리턴.
    /// </summary>
    public int GetCurrentMissionTimeAttackVal()
    {
        return curMission[14];
    }

    /// <summary>
    /// 보너스 모드 타입 리턴.
    /// </summary>
    public eBonusInMission GetCurrentMissionBonusMode()
    {
        return (eBonusInMission)curMission[10];
    }

    /// <summary>
    /// 점수 정보값 리턴.
    /// </summary>
    public int GetCurrentScore()
    {
        return curMissionResult[25];
    }

    /// <summary>
    /// 골 카운트 리턴.
    /// </summary>
    public int GetCurrentGoalCount()
    {
        return curMissionResult[24];
    }


    /// <summary>
    /// 슛카운트 리턴.
    /// </summary>
    public int GetCurrentShootCount()
    {
        return curMissionResult[13];
    }

    /// <summary>
    /// 현재 인스턴스의 골 카운트 리턴.
    /// </summary>
    public int GetCurrentInstanceGoalCount()
    {
        // Reads the live counters on csStatic.instance rather than the result array.
        return csStatic.instance.shootedGoal;
    }

    /// <summary>
    /// 현재 인스턴스의 슛카운트 리턴.
    /// </summary>
    public int GetCurrentInstanceShootCount()
    {
        return csStatic.instance.shooted;
    }

    /// <summary>
    /// 콤보 리턴.
    /// </summary>
    public int GetCurrentMaxComboCount()
    {
        return curMissionResult[23];
    }

    /// <summary>
    /// 연속골 리턴.
    /// </summary>
    public int GetCurrentInaRowCount()
    {
        return csStatic.instance.InARowGoalCount;
    }
    
    /// <summary>
    /// 미션의 스타 카운트 리턴.
    /// </summary>
    public int GetCurrentMissionStarCount()
    {
        //2015.06.09
        //미션에는 세가지 모드가있다.
        //1. 골카운트 미션
        //2. 슛카운트 미션
        //3. 타임어택 미션
        //4. 점수 미션
        //각 미션당 스타는 세개가떠아하며 을 기반으로 한다.

		int missionGoalCount = csStatic.instance.mis.curMission[(int)mission.goal_count];
		// Every input comes from csStatic.instance.mis rather than this object, so the stars
		// reflect the singleton's current mission.
		int curGoalCount = csStatic.instance.mis.curMissionResult[24];
		int missionShootCount = csStatic.instance.mis.curMission[(int)mission.shoot_count];
		int missionTimeAttack = csStatic.instance.mis.curMission[(int)mission.time_attack];
		int curTimeAttack = csStatic.instance.mis.curMissionResult[14];
		int customScore = csStatic.instance.mis.curMission[(int)mission.score];
        int curScore = csStatic.instance.mis.GetCurrentScore();
        float scoreVal = 0.0f;
        
		// Only the first matching branch scores: notmiss, then a goal target, then a time limit,
		// then a score target. With none set, scoreVal stays 0 and the result is 1 star. Goal
		// example: a target of 10 goals with 10 scored, and 15 shots allowed with 12 used, gives
		// 81 + 3*10 = 111, which is 3 stars. Five goals with all 15 shots used gives 40.5, which
		// is 1 star.
		eModeInMission curNmode = (eModeInMission)csStatic.instance.mis.curMission[(int)(mission.mode_game)];
        // notmiss compares live goals to the goal target on a 0 to 100 scale, with no bonus. The
        // time-attack branch adds 5 per second: a limit of 60 with 30 recorded gives 40.5 + 150 =
        // 190.5, which is 3 stars.
        if(curNmode == eModeInMission.notmiss)
        {
            //notmiss는 슛카운트 기준 (골 카운트정보를 슛카운트로 바꾼것이임)
            scoreVal = ((float)(csStatic.instance.shootedGoal) / (float)missionGoalCount) * 100;
        }
        else if (missionGoalCount > 0)
		{
			//골 미션의 경우
			scoreVal = ((float)(curGoalCount) / (float)missionGoalCount) * (81f) + (missionShootCount - csStatic.instance.shooted) * 10;
		}
		else if (missionTimeAttack > 0)
		{
			//타임어택모드의 경우
			scoreVal = ((float)(curTimeAttack) / (float)missionTimeAttack) * 81f + (missionTimeAttack - curTimeAttack) * 5;
		}
		else if (customScore > 0)
		{
            // Works like the goal branch. A target of 1000 with a score of 700, and 15 shots
            // allowed with 13 used, gives 56.7 + 20 = 76.7, which is 2 stars.
            scoreVal = ((float)(curScore) / (float)customScore) * 81f + (missionShootCount - csStatic.instance.shooted) * 10;
        }

        // 100 or more gives 3 stars and 50 up to 100 gives 2. Anything lower gives 1, including
        // negatives when more shots were used than allowed, so 0 stars is never returned.
        if (scoreVal >= 100)
        {
            return 3;
        }
        else if (scoreVal >= 50 )
        {
            return 2;
        }
        return 1;
    }

    /// <summary>
    /// 현재 목표값을 충족했느냐.
    /// </summary>
    public bool GetCompareGoalCount()
    {
        //골카운트 미션
        bool isComplate = false;
        // A target of 0 or less counts as not met here, while GetCompareMissionVal counts it as
        // met.
        if (curMission[24] > 0 &&
            curMission[24] <= curMissionResult[24]
            )
        {
            return true;
        }
        return isComplate;
    }

    /// <summary>
    /// 현재 목표값을 충족했느냐.
    /// </summary>
    public bool GetCompareScore()
    {
        bool isComplate = false;
        if (curMission[25] > 0 &&
            curMission[25] <= curMissionResult[25]
            )
        {
            return true;
        }
        return isComplate;
    }

    /// <summary>
    /// 월사이드 값 받아오기.
    /// </summary>
    public bool GetCompareWallSide()
    {
        //월사이드
        bool isComplate = false;
        if (curMission[19] > 0 &&
            curMission[19] <= curMissionResult[19]
            )
        {
            return true;
        }
        return isComplate;
    }

    /// <summary>
    ///  미션 결과의 해당 비교.
    /// </summary>
    public bool GetCompareMissionVal(eMisCSV p_missiontype)
    {
        // A target of 0 or below means no requirement and passes; otherwise the result must reach
        // the target. With a target of 5, a result of 5 or 6 passes and 4 fails. The enum value
        // serves as the index into both arrays.
        if(curMission[(int)p_missiontype] > 0)
        {
            if(curMission[(int)p_missiontype] <= curMissionResult[(int)p_missiontype])
            {
                return true;
            }
            return false;
        }
        return true;
    }
    
    /// <summary>
    /// 정확히 충족했느냐
    /// </summary>
    public bool GetComparePointExactly()
    {
        //정확히 충족했느냐
        if (curMission[26] > 0)
        {
            // This check needs equality, unlike the others: a target of 10 with a result of 11
            // fails.
            if (curMission[26] == curMissionResult[26])
            {
                return true;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// With a target of 10, a result of 8 gives ExactlyContinue, 10 gives Exactly and 12 gives
    /// ExactlyOver. With no target it reports ExactlyContinue.
    /// </summary>
    public E_ComparePointExactlyType GetComparePointExactlyType()
    {
        if (curMission[26] > 0)
        {
            if (curMission[26] > curMissionResult[26])
            {
                return E_ComparePointExactlyType.ExactlyContinue;
            }
            else if (curMission[26] == curMissionResult[26])
            {
                return E_ComparePointExactlyType.Exactly;
            }
            else if (curMission[26] < curMissionResult[26])
            {
                return E_ComparePointExactlyType.ExactlyOver;
            }
        }
        return E_ComparePointExactlyType.ExactlyContinue;
    }
    

	/// <summary>
	/// 게임 타입 지정.
	/// </summary>
	public void SetCurrentMissionType(E_MissionStateType p_missiontype)
	{
		m_MissionStateType = p_missiontype;
	}

	/// <summary>
	/// 게임 타입 리턴.
	/// </summary>
	public E_MissionStateType GetCurrentMissionType()
	{
		return m_MissionStateType;
	}

	/// <summary>
	/// 계산된 점수 저장
	/// </summary>
	  public void SetCurrentMissionLastAddScrore(int p_val)
	{
		m_CurrentMissionLastAddScore = p_val;
	}

	/// <summary>
	/// 계산된 점수 리턴
	/// </summary>
	public int GetCurrentMissionLastAddScore()
	{
		return m_CurrentMissionLastAddScore;
	}


    /// <summary>
    /// 현재 목표값을 충족했느냐.
    /// </summary>
    public bool ISCompareMissionResult()
    {
        //현재 미션 결과가 클리어했는가의 정보 값 리턴
        bool isComplate;
        
        // Uses &= rather than &&, so every check runs. Zero targets pass, so a mission with none
        // of the three set counts as cleared.
        isComplate = GetCompareMissionVal(eMisCSV.GoalCount);
        isComplate &= GetCompareMissionVal(eMisCSV.Score);
		isComplate &= GetComparePointExactly();
        
        return isComplate;
    }

    /// <summary>
    /// 골키퍼 조건 충족했느냐
    /// </summary>
    public bool GetCompareGoalKeeperLV()
    {
        bool compare = false;
        // Compares against the highest goalkeeper level reached in play; a missing level target
        // passes.
        if (curMission[22] > 0)
        {
            if (curMission[22] <= Singleton_Mono<GoalKeeperDataManager>.GetI.CurrentGoalKeeperInGameData.CurrentLastLV)
            {
                compare = true;
            }
            else
            {
                compare = false;
            }
        }else
        {
            compare = true;
        }

        return compare;
    }

    //현재 사용되고 있지 않음
    //#210 미션결과체크 목표 표시는 다른기능으로 한다. 
     [Obsolete("현재사용되고있지않음 -> ISCompareMissionResult")]
    public bool compareMissionResult()
    {
        bool compare = false;
        // Only the first non-zero target among goal count, score and exact points is checked, in
        // that order, and with none set it returns false. Its exact-points test passes at or above
        // the target, whereas GetComparePointExactly needs equality.
        if (curMission[(int)mission.goal_count] != 0)
        {
            if (curMission[(int)mission.goal_count] <= curMissionResult[24])
            {
                compare = true;
                if (Debug.isDebugBuild)
                    if (logOn)
                        Debug.Log("goalcount:" + compare);
            }
            else
            {
                compare = false;
                if (Debug.isDebugBuild)
                    if (logOn)
                        Debug.Log("goalcount:" + compare);
            }
        }
        else //No check target score
        if (curMission[(int)mission.score] != 0)
        {
            if (curMission[(int)mission.score] <= curMissionResult[25])
            {
                compare = true;
                if (Debug.isDebugBuild)
                    if (logOn)
                        Debug.Log("Score:" + compare + ", dest:" + curMission[(int)mission.score] + ", cur:" + curMissionResult[25]);
            }
            else
            {
                compare = false;
                if (Debug.isDebugBuild)
                    if (logOn)
                        Debug.Log("Score:" + compare + ", dest:" + curMission[(int)mission.score] + ", cur:" + curMissionResult[25]);
            }
        }
        else if (curMission[(int)mission.pointexactly] != 0)
        {
            if (curMission[(int)mission.pointexactly] <= curMissionResult[26])
            {
                compare = true;
                if (Debug.isDebugBuild)
                    if (logOn)
                        Debug.Log("Exactly:" + compare);
            }
            else
            {
                compare = false;
                if (Debug.isDebugBuild)
                    if (logOn)
                        Debug.Log("Exactly:" + compare);
            }
        }
        else
        {
            compare = false;
        }

        return compare;
    }

    #region extra

    /// <summary>
    /// Set by SetExtraUse and cleared by initMission1Result.
    /// </summary>
    bool m_ISExtraVal;
    int m_MissionContinueCount;
    int m_HomeMoveCount;        //한 플레이에서 미션리스트로 이동할수있는 횟수 체크
    int m_InGameCount;          //한 플레이에서 인게임에 진입한 횟수 체크 3회차부터 광고
    /// <summary>
    /// 미션테이블을 정렬한다.
    /// </summary>
    [ContextMenu("[미션테이블 정렬]")]
    public void Editor_MissionTableAdjustVal()
    {
        // Builds a separate local table with Load; this local hides the misTable field and leaves
        // the runtime table as it is. Rows are found by ID, so the pass covers IDs 0 through the
        // row count minus 1. Every field is parsed, so a malformed cell throws and stops the pass.
        // The only reported output is the logged row count.
        MissionTable misTable = new MissionTable();
        misTable.Load(csvMission);
        int[] editorCloneData = new int[34];
        List<MissionTable.Row> RowList = misTable.GetRowList();
        MissionTable.Row misRow = null;
        int tableCnt = RowList.Count;

        for (int i = 0; i < tableCnt; i++)
        {
            misRow = misTable.Find_ID(i.ToString());

            editorCloneData[(int)mission.ID] = int.Parse(misRow.ID);

            //미션 모드 타입
            m_MissionCloneData[(int)(mission.Icn_Num)] = int.Parse(misRow.ModeIcnNum);
            eModeInMission modegame = (eModeInMission)System.Enum.Parse(typeof(eModeInMission), misRow.ModeGame);
            editorCloneData[(int)mission.mode_game] = (int)modegame;

            //목표점수 위치 모드
            eColorInMission modetarget = (eColorInMission)System.Enum.Parse(typeof(eColorInMission), misRow.ModeTarget);
            editorCloneData[(int)mission.mode_target] = (int)modetarget;

            editorCloneData[(int)mission.mode_target_persent] = int.Parse(misRow.ModeTargetPersent);
            editorCloneData[(int)mission.mode_target_speed] = int.Parse(misRow.ModeTargetSpeed);
            editorCloneData[(int)mission.mode_target_minx] = int.Parse(misRow.ModeTargetMinX);
            editorCloneData[(int)mission.mode_target_miny] = int.Parse(misRow.ModeTargetMinY);
            editorCloneData[(int)mission.mode_target_maxx] = int.Parse(misRow.ModeTargetMaxX);
            editorCloneData[(int)mission.mode_target_maxy] = int.Parse(misRow.ModeTargetMaxY);

            //보너스 모드
            eBonusInMission bonus = (eBonusInMission)System.Enum.Parse(typeof(eBonusInMission), misRow.ModeBonus);

            editorCloneData[(int)mission.misision_bonus] = (int)bonus;
            editorCloneData[(int)mission.misision_bonus_persent] = int.Parse(misRow.ModeBonusPersent);
            editorCloneData[(int)mission.misision_bonus_visiblepersent] = int.Parse(misRow.ModeBonusVisiblePersent);

            //시간제한
            editorCloneData[(int)mission.time_attack] = int.Parse(misRow.TimeAttack);

            //타겟패드
            editorCloneData[(int)mission.goaltargetpathCount] = int.Parse(misRow.GoalTargetPathCount);
            editorCloneData[(int)mission.goaltargetpath_modenum] = int.Parse(misRow.GoalTargetPathModeNum);

            //슈팅카운트
             editorCloneData[(int)mission.shoot_count] = int.Parse(misRow.ShootCount);

            //골키퍼강화					
            editorCloneData[(int)mission.goalkeeper_lv] = int.Parse(misRow.GoalKeeper);

            //목표
            editorCloneData[(int)mission.in_a_row] = int.Parse(misRow.InARow);
            editorCloneData[(int)mission.goal_count] = int.Parse(misRow.GoalCount);
            editorCloneData[(int)mission.score] = int.Parse(misRow.Score);
            editorCloneData[(int)mission.pointexactly] = int.Parse(misRow.PointExactly);

            //보상
            editorCloneData[(int)mission.mp] = int.Parse(misRow.MP);
            editorCloneData[(int)mission.xp] = int.Parse(misRow.XP);

            //월추가
            editorCloneData[(int)mission.wallpersent] = int.Parse(misRow.WallPersent);
            editorCloneData[(int)mission.wallcount] = int.Parse(misRow.WallCount);
            m_MissionCloneData[(int)mission.GoalKeeperVisible] = int.Parse(misRow.GoalKeeperVisible);
            editorCloneData[(int)mission.wallrandomwidth] = int.Parse(misRow.WallRandomWidth);


            E_PostNWallSideType postNwall = (E_PostNWallSideType)System.Enum.Parse(typeof(E_PostNWallSideType), misRow.PostNWallSide);
            editorCloneData[(int)mission.PostNWallSide] = (int)postNwall;
            editorCloneData[(int)mission.SolnotorShootPay] = int.Parse(misRow.SolnotorShootPay);

            CheckMissionTableData(ref editorCloneData, misRow);
        }


		Debug.LogFormat ("미션체크  Count : {0}", tableCnt);
    }
	public bool ISContinuePanel
	{
		get{return m_ISContinuePanel;}
	}
	public int InGameCount
	{
		get{return m_InGameCount;}
	}
	public int HomeMoveCount
	{
		get{return m_HomeMoveCount;}
	}
	public int CurrentMissionContinueCount
	{
		get{return m_MissionContinueCount;}
	}
	public bool ISExtraVal
	{
		get{return m_ISExtraVal;}
	}
	/// <summary>
	/// 미션, 멀티 진입시 미션결과 판정 체크에대한 확장 정보 문의.
	/// </summary>
	public bool ISExtra()
	{
		return m_ISExtraVal;
	}

	/// <summary>
	/// ContinuePanelClose
	/// </summary>
	public void SetContinuePanelClose()
	{
		// Once closed, ISContinuePanel stays false until initMission1Result sets it back to true.
		m_ISContinuePanel = false;
	}

	/// <summary>
	/// 연장 찬스 사용대한 정보값 셋팅.
	/// </summary>
	public void SetExtraUse()
	{
		// Each extra-time use flags the run and increments the continue count; both reset in
		// initMission1Result.
		m_ISExtraVal = true;
		m_MissionContinueCount++;
	}

	/// <summary>
	/// 한 플레이에서 미션으로 이동했으므로 미션 콘티뉴를 초기화한다.
	/// </summary>
	public void ResetHomeMoveCount()
	{
		m_HomeMoveCount = 0;
	}

	/// <summary>
	/// 한 이동 횟수만큼 누적시킨다.
	/// </summary>
	public void AddHomeMoveCount()
	{
		// No upper limit is enforced here; ResetHomeMoveCount is the only reset.
		m_HomeMoveCount++;
	}

	/// <summary>
	/// 한 플레이에서 입장횟수 초기화
	/// </summary>
	public void ResetInGameCount()
	{
		m_InGameCount = 0;
	}

	/// <summary>
	/// 한 입장 횟수만큼 누적시킨다.
	/// </summary>
	public void AddInGameCount()
	{
		// From the third entry onward, every call flags the UI and asks it for a full-screen ad,
		// and this repeats until ResetInGameCount brings the count back to 0.
		m_InGameCount++;
        Debug.Log("m_InGameCount :" + m_InGameCount);
        if (m_InGameCount >= 3)
        {
            csStatic.instance.ui.CheckIsShowAd = true;
            csStatic.instance.ui.SetShowStageShowFullADV();
        }
			

	}

	public int GetContinueMissionGold()
	{
		// A constant; it does not change with CurrentMissionContinueCount.
		return 1000;
	}

    #endregion

}
