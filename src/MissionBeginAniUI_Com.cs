/*
 * Plays a mission-start animation on every enable. All animated objects are reset to the GuidRect
 * position, gotoBlackEmpty(1f) is called on the UI camera, and any pending delayed call is killed
 * before a new 0.5 second one is scheduled. When that call fires it plays every DOTweenAnimation,
 * records the longest duration and plays the begin sound. Its OnComplete then clears the stored
 * tween.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;


public class MissionBeginAniUI_Com : MonoBehaviour
{
    public Transform GuidRect;
    [Header("[전체중 최대 DurationSec]")]
    [ShowOnly][SerializeField] protected float m_DurationSec;
    protected Tween m_DelayAutoTestTween;

    bool m_ISInitSetting = false;

    public List<DOTweenAnimation> DoTweenAnimationList = new List<DOTweenAnimation>();
    protected List<bool> m_DoTweenCompleteAniList = new List<bool>();
    public List<RectTransform> DoTweenAniRectTransList = new List<RectTransform>();
    public List<DoTweenAniSettingVal> DoTweenAniSettingList = new List<DoTweenAniSettingVal>();

    void OnEnable()
    {
        ResetPositopn();
        csStatic.instance._UICam.gotoBlackEmpty(1f);
        // Kills a delayed call left from an earlier enable, so re-enabling within 0.5 seconds does
        // not start the animations twice.
        DelayAutoTest();
        m_DelayAutoTestTween = DOVirtual.DelayedCall(0.5f, SetAnimationAniRect)
            .OnComplete(delegate ()
            {
                // Runs after SetAnimationAniRect has fired and clears the stored reference to the
                // finished delayed call.
                DelayAutoTest();
            });
    }
    public void DelayAutoTest()
    {
        if (m_DelayAutoTestTween != null)
        {
            m_DelayAutoTestTween.Kill(false); // true 완료상태까지 처리가 내부적으로 됨, 보통 false 중단상태로만...
            m_DelayAutoTestTween = null;
        }
    }
    void OnDisable()
    {
    }

    //시작때 위치 조정..
    public void ResetPositopn()
    {
        // 전체 리셋
        for (int index = 0; index < DoTweenAnimationList.Count; index++)
        {
            // Every animated object starts from the GuidRect local position before its tween
            // plays.
            DoTweenAnimationList[index].transform.localPosition = this.GuidRect.localPosition;
        }
    }

    public void SetAnimationAniRect()
    {
        SetInitSetting();

        // Reset, then raised to the longest duration in the list; durations 0.3, 0.8 and 0.5 give
        // 0.8.
        m_DurationSec = 0f;
        int nMaxCount = DoTweenAnimationList.Count;
        for (int index = 0; index < nMaxCount; ++index)
        {
            if (this.m_DurationSec < this.DoTweenAnimationList[index].duration)
                this.m_DurationSec = this.DoTweenAnimationList[index].duration;


            // The tween is built when none exists or the last one was killed; otherwise it is replayed.
            if (DoTweenAnimationList[index].tween == null || !DoTweenAnimationList[index].tween.IsActive())
            {
                DoTweenAnimationList[index].autoKill = true;
                DoTweenAnimationList[index].CreateTween();
            }
            else
            {
            }
            // Plays the tween whether it was just created or kept from an earlier run.
            DoTweenAnimationList[index].DOPlay();

        }

        // The sound is skipped when no sound manager exists.
        if (NewSoundManager.share != null)
        {
            NewSoundManager.share.OnBeginSound();
        }

    }


    public void _On_DOTweenComplete(DOTweenAnimation p_tweenani)
    {

    }

    protected void CheckAllUpdateComplete()
    {

    }

    /// <summary>
    /// Only sets the flag on the first call; later calls return at once.
    /// </summary>
    protected void SetInitSetting()
    {
        if (m_ISInitSetting == true)
        {
            return;
        }

        m_ISInitSetting = true;
    }


    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

}
