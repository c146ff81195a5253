/*
 * Plays the mission-clear animation every time the object is enabled. Background music stops and
 * the clear sound plays, then every DOTweenAnimation in the list is played. The longest duration
 * among them is recorded in `m_DurationSec`, and a menu sound follows. On disable, each animated
 * transform is moved back to GuidRect's local position, so every show starts from the same spot.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class MissionClearAni : MonoBehaviour {

	public List<DOTweenAnimation> DoTweenAnimationList = new List<DOTweenAnimation>() ;
	protected List<bool> m_DoTweenCompleteAniList = new List<bool>() ; 
	
	public Transform GuidRect ;


	public List<RectTransform> DoTweenAniRectTransList = new List<RectTransform>() ;
	public List<DoTweenAniSettingVal> DoTweenAniSettingList = new List<DoTweenAniSettingVal>() ;

	[SerializeField][ShowOnly]
	[Header("[전체중 최대 DurationSec]")]
	protected float m_DurationSec = 0f;
	protected Tween m_DelayAutoTestTween = null ;

	void OnEnable()
	{
		SetAnimationAniRect() ;
	}
	
	/// <summary>
	/// Kills and clears `m_DelayAutoTestTween` if it is set. Later calls do nothing while it is
	/// null.
	/// </summary>
	public void DelayAutoTest() 
	{
		if( m_DelayAutoTestTween != null )
		{
			m_DelayAutoTestTween.Kill();
			m_DelayAutoTestTween = null ;
		}
	}

	void OnDisable()
	{	
		ResetPositopn();
	}
	private void ResetPositopn() {
		for(int i = 0; i < DoTweenAnimationList.Count; i++) {
			// Requires GuidRect to be assigned and every list entry to be non-null.
			DoTweenAnimationList[i].transform.localPosition = GuidRect.localPosition;
		}
	}

	public void SetAnimationAniRect() {
		NewSoundManager.share.SetStopCurrentBackGroundSound();
		NewSoundManager.share.OnClearSound();
		SetInitSetting() ;
		// The maximum is reset before the scan, so a value from an earlier show does not carry
		// over. For example, durations 0.5, 1.2 and 0.8 give 1.2.
		m_DurationSec = 0f ;
		int MaxCnt = DoTweenAnimationList.Count;
		for( int i = 0 ; i < MaxCnt ; ++i)
		{
			if( m_DurationSec < DoTweenAnimationList[i].duration)
				m_DurationSec = DoTweenAnimationList[i].duration ;
			
			// A tween is built on first play and again once the last one was killed. Later shows
			// replay the tween that is still alive.
			if(DoTweenAnimationList[i].tween == null || !DoTweenAnimationList[i].tween.IsActive()) {
				// With autoKill on, a finished tween is destroyed, so IsActive turns false and the
				// check above builds it again.
				DoTweenAnimationList[i].autoKill = true;
				DoTweenAnimationList[i].CreateTween() ;

			}
			
			DoTweenAnimationList[i].DOPlay();			
			
		}
		
		if( NewSoundManager.share != null )
			NewSoundManager.share.OnMenuMoveSound() ;
	}
	
	
	public void _On_DOTweenComplete( DOTweenAnimation  p_tweenani )
	{
		
	}
	
	
	protected void CheckAllUpdateComplete()
	{

	}
	
	protected bool m_ISInitSetting = false ;
	protected void SetInitSetting()
	{
		if( m_ISInitSetting == true )
			return ;
		
		m_ISInitSetting = true ;
		

		
	}
	
	
	void Awake () 
	{
	}
	void Start () 
	{
		//맨처음에 SetActive처리 못해버리니까 OnEnable로 Start 넘기기
	}
}
