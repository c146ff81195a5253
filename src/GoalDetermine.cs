using System.Collections;
using UnityEngine;

/// <summary>
/// The goal. Its transform is the middle of the goal line on the ground; the mouth is a standard
/// 7.32 m x 2.44 m across x and up y, and shots fly along +z. ShootAI hands it each frame of a
/// flight: the wall or the keeper stops the ball on its own line, and at the goal line it judges
/// goal or miss, the area (bands beside the posts and under the bar) and a post hit, then runs the
/// shot's results.
/// </summary>
public class GoalDetermine : MonoBehaviour
{
    public static GoalDetermine share;

    // Every shot's end (csStatic and the keeper's AI listen).
    public static event GoalEvent EventFinishShoot;

    // A goal's details, to the score, the effects and the camera shake.
    public event GoalDetailEvent EventGoalDetail;

    public float GoalWidth = 7.32f;
    public float GoalHeight = 2.44f;
    public float SideAreaWidth = 1.2f;      // the Left/Right bands beside the posts
    public float TopAreaHeight = 0.6f;      // the Top band under the bar
    public float PostHitDist = 0.2f;        // a goal this near a post or the bar goes in off it
    public float KeeperHalfWidth = 0.35f;   // the keeper's body; its sphere's radius is its reach beyond
    public float KeeperHeight = 2f;
    public float FlashSec = 0.3f;

    public GameObject Net;                                    // tagged "Net": the ball meets it on a goal
    public GameObject[] HighScoreAreas = new GameObject[0];   // in Area order, Top to CornerRight
    public GameObject[] AreaTargets = new GameObject[0];      // marks: 0 the sides, 1 the corners, 2 the top

    protected Vector3 m_Current;
    protected bool m_IsGoal;
    protected Area m_Area = Area.None;
    protected Area m_PostHit = Area.None;
    protected GameObject m_Hit;             // what the ball met: the net, the wall, the keeper
    protected bool[] m_Flashing = new bool[5];

    void Awake()
    {
        share = this;
    }

    void Start()
    {
        EventGoalDetail += csStatic.instance.AddScore;
        EventGoalDetail += Singleton_Mono<EffectManager>.GetI.PlaySquibEffect;
        EventGoalDetail += Singleton_Mono<EffectManager>.GetI.SetGoalEffect;
        EventGoalDetail += Singleton_Mono<CameraShakeManager>.GetI.SetCameraShakeTween;
    }

    public Vector3 getTop()
    {
        return transform.position + new Vector3(0f, GoalHeight, 0f);
    }

    public Vector3 getBottom()
    {
        return transform.position;
    }

    public Vector3 getLeft()
    {
        return transform.position + new Vector3(-GoalWidth * 0.5f, GoalHeight * 0.5f, 0f);
    }

    public Vector3 getRight()
    {
        return transform.position + new Vector3(GoalWidth * 0.5f, GoalHeight * 0.5f, 0f);
    }

    // Where the last shot met the goal line (or the wall or keeper that stopped it).
    public Vector3 getCurrent()
    {
        return m_Current;
    }

    public void flashingHighScoreAreasLoop(Area p_area)
    {
        int index = (int)p_area;
        if (index >= m_Flashing.Length || m_Flashing[index])
        {
            return;
        }
        m_Flashing[index] = true;
        if (index < HighScoreAreas.Length)
        {
            StartCoroutine(FlashArea(HighScoreAreas[index]));
        }
    }

    IEnumerator FlashArea(GameObject p_area)
    {
        while (true)
        {
            p_area.SetActiveSelf(!p_area.activeSelf);
            yield return new WaitForSeconds(FlashSec);
        }
    }

    public void AllcompleteFlashing()
    {
        StopAllCoroutines();
        for (int i = 0; i < m_Flashing.Length; i++)
        {
            m_Flashing[i] = false;
        }
        for (int i = 0; i < HighScoreAreas.Length; i++)
        {
            HighScoreAreas[i].SetActiveSelf(false);
        }
        for (int i = 0; i < AreaTargets.Length; i++)
        {
            AreaTargets[i].SetActiveSelf(true);
        }
    }

    public void OffAreaTarget(int p_index)
    {
        if (p_index < AreaTargets.Length)
        {
            AreaTargets[p_index].SetActiveSelf(false);
        }
    }

    /// <summary>
    /// Judges the ball's move from p_prev to p_cur: true once the shot is decided (FinishShoot
    /// then runs it), p_isblock when the wall or the keeper stopped the ball.
    /// </summary>
    public bool CheckShootBall(Vector3 p_prev, Vector3 p_cur, out bool p_isblock)
    {
        Vector3 hit;
        p_isblock = true;
        if (Wall.share.ISBlock(p_prev, p_cur, out hit))
        {
            SetResult(false, Area.None, Area.None, hit, Wall.share.gameObject);
            return true;
        }
        GoalKepperGenelicAI_Com keeper = GoalKepperGenelicAI_Com.share;
        if (keeper != null && keeper.gameObject.activeInHierarchy && keeper.MemGoalKepperSphereCol.enabled)
        {
            Vector3 keeperpos = keeper.transform.position;
            if (Crossing(p_prev, p_cur, Mathf.Min(keeperpos.z, transform.position.z), out hit)
                && Mathf.Abs(hit.x - keeperpos.x) <= KeeperHalfWidth + keeper.MemGoalKepperSphereCol.radius
                && hit.y - transform.position.y <= KeeperHeight)
            {
                SetResult(false, Area.None, Area.None, hit, keeper.gameObject);
                return true;
            }
        }

        p_isblock = false;
        if (!Crossing(p_prev, p_cur, transform.position.z, out hit))
        {
            return false;
        }
        Vector3 local = hit - transform.position;
        float half = GoalWidth * 0.5f;
        float x = Mathf.Abs(local.x);
        bool left = local.x < 0f;
        if (x >= half || local.y >= GoalHeight)
        {
            SetResult(false, Area.None, Area.None, hit, null);
            return true;
        }
        bool nearpost = half - x < PostHitDist;
        bool nearbar = GoalHeight - local.y < PostHitDist;
        Area area = GetArea(x > half - SideAreaWidth, local.y > GoalHeight - TopAreaHeight, left, Area.Normal);
        SetResult(true, area, GetArea(nearpost, nearbar, left, Area.None), hit, Net);
        return true;
    }

    // A ball that stopped short of the line (or stayed out too long) at p_pos: a miss.
    public void SetMissResult(Vector3 p_pos)
    {
        SetResult(false, Area.None, Area.None, p_pos, null);
    }

    protected void SetResult(bool p_isgoal, Area p_area, Area p_posthit, Vector3 p_current, GameObject p_hit)
    {
        m_IsGoal = p_isgoal;
        m_Area = p_area;
        m_PostHit = p_posthit;
        m_Current = p_current;
        m_Hit = p_hit;
    }

    static Area GetArea(bool p_side, bool p_top, bool p_left, Area p_else)
    {
        if (p_side && p_top)
        {
            return p_left ? Area.CornerLeft : Area.CornerRight;
        }
        if (p_side)
        {
            return p_left ? Area.Left : Area.Right;
        }
        return p_top ? Area.Top : p_else;
    }

    // Where the move from p_a to p_b passes the plane z = p_z, going forward.
    static bool Crossing(Vector3 p_a, Vector3 p_b, float p_z, out Vector3 p_hit)
    {
        p_hit = p_b;
        if (p_a.z >= p_z || p_b.z < p_z)
        {
            return false;
        }
        p_hit = Vector3.Lerp(p_a, p_b, (p_z - p_a.z) / (p_b.z - p_a.z));
        return true;
    }

    /// <summary>
    /// The shot's end: the events, then (in a mission) the targets, the count, the goal's checks
    /// and score, and the ball back from a skill. The bonus round only turns the panel hit.
    /// </summary>
    public void FinishShoot()
    {
        Shoot.CallEventOnCollisionEnter(m_Hit);
        if (EventFinishShoot != null)
        {
            EventFinishShoot(m_IsGoal, m_Area);
        }
        csStatic s = csStatic.instance;
        if (s.Mode == eMode.Bonus)
        {
            if (m_IsGoal)
            {
                s.Bonus.findTarget();
            }
            return;
        }

        eTarget color = eTarget.None;
        eTarget bonus = eTarget.None;
        eBonusMode bonusmode = eBonusMode.none;
        Vector3 xminmax = new Vector3(getLeft().x, getRight().x, transform.position.z);
        Vector3 yminmax = new Vector3(getBottom().y, getTop().y, transform.position.z);
        if (m_IsGoal && s.TargetShoot.ISTargetShootUse)
        {
            s.TargetShoot.saveTarget3dFromBallminmax(xminmax, yminmax);
            s.TargetShoot.saveGoal3D(m_Current);
            color = s.TargetShoot.getDistanceAndProcess();
        }
        if (m_IsGoal && s.TargetShootBonus.ISTargetShootBonusUse)
        {
            s.TargetShootBonus.saveTarget3dFromBallminmax(xminmax, yminmax);
            s.TargetShootBonus.saveGoal3D(m_Current);
            bonus = s.TargetShootBonus.getDistanceAndProcess();
            bonusmode = s.TargetShootBonus.mode;
        }

        s.AddShoted();
        if (m_IsGoal)
        {
            bool result = s.SetAddGoalCompare(color, bonus, bonusmode, m_PostHit, m_Area);
            if (s.mis.GetCurrentMissionGameModeType() == eModeInMission.notmiss)
            {
                s.SetAddGoalCompereNotMis(result, color, m_PostHit, m_Area);
            }
            s.AddModeColor(color);
            s.AddBonusMode(bonus == eTarget.Yellow ? bonusmode : eBonusMode.none);
        }
        s.ui._PlayingUI.UpdateAddWeightScoreVal();
        if (m_IsGoal && EventGoalDetail != null)
        {
            EventGoalDetail(m_Area, m_PostHit, color, bonus, bonusmode);
        }

        PlayingPanel_Com panel = s.ui._PlayingUI;
        if (panel.m_IsFireShoot || panel.m_IsScoreDobleShoot || panel.m_IsBigBall)
        {
            Singleton_Mono<PlayerDataManager>.GetI.SetRestoreBallType();
            ShootAI.shareAI.SetBallChangeEffectVisible(false, 0);
        }
    }
}
