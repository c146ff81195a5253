/*
 * Runs the entry animation of the continue/result screen and controls when its Continue button and
 * the back key become usable. SetExtraAnimationAniRect slides the background in from a Y offset,
 * hides the Continue button, shows the result UI, plays the end whistle and disables the back key.
 * When the slide completes, _On_BGMoveComplete waits DelayContinueBTNSec, then SetDelayTween shows
 * the button, sets its interactability from m_ContinueBTNUse and re-enables the back key.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ExtraAniUI_Com : MonoBehaviour
{
    public DOTweenAnimation BGAnimationRect;
    public DOTweenAnimation ContinueBTNDoAniRect;

    public Button ContinueBTN;
    public Button CloseBTN;
    public RectTransform ResultAllUIRect;

    protected RectTransform BGAniRect;
    protected RectTransform ContinueBTNAniRect;
    private bool m_ISInitSetting = false;

    [SerializeField][ShowOnly][Header("[전체중 최대 DurationSec]")]
    protected float m_DurationSec;
    public float DelayContinueBTNSec = 0.4f;

    /// <summary>
    /// Whether Continue may be pressed once revealed; stored on each call of
    /// SetExtraAnimationAniRect.
    /// </summary>
    protected bool m_ContinueBTNUse = true;

    public void SetExtraAnimationAniRect(bool p_continuebtnuse)
    {
        SetInitSetting();


        m_ContinueBTNUse = p_continuebtnuse;
        if (null == BGAniRect)
        {
            BGAniRect = BGAnimationRect.GetComponent<RectTransform>();
        }

        if (null == ContinueBTNAniRect)
        {
            ContinueBTNAniRect = ContinueBTNDoAniRect.GetComponent<RectTransform>();
        }

        // From() starts the tween at Y 1000 (relative when isRelative is set) and ends at the
        // current position, using the duration and ease set on the DOTweenAnimation component.
        BGAniRect.DOLocalMoveY(1000.0f, BGAnimationRect.duration, false)
            .From(BGAnimationRect.isRelative).SetEase(BGAnimationRect.easeType).OnComplete(_On_BGMoveComplete);

        ContinueBTN.gameObject.SetActiveSelf( false );
        ResultAllUIRect.gameObject.SetActiveSelf(true);

        if (null != NewSoundManager.share)
        {
            NewSoundManager.share.OnEndWhistleSound();
        }

        // The back key stays off during the slide and delay; only SetDelayTween turns it back on.
        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = false;
    }

    public void _On_BGMoveComplete()
    {
       ResultAllUIRect.gameObject.SetActiveSelf( true );

        DOVirtual.DelayedCall(DelayContinueBTNSec, SetDelayTween);
    }

    protected void SetDelayTween()
    {
        ContinueBTN.gameObject.SetActiveSelf( true );
        // The button is set non-interactable and then, on the next call, immediately set to
        // m_ContinueBTNUse, so the final state follows the flag.
        ContinueBTN.interactable = false;

        DelayBTNAniComplete();
        


        Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = true;
    }


    public void _On_ContinueBTNAniComplete()
    {
        // Applies the same interactability after a fixed 0.3 second delay.
        DOVirtual.DelayedCall(0.3f, DelayBTNAniComplete);
    }

    protected void DelayBTNAniComplete()
    {
        ContinueBTN.interactable = m_ContinueBTNUse;
    }

    protected void SetInitSetting()
    {
        if (m_ISInitSetting)
        {
            return;
        }
        m_ISInitSetting = true;
    }

    void Start()
    {

    }
    
}
