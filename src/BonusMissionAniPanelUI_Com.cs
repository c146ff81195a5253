/*
 * Plays the bonus mission panel's intro animation: the background slides in vertically, then after
 * a short delay the Home button becomes usable and the Play button slides in sideways, and finally
 * both buttons are enabled unless the top modal message box is open. Each step is started by the
 * OnComplete or DelayedCall of the step before, so the methods run as one fixed chain after
 * SetBonusAnimationAniRect. The shared back-key manager's ISBackKeyEvent is off while the
 * background moves and comes back on once the Play button starts moving.
 */
using UnityEngine;
using DG.Tweening;

public class BonusMissionAniPanelUI_Com : MonoBehaviour
{
public DOTweenAnimation BGAnimationRect;
public DOTweenAnimation PlayBTNDoAniRect;
protected RectTransform BGAniRect;
protected RectTransform PlayBTNAniRect;

public UnityEngine.UI.Button HomeBTN;
public UnityEngine.UI.Button PlayBTN;

public float DelayContinueBTNSec = 0.2f;

private bool m_ISInitSetting = false; 

public void SetBonusAnimationAniRect()
{
  SetInitSetting();
  // A disabled component returns before any tween starts, so the buttons keep whatever visibility
  // they already had.
  if( this.enabled == false) return;
  // The RectTransforms are looked up on first use and kept, so later replays reuse them.
  if(BGAniRect == null)BGAniRect = BGAnimationRect.GetComponent<RectTransform>();
  if(PlayBTNAniRect ==null)PlayBTNAniRect = PlayBTNDoAniRect.GetComponent<RectTransform>();
	
  // From makes the panel start 1000 units off on Y and move back to where it sits now; the
  // inspector's isRelative, duration and ease come from the DOTweenAnimation component.
  BGAniRect.DOLocalMoveY(1000.0f, BGAnimationRect.duration).From(BGAnimationRect.isRelative).SetEase(BGAnimationRect.easeType).OnComplete(_On_BGMoveComplete);

  HomeBTN.gameObject.SetActiveSelf(false);
	PlayBTN.gameObject.SetActiveSelf(false);

  if(NewSoundManager.share != null){
  NewSoundManager.share.OnMenuMoveSound();
  }

  Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = false;
}

public void _On_BGMoveComplete()
{
 HomeBTN.gameObject.SetActiveSelf(true);
 HomeBTN.interactable = false;

 DOVirtual.DelayedCall(DelayContinueBTNSec,SetDelayTween);
}

protected void SetDelayTween()
{
 HomeBTN.interactable = true;
 PlayBTN.gameObject.SetActiveSelf(true);
 PlayBTN.interactable = false;
 PlayBTNAniRect.DOLocalMoveX(400.0f,PlayBTNDoAniRect.duration).From(PlayBTNDoAniRect.isRelative).OnComplete(_On_PlayBTNAniComplete);

 Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = true;
}

public void _On_PlayBTNAniComplete()
{
 DOVirtual.DelayedCall(0.3f,DelayBTNAniComplete);
}

protected void DelayBTNAniComplete()
{
 // If a modal box was opened while the buttons were animating, both stay locked so they cannot be
 // pressed behind it.
 if(ModalTopCanvas.GetI.ModalMessageBox.isActiveAndEnabled == true)
 {
   PlayBTN.interactable = false;
   HomeBTN.interactable = false;
 }
 else
 {
  PlayBTN.interactable = true;
  HomeBTN.interactable = true;
 }
}

protected void SetInitSetting()
{
	if(m_ISInitSetting == true)return;

  m_ISInitSetting = true;
}

	// Use this for initialization
	void Start ()
  {
	
	}
}
