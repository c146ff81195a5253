/* ==============================================================================================================

[파일명 ] : Editor_MissionData_Com.cs
[기능 설명] : 22.9.23 : 에디터모드에서 미션 csv 테이블 불러옴

============================================================================================================== */

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the mission CSV table in the editor and builds a comment string for every row.
/// Editor_GetMission reads each row into one shared integer array, filling fixed slots from the
/// row's columns and converting enum-named columns to their integer values. The UI control then
/// turns that array into text, which is stored in MissionCommentStrList. Target scale, ball
/// position and language texts are read into separate fields, so after loading they hold the last
/// row's values. Editor_MisstableDataLoad must run before Editor_GetMission, since it creates
/// misTable.
/// </summary>
public class Editor_MissionData_Com : MonoBehaviour
{
    public TextAsset Editror_csvMission;
    public csUIControl LinkUIControl;

    [HideInInspector]
    public MissionTable misTable;
    [HideInInspector]
    List<int> MissionScores;

    public List<string> MissionCommentStrList = new List<string>();

    protected int[] m_MissionCloneData = new int[34];
    protected string[] m_MissionLang = new string[14];
    protected float[] m_MissionTargetScale = new float[2];
    protected float[] m_MissionBallPosition = new float[4];



    // Start is called before the first frame update
    void Start()
    {

    }

    // 마련된 데이터 가져옴
    public void Editor_MisstableDataLoad()
    {
        MissionScores = new List<int>();
        for (int i = 0; i < 12; ++i)
        {
            MissionScores.Add(0);
        }

        misTable = new MissionTable();
        misTable.Load(Editror_csvMission);

        // Cleared first so that a reload replaces the list instead of appending to it; list order
        // follows row index.
        MissionCommentStrList.Clear();
        List<MissionTable.Row> _Rowlst = misTable.GetRowList();
        int _RowlstCount = _Rowlst.Count;
        int _StagePay = 0;
        int _SkillPay = 0;
        string _Missionstrings;
        // Rows are looked up by the ID string of i, so the table's IDs are expected to run from 0
        // to count−1. Stage and skill pay are read but each row overwrites the last, and they are
        // not used here.
        for (int i = 0; i < _RowlstCount; i++)
        {
            // The same array instance comes back every time, so each comment must be built before
            // the next row overwrites it.
            m_MissionCloneData = Editor_GetMission(i, ref _StagePay, ref _SkillPay);
            _Missionstrings = LinkUIControl.Editor_GetCurrentMissionCommentString(m_MissionCloneData);
            MissionCommentStrList.Add(_Missionstrings);
        }
    }

    // -----------------------------------------------------------
    public int[] Editor_GetMission(int LevelID, ref int p_stagepay, ref int p_skillpay)
    {
        // The lookup uses the decimal string of LevelID, so level 7 looks for ID "7". A cell that
        // does not parse makes int.Parse throw FormatException, which ends the whole load.
        MissionTable.Row _missiontable = misTable.Find_ID(LevelID.ToString());           // ID 행받아옴
        m_MissionCloneData[0] = int.Parse(_missiontable.ID);        // 기본값 넣어둠
        m_MissionCloneData[1] = int.Parse(_missiontable.ModeIcnNum);


        // ----------- [ 공통 ] -----------
        eModeInMission _missionmode = (eModeInMission)System.Enum.Parse(typeof(eModeInMission), _missiontable.ModeGame);             // 모드 종류(공통)
        // Enum.Parse is case-sensitive here and accepts a member name or a numeric string; an
        // unknown name throws ArgumentException. The enum's integer value is stored in the slot.
        m_MissionCloneData[2] = (int)_missionmode;

        eColorInMission _missionColor = (eColorInMission)System.Enum.Parse(typeof(eColorInMission), _missiontable.ModeTarget);               // 타겟 종류(공통)
        m_MissionCloneData[3] = (int)_missionColor;

        // 타겟 %
        m_MissionCloneData[4] = int.Parse(_missiontable.ModeTargetPersent);                  // 타겟 % 출현 확률 값
        // 타겟 속도
        m_MissionCloneData[5] = int.Parse(_missiontable.ModeTargetSpeed);                   // 타겟 속도 값 

        // 타겟 위치 영역 범위
        m_MissionCloneData[6] = int.Parse(_missiontable.ModeTargetMinX);
        m_MissionCloneData[7] = int.Parse(_missiontable.ModeTargetMinY);
        m_MissionCloneData[8] = int.Parse(_missiontable.ModeTargetMaxX);
        m_MissionCloneData[9] = int.Parse(_missiontable.ModeTargetMaxY);

        // 보너스 종류
        eBonusInMission _missionBonus = (eBonusInMission)System.Enum.Parse(typeof(eBonusInMission), _missiontable.ModeBonus);               // 보너스 종류(공통)
        m_MissionCloneData[10] = (int)_missionBonus;

        // 보너스의 등장 % 값
        m_MissionCloneData[11] = int.Parse(_missiontable.ModeBonusPersent);
        m_MissionCloneData[12] = int.Parse(_missiontable.ModeBonusVisiblePersent);

        // ------ 도전, 골든모드만 사용 ------
        // ----------- [ 도전, 골든모드만 사용 ] -----------
        // 슛 제한 횟수
        m_MissionCloneData[13] = int.Parse(_missiontable.ShootCount);
        // 타임어택 시간
        m_MissionCloneData[14] = int.Parse(_missiontable.TimeAttack);

        // 경로 재생성 -1은 하지 않는 셋팅임 음수일 경우 중복방지해서 랜덤 재성성함
        m_MissionCloneData[15] = int.Parse(_missiontable.GoalTargetPathCount);          // 재생성 제한 갯수
        m_MissionCloneData[16] = int.Parse(_missiontable.GoalTargetPathModeNum);        // 1 : 골대 경로 복제

        // 골대 양 위치 출현할지
        E_PostNWallSideType _PostNWallSide = (E_PostNWallSideType)System.Enum.Parse(typeof(E_PostNWallSideType), _missiontable.PostNWallSide);               // 골대/벽 위치 종류
        m_MissionCloneData[17] = (int)_PostNWallSide;

        // ------ 골든 모드만 사용  ------
        // ----------- [ 골든모드만 사용 ] -----------
        m_MissionCloneData[22] = int.Parse(_missiontable.GoalKeeper);               // 골키퍼
        m_MissionCloneData[23] = int.Parse(_missiontable.InARow);                   // 골영연속
        m_MissionCloneData[24] = int.Parse(_missiontable.GoalCount);                // 타겟획득갯수
        m_MissionCloneData[25] = int.Parse(_missiontable.Score);                    // 스코어
        m_MissionCloneData[26] = int.Parse(_missiontable.PointExactly);             // 정확한 타겟
        m_MissionCloneData[27] = int.Parse(_missiontable.MP);                       // MP
        m_MissionCloneData[28] = int.Parse(_missiontable.XP);                       // XP
        m_MissionCloneData[29] = int.Parse(_missiontable.WallPersent);              // 벽등장확률
        m_MissionCloneData[30] = int.Parse(_missiontable.WallCount);                // 벽갯수전체
        m_MissionCloneData[31] = int.Parse(_missiontable.WallRandomWidth);
        // The pay values leave through the ref parameters, not through the array.
        p_stagepay = int.Parse(_missiontable.StagePay);
        p_skillpay = int.Parse(_missiontable.SkillPay);

        // ----------- [ 추가값 설정들 ] -----------
        m_MissionCloneData[33] = int.Parse(_missiontable.SolnotorShootPay);

        // 타겟 스케일
        m_MissionTargetScale[0] = float.Parse(_missiontable.TargetMinScale);
        m_MissionTargetScale[1] = float.Parse(_missiontable.TargetMaxScale);

        // 공 초기 위치 값 셋팅
        m_MissionBallPosition[0] = float.Parse(_missiontable.BallMinX);
        m_MissionBallPosition[1] = float.Parse(_missiontable.BallMaxX);
        m_MissionBallPosition[2] = float.Parse(_missiontable.BallMinZ);
        m_MissionBallPosition[3] = float.Parse(_missiontable.BallMaxZ);




        // ----------- [ 언어셋팅 ] -----------
        m_MissionLang[0] = _missiontable.Languge_Ko;
        m_MissionLang[1] = _missiontable.Languge_En;
        m_MissionLang[2] = _missiontable.Languge_Ja;
        m_MissionLang[3] = _missiontable.Languge_Ch;
        m_MissionLang[4] = _missiontable.Languge_Ch_Chs;

        m_MissionLang[5] = _missiontable.Languge_Fr;
        m_MissionLang[6] = _missiontable.Languge_Ge;
        m_MissionLang[7] = _missiontable.Languge_Ru;
        m_MissionLang[8] = _missiontable.Languge_Th;
        m_MissionLang[9] = _missiontable.Languge_vi;
        m_MissionLang[10] = _missiontable.Languge_Ital;
        m_MissionLang[11] = _missiontable.Languge_Por;
        m_MissionLang[12] = _missiontable.Languge_Spain;
        m_MissionLang[13] = _missiontable.Languge_Indonesia;

        // -----------------------------
        csMission.CheckMissionTableData(ref m_MissionCloneData, _missiontable);
        return m_MissionCloneData;
    } // func : Editor_GetMission()
} // class : Editor_MissionData_Com
