/*
 * Plays the bonus result panel's animation and counts the earned score up on its label. The
 * background slides in first; when it lands, the Home button appears locked, and a count-up from 0
 * and a delayed step run over the same DelayContinueBTNSec. The delayed step writes the exact
 * score, unlocks Home and slides in the Play button, which unlocks after a further 0.3 seconds.
 * The back key is off from the start until the Play button starts moving.
 */
using UnityEngine;
using DG.Tweening;

public class BonusMissionResultAniPanelUI_Com : MonoBehaviour
{
public DOTweenAnimation BGAnimationRect;
public DOTweenAnimation PlayBTNDoAniRect;
protected RectTransform BGAniRect;
protected RectTransform PlayBTNAniRect;

public UnityEngine.UI.Button HomeBTN;
public UnityEngine.UI.Button PlayBTN;

public UnityEngine.UI.Text ScoreLabel;

[ShowOnly]
[SerializeField]
protected int m_BonusScore = 0;

private bool m_ISInitSetting = false; 

public float DelayContinueBTNSec = 0.6f;

public void SetBonusResultAnimationAniRect(int p_bonusval)
{
  SetInitSetting();
  if( this.enabled == false) return;
  // Stored so the count-up and the final label write can read it after the tweens finish.
  m_BonusScore = p_bonusval;
  if(BGAniRect == null)BGAniRect = BGAnimationRect.GetComponent<RectTransform>();
  if(PlayBTNAniRect ==null)PlayBTNAniRect = PlayBTNDoAniRect.GetComponent<RectTransform>();
	
  BGAniRect.DOLocalMoveY(1000.0f, BGAnimationRect.duration).From(BGAnimationRect.isRelative).SetEase(BGAnimationRect.easeType).OnComplete(_On_BGMoveComplete);
 
  // 보너스하고 나온 gold로 뿌리기
  ScoreLabel.text = string.Format("+{0}" ,0);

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
 // Both calls last DelayContinueBTNSec; with a score of 250 and 0.6 seconds, the label climbs from
 // 0 to 250 while SetDelayTween waits the same 0.6 seconds.
 DOVirtual.Float(0.0f,m_BonusScore,DelayContinueBTNSec,SetUpdateBonusScoreLabel);
}

protected void SetUpdateBonusScoreLabel(float p_val)
{
 // The cast drops the fraction, so 124.8 shows as +124; SetDelayTween writes the exact final score
 // afterwards.
 int l_tempval = (int)p_val;
  ScoreLabel.text = string.Format("+{0}" ,l_tempval);
}

protected void SetDelayTween()
{
 HomeBTN.interactable = true;
 ScoreLabel.text = string.Format("+{0}" ,m_BonusScore);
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
 // Home was already unlocked in SetDelayTween, so only Play is unlocked here, with no check for an
 // open modal box.
 PlayBTN.interactable = true;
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
