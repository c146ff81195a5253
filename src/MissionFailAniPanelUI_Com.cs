/*
 * Runs the mission-fail reveal as a chain of tween callbacks. First the background slides in
 * vertically. Next the result UI and Home appear, not yet clickable, and after
 * `DelayContinueBTNSec` one button slides in horizontally. Another 0.3 seconds later, the buttons
 * become clickable. The back key is switched off when the sequence starts and back on once the
 * slide begins. `m_ISOnlyRestartAni` starts true and is not assigned anywhere in the class, so the
 * Restart-only branches are the ones that run.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class MissionFailAniPanelUI_Com : MonoBehaviour {

	public DOTweenAnimation BGAnimationRect ;
	public DOTweenAnimation ContinueBTNDoAniRect ;
	public DOTweenAnimation RestartBTNDoAniRect ;
	
	public Button HomeBTN ;
	public Button RestartBTN ;
	public Button ContinueBTN ;
	public RectTransform ResultAllUIRect ;
	
	
	protected RectTransform BGAniRect ;
	protected RectTransform ContinueBTNAniRect ;
	protected RectTransform RestartBTNAniRect ;
	
	public float DelayContinueBTNSec = 0.4f ;
	
	
	/// <summary>
	/// Set per show by the caller; it decides whether Continue ends up clickable.
	/// </summary>
	protected bool m_ContinueBTNUse = true ;
	private bool m_ISOnlyRestartAni = true ;
	
	public void SetFailAnimationAniRect(bool p_continuebtnuse)
	{
		SetInitSetting();
		m_ContinueBTNUse =  p_continuebtnuse ;
		
		// The RectTransforms are looked up on the first call and reused afterwards.
		if( BGAniRect == null )
			BGAniRect = BGAnimationRect.GetComponent<RectTransform>()  ;
		
		if( ContinueBTNAniRect == null )
			ContinueBTNAniRect = ContinueBTNDoAniRect.GetComponent<RectTransform>() ;
		
		if( RestartBTNAniRect == null )
			RestartBTNAniRect = RestartBTNDoAniRect.GetComponent<RectTransform>() ;


		// From turns this into a slide from y=1000 to the current position. If isRelative is set,
		// the slide starts at the current y plus 1000 instead.
		BGAniRect.DOLocalMoveY(1000, BGAnimationRect.duration)
			.SetEase(BGAnimationRect.easeType).From(BGAnimationRect.isRelative)
			.OnComplete(_On_BGMoveComplete) ;


		// Everything is hidden, so the buttons reappear only after the background arrives.
		HomeBTN.gameObject.SetActiveSelf(false);
		RestartBTN.gameObject.SetActiveSelf(false);
		ContinueBTN.gameObject.SetActiveSelf(false);


		ResultAllUIRect.gameObject.SetActiveSelf(false);


		// Back-key handling stays off until SetDelayTween, so it cannot interrupt the slide.
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = false;
	}	
	

	public void _On_BGMoveComplete()
	{
		ResultAllUIRect.gameObject.SetActiveSelf(true) ;


		HomeBTN.gameObject.SetActiveSelf(true) ;
		if(m_ISOnlyRestartAni == false)
			RestartBTN.gameObject.SetActiveSelf(true) ;

		
		// The buttons are visible but not clickable until the delayed step.
		HomeBTN.interactable = false ;
		RestartBTN.interactable = false ;
		
		DOVirtual.DelayedCall(DelayContinueBTNSec, SetDelayTween, false) ;
	}

	protected void SetDelayTween()
	{
		
		HomeBTN.interactable = true ;
		
		if(m_ISOnlyRestartAni == false)
		{
			RestartBTN.interactable = true ;
			ContinueBTN.gameObject.SetActiveSelf(true) ;
			ContinueBTN.interactable = false ;
			
			// Slides in from x=400, or from current plus 400 when relative. Continue is shown but
			// stays unclickable until the slide ends.
			ContinueBTNAniRect.DOLocalMoveX(400, ContinueBTNDoAniRect.duration)
			.From(ContinueBTNDoAniRect.isRelative)
				.OnComplete(_On_ContinueBTNAniComplete) ;
		}
		else
		{
			RestartBTN.gameObject.SetActiveSelf(true) ;
			RestartBTN.interactable = false ;
			
			// Both branches finish through the same callback.
			RestartBTNAniRect.DOLocalMoveX(400, RestartBTNDoAniRect.duration)
				.From(RestartBTNDoAniRect.isRelative)
				.OnComplete(_On_ContinueBTNAniComplete) ;
		}
		
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = true ;
	}
	
	public void _On_ContinueBTNAniComplete()
	{
		DOVirtual.DelayedCall(0.3f, DelayBTNAniComplete, false) ;
		
	}
	protected void DelayBTNAniComplete()
	{
		// Continue becomes clickable only if the caller passed true to SetFailAnimationAniRect.
		ContinueBTN.interactable = m_ContinueBTNUse ;
		RestartBTN.interactable = true ;
	}
	
	
	
	
	
	#region INTITSetting


	protected bool m_ISInitSetting = false ;
	protected void SetInitSetting()
	{
		if( m_ISInitSetting == true )
			return ;
		
		m_ISInitSetting = true ;
	}

	#endregion
	
	void Start () 
	{
		
		//맨처음에 SetActive처리 못해버리니까 OnEnable로 Start 넘기기
		
	}
	
	#region UI관련

	[Header("[전체중 최대 DurationSec]")]
	[SerializeField][ShowOnly]
	protected float m_DurationSec = 0f;

	#endregion
	
}
