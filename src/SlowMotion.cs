using UnityEngine;

/// <summary>
/// Slows the game while a shot is within SlowDistance of the goal line and puts the time back
/// once the shot is judged. CameraProduceMotion switches it off while its own slow motion runs.
/// </summary>
public class SlowMotion : MonoBehaviour
{
    public static SlowMotion share;

    public float SlowDistance = 3f;
    public float SlowTimeScale = 0.5f;

    protected bool m_ISTimeScaleUse = true;
    protected bool m_ISSlow;
    protected bool m_ISFinish = true;

    void Awake()
    {
        share = this;
    }

    void Start()
    {
        Shoot.EventShoot += OnShoot;
        GoalDetermine.EventFinishShoot += OnFinishShoot;
    }

    void OnDestroy()
    {
        Shoot.EventShoot -= OnShoot;
        GoalDetermine.EventFinishShoot -= OnFinishShoot;
    }

    void OnShoot()
    {
        m_ISFinish = false;
    }

    void OnFinishShoot(bool p_isgoal, Area p_area)
    {
        m_ISFinish = true;
    }

    public void SetISTimeScaleUse(bool p_flag)
    {
        m_ISTimeScaleUse = p_flag;
        // Switched off, the time scale is the caller's to set and restore.
        m_ISSlow &= p_flag;
    }

    void Update()
    {
        if (!m_ISTimeScaleUse)
        {
            return;
        }
        float togoal = GoalDetermine.share.transform.position.z - Shoot.share.transform.position.z;
        bool slow = !m_ISFinish && togoal > 0f && togoal < SlowDistance;
        if (slow)
        {
            Time.timeScale = SlowTimeScale;
        }
        else if (m_ISSlow)
        {
            Time.timeScale = 1f;
        }
        m_ISSlow = slow;
    }
}
