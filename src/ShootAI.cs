using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ball the player swipes (shareAI is the same component as Shoot.share). A swipe read from
/// Input (the first touch, or the mouse when there is none) kicks the ball: its slope from straight
/// up aims across the goal, its height up the screen sets the height at the goal line, its speed the
/// power, and a bent swipe curls its path (it still meets the aim at the line). The flight is
/// plain kinematics worked out each frame; GoalDetermine judges it, and EndDelaySec later the
/// mission's state decides what comes next.
/// </summary>
public class ShootAI : Shoot
{
    public static ShootAI shareAI;

    [Header("[개발패널 조절값]")]
    public float _ballControlLimit = 8f;            // most sideways curl, m/s²
    public float BallDragMinScreenDistance = 40f;   // shortest swipe (pixels) that kicks
    public float BallControlSenceVal = 1f;          // aim across the goal per swipe slope
    public Vector3 GrivateVal2 = new Vector3(0f, -9.81f, 0f);
    public bool ISNewControl = true;                // aim from the goal's middle; false: straight ahead of the ball

    [Header("[슛 계산값]")]
    public float PowerScale = 8f;           // m/s per screen height a second of swipe
    public float MinShootSpeed = 12f;       // a slower kick rolls and stops short of the line
    public float MaxShootSpeed = 35f;
    public float AimScale = 10f;            // metres across the goal per swipe slope
    public float HeightScale = 3f;          // metres up at the line per screen height of swipe
    public float CurveScale = 40f;          // curl (m/s², times the ball's control) per screen height the swipe bends
    public float EndDelaySec = 1f;          // the ball flies on this long after it is judged
    public float MaxFlightSec = 4f;
    public float NetDepth = 2f;             // a judged ball stops this far behind the line
    public GameObject[] BallChangeEffects = new GameObject[0];  // skill looks on the ball: 0 fire, 1 double score

    // The mission's nearest and farthest ball distance (the keeper's AI scales its reaction by them).
    public float _distanceMinZ = 18f;
    public float _distanceMaxZ = 25f;

    // csMission's multiplayer range, for a match played before any stage set curBallPosition.
    static readonly float[] s_DefaultBallPosition = { -15f, 15f, 18f, 25f };

    protected bool m_IsShoot;
    protected bool m_IsFlying;
    protected bool m_IsDetermined;
    protected float m_FlightSec;
    protected float m_StopSec;              // a rolling ball stops then
    protected float m_EndSec;
    protected Vector3 m_StartPos;
    protected Vector3 m_Velocity;
    protected Vector3 m_Accel;

    protected bool m_IsTouch;
    protected float m_TouchStartSec;
    protected List<Vector2> m_SwipePath = new List<Vector2>();

    protected float m_PowerFactor;
    protected float m_AimFactor;
    protected float m_CurveFactor;

    public bool IsShoot
    {
        get { return m_IsShoot; }
    }

    protected override void Awake()
    {
        base.Awake();
        shareAI = this;
    }

    /// <summary>
    /// Works out the kick's factors from the ball in play and the tuning values.
    /// </summary>
    public void UpdateCalculateFactors()
    {
        BallTableData ball = Singleton_Mono<PlayerDataManager>.GetI.GetCurrentBallTableData();
        float depth = 0f;
        float control = 0.5f;
        if (ball != null)
        {
            depth = ball.BallControlLastZDepth;
            control = ball.BallControlFactorVal;
        }
        m_PowerFactor = PowerScale * (1f + depth);
        m_AimFactor = AimScale * BallControlSenceVal;
        m_CurveFactor = CurveScale * control;
    }

    public void SetBallChangeEffectVisible(bool availability, int type)
    {
        for (int i = 0; i < BallChangeEffects.Length; i++)
        {
            BallChangeEffects[i].SetActiveSelf(availability && i == type);
        }
    }

    /// <summary>
    /// Called when a stage starts and when its time runs out: a failed mission opens its end (the
    /// match's result in multiplayer), otherwise the ball is put back for the next shot.
    /// </summary>
    public void ForceStart()
    {
        csStatic s = csStatic.instance;
        E_MissionStateType state = s.mis.GetCurrentMissionType();
        if (s.Mode != eMode.Bonus && (state == E_MissionStateType.DirectFail || state == E_MissionStateType.DelayFail))
        {
            StopShoot();
            s.ui.SetShootEnable(false);
            if (s.ui._PlayingUI.GetIsMultiPlay)
            {
                s.ui.ChangeResultMultiPanel();
            }
            else
            {
                // Out of shots, a miss in notmiss or out of time: the continue offer comes first.
                s.ui.selectMissionFail(false);
            }
            return;
        }
        reset();
    }

    /// <summary>
    /// Puts the ball back for the next shot: a new spot from the mission, the wall, the targets and
    /// the stage's goal path set up, the camera behind the ball.
    /// </summary>
    public void reset()
    {
        StopShoot();
        csStatic s = csStatic.instance;
        float[] range = s.mis.curBallPosition ?? s_DefaultBallPosition;
        _distanceMinZ = range[2];
        _distanceMaxZ = range[3];
        Vector3 goal = GoalDetermine.share.transform.position;
        transform.position = goal + new Vector3(Random.Range(range[0], range[1]), 0f, -Random.Range(range[2], range[3]));
        BallTarget.share.transform.position = goal;

        if (s.Mode == eMode.Bonus)
        {
            Wall.share.IsWall = false;
            s.Bonus.showBall();
        }
        else
        {
            s.SetRandomWallVisible();
            s.TargetShoot.SetTargetShootRandomVisible();
            s.TargetShootBonus.SetTargetShootBonusRandomVisible();
            s.ui._PlayingUI.UpdateDefaultSkillBTNs();
        }
        Singleton_Mono<EffectManager>.GetI.ResetAllEffect();
        Singleton_Mono<GoalPathDataManager>.GetI.SetRandomGoalPathDrawLine();
        if (GoalKepperGenelicAI_Com.share != null)
        {
            GoalKepperGenelicAI_Com.share.ResetPosNRotNAnimationGoalKepperAni();
        }
        if (CameraManager.share != null)
        {
            CameraManager.share.SetBallCamera(transform.position, goal);
        }
    }

    // Leaving the result panel: any shot and swipe are dropped.
    public void resetTest()
    {
        StopShoot();
    }

    protected void StopShoot()
    {
        m_IsShoot = false;
        m_IsFlying = false;
        m_IsDetermined = false;
        m_IsTouch = false;
    }

    void Update()
    {
        if (m_IsShoot)
        {
            UpdateFlight();
        }
        else
        {
            UpdateSwipe();
        }
    }

    // Shots are taken only in play: the playing panel up, the countdown over, shooting enabled.
    protected bool ISShootReady()
    {
        csStatic s = csStatic.instance;
        return s != null && s.ui.ISShootEnable && s.ui._PlayingUI.gameObject.activeInHierarchy && !s.ui.cs321.ing
            && (s.Mode != eMode.Bonus || !s.Bonus.timeEnd);
    }

    protected void UpdateSwipe()
    {
        Vector2 pos;
        bool down;
        bool up;
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            pos = touch.position;
            down = touch.phase == TouchPhase.Began;
            up = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
        }
        else
        {
            pos = Input.mousePosition;
            down = Input.GetMouseButtonDown(0);
            up = Input.GetMouseButtonUp(0);
        }

        if (down && ISShootReady())
        {
            m_IsTouch = true;
            m_TouchStartSec = Time.unscaledTime;
            m_SwipePath.Clear();
        }
        if (!m_IsTouch)
        {
            return;
        }
        m_SwipePath.Add(pos);
        if (up)
        {
            m_IsTouch = false;
            Kick(Time.unscaledTime - m_TouchStartSec);
        }
    }

    protected void Kick(float p_swipesec)
    {
        Vector2 first = m_SwipePath[0];
        Vector2 swipe = m_SwipePath[m_SwipePath.Count - 1] - first;
        if (swipe.magnitude < BallDragMinScreenDistance || swipe.y <= 0f)
        {
            return;
        }
        UpdateCalculateFactors();
        Vector2 n = swipe / Screen.height;
        float speed = Mathf.Min(n.magnitude / Mathf.Max(p_swipesec, 0.05f) * m_PowerFactor, MaxShootSpeed);

        // The bend: the path's farthest point from its chord, right of it positive.
        Vector2 dir = swipe.normalized;
        float bend = 0f;
        for (int i = 0; i < m_SwipePath.Count; i++)
        {
            Vector2 p = m_SwipePath[i] - first;
            float side = p.x * dir.y - p.y * dir.x;
            if (Mathf.Abs(side) > Mathf.Abs(bend))
            {
                bend = side;
            }
        }
        bend /= Screen.height;

        Vector3 ball = transform.position;
        Vector3 goal = GoalDetermine.share.transform.position;
        Vector3 aim = new Vector3((ISNewControl ? goal.x : ball.x) + n.x / n.y * m_AimFactor, goal.y + n.y * HeightScale, goal.z);
        Vector3 flat = aim - ball;
        flat.y = 0f;
        float dist = flat.magnitude;
        flat /= dist;

        m_StartPos = ball;
        if (speed < MinShootSpeed)
        {
            // Too weak: it rolls, slowing so that only MinShootSpeed would reach the line.
            float slow = MinShootSpeed * MinShootSpeed / (2f * dist);
            m_Velocity = flat * speed;
            m_Accel = -flat * slow;
            m_StopSec = speed / slow;
            aim = ball + flat * (speed * m_StopSec * 0.5f);
        }
        else
        {
            // Gravity and the curl; the start velocity makes the ball pass the aim at the line.
            float sec = dist / speed;
            float curl = Mathf.Clamp(-bend * m_CurveFactor, -_ballControlLimit, _ballControlLimit);
            m_Accel = GrivateVal2 + new Vector3(flat.z, 0f, -flat.x) * curl;
            m_Velocity = (aim - ball - m_Accel * (0.5f * sec * sec)) / sec;
            m_StopSec = MaxFlightSec;
        }
        BallTarget.share.transform.position = aim;

        m_IsShoot = true;
        m_IsFlying = true;
        m_IsDetermined = false;
        m_FlightSec = 0f;
        m_EndSec = 0f;

        if (_isInTutorial)
        {
            csStatic.instance.ui._PlayingUI.ResetTutorialRect();
            csStatic.instance.ui._PlayingUI.m_IsTutorialFinish = true;
        }
        CallEventShoot();
    }

    protected void UpdateFlight()
    {
        if (m_IsFlying)
        {
            m_FlightSec += Time.deltaTime;
            float sec = Mathf.Min(m_FlightSec, m_StopSec);
            Vector3 prev = transform.position;
            transform.position = m_StartPos + m_Velocity * sec + m_Accel * (0.5f * sec * sec);
            // A goal path's ring is a trigger: the ball's move through its collider enters it, as Unity's physics would.
            RaycastHit hit;
            Vector3 move = transform.position - prev;
            if (Physics.Raycast(new Ray(prev, move), out hit, move.magnitude) && hit.collider.GetComponent<GoalPathElement_Com>() != null)
            {
                hit.collider.GetComponent<GoalPathElement_Com>().OnTriggerEnter(GetComponent<Collider>());
            }
            Vector3 goal = GoalDetermine.share.transform.position;
            if (m_IsDetermined && (transform.position.y < goal.y || transform.position.z > goal.z + NetDepth))
            {
                // Judged already: the ground, the net or the boards behind the goal stop it.
                m_IsFlying = false;
            }
            else if (!m_IsDetermined)
            {
                bool isblock;
                if (GoalDetermine.share.CheckShootBall(prev, transform.position, out isblock))
                {
                    m_IsDetermined = true;
                    m_IsFlying = !isblock;
                    GoalDetermine.share.FinishShoot();
                }
                else if (m_FlightSec >= m_StopSec)
                {
                    // Stopped short, or still out after MaxFlightSec: a miss.
                    m_IsDetermined = true;
                    m_IsFlying = false;
                    GoalDetermine.share.SetMissResult(transform.position);
                    GoalDetermine.share.FinishShoot();
                }
            }
        }
        if (m_IsDetermined)
        {
            m_EndSec += Time.deltaTime;
            if (m_EndSec >= EndDelaySec)
            {
                EndShoot();
            }
        }
    }

    // The shot is over: a cleared mission opens its result, otherwise ForceStart decides.
    protected void EndShoot()
    {
        StopShoot();
        csStatic s = csStatic.instance;
        if (s.Mode == eMode.Bonus)
        {
            if (!s.Bonus.timeEnd)
            {
                reset();
            }
            return;
        }
        if (!s.ui._PlayingUI.GetIsMultiPlay && s.mis.ISCompareMissionResult())
        {
            s.mis.SetCurrentMissionType(E_MissionStateType.Susseced);
            s.ui._PlayingUI.PauseAttackTimer();
            s.ui.SetShootEnable(false);
            s.ui.selectMissionResult();
            return;
        }
        ForceStart();
    }
}
