using UnityEngine;

/// <summary>
/// The game camera rig, behind the ball facing the goal. During a shot it follows the ball (its
/// travel over CameraFloowXZDivVal across the ground, times CameraFloowYVal up), damped from the
/// min to the max value as the ball nears the goal; once the shot is judged it brakes, covering
/// the rest of the way over BreakTweenDivVal in BreakTweenSec.
/// </summary>
public class CameraManager : MonoBehaviour
{
    public static CameraManager share;

    public float CameraFloowXZDivVal = 3f;
    public float CameraFloowYVal = 0.3f;
    public float CameraSmoothDampingMinVal = 2f;
    public float CameraSmoothDampingMaxVal = 6f;
    public float BreakTweenSec = 0.5f;
    public float BreakTweenDivVal = 2f;
    public float BackDistance = 4f;
    public float CameraHeight = 1.6f;

    protected Camera[] m_Cameras;
    protected float m_DefaultFov = 60f;
    protected bool m_ISMoveTween;           // following a shot, then braking
    protected float m_BreakSec = -1f;
    protected Vector3 m_StartPos;
    protected Vector3 m_BallStart;
    protected Vector3 m_Target;
    protected Vector3 m_BreakFrom;

    void Awake()
    {
        share = this;
        m_Cameras = GetComponentsInChildren<Camera>(true);
        if (m_Cameras.Length > 0)
        {
            m_DefaultFov = m_Cameras[0].fieldOfView;
        }
    }

    void Start()
    {
        Shoot.EventShoot += StartMoveTween;
        GoalDetermine.EventFinishShoot += StartBreakTween;
    }

    void OnDestroy()
    {
        Shoot.EventShoot -= StartMoveTween;
        GoalDetermine.EventFinishShoot -= StartBreakTween;
    }

    public void SetXYVal(float p_val)
    {
        CameraFloowXZDivVal = p_val;
    }

    public void SetCameraMoveHeightVal(float p_val)
    {
        CameraFloowYVal = p_val;
    }

    public void SetDirectStopCameraMoveTween()
    {
        m_ISMoveTween = false;
    }

    public void SetAllCameraFov(float p_fov)
    {
        for (int i = 0; i < m_Cameras.Length; i++)
        {
            m_Cameras[i].fieldOfView = p_fov;
        }
    }

    // Behind the ball for the next shot.
    public void SetBallCamera(Vector3 p_ball, Vector3 p_goal)
    {
        m_ISMoveTween = false;
        Vector3 forward = p_goal - p_ball;
        forward.y = 0f;
        forward.Normalize();
        transform.position = p_ball - forward * BackDistance + Vector3.up * CameraHeight;
        transform.rotation = Quaternion.LookRotation(forward);
        SetAllCameraFov(m_DefaultFov);
    }

    void StartMoveTween()
    {
        m_ISMoveTween = true;
        m_BreakSec = -1f;
        m_StartPos = transform.position;
        m_Target = m_StartPos;
        m_BallStart = Shoot.share.transform.position;
    }

    void StartBreakTween(bool p_isgoal, Area p_area)
    {
        m_BreakSec = 0f;
        m_BreakFrom = transform.position;
        m_Target = m_BreakFrom + (m_Target - m_BreakFrom) / Mathf.Max(BreakTweenDivVal, 1f);
    }

    void LateUpdate()
    {
        if (!m_ISMoveTween)
        {
            return;
        }
        if (m_BreakSec >= 0f)
        {
            m_BreakSec += Time.deltaTime;
            float t = BreakTweenSec > 0f ? m_BreakSec / BreakTweenSec : 1f;
            transform.position = Vector3.Lerp(m_BreakFrom, m_Target, t);
            m_ISMoveTween = t < 1f;
            return;
        }
        Vector3 ball = Shoot.share.transform.position;
        Vector3 move = ball - m_BallStart;
        float div = Mathf.Max(CameraFloowXZDivVal, 1f);
        m_Target = m_StartPos + new Vector3(move.x / div, move.y * CameraFloowYVal, move.z / div);
        float near = Mathf.InverseLerp(m_BallStart.z, GoalDetermine.share.transform.position.z, ball.z);
        float damping = Mathf.Lerp(CameraSmoothDampingMinVal, CameraSmoothDampingMaxVal, near);
        transform.position = Vector3.Lerp(transform.position, m_Target, Mathf.Clamp01(damping * Time.deltaTime));
    }
}
