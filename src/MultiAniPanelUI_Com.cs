/*
 * Plays the multiplayer panel's intro and prize animations. SetMultiAniPanelUICom hides the info
 * panels, gold area and loading rect, parks the gold icons, then slides the background in. When
 * that tween ends, the player panel and gold area appear. After DelayContinueBTNSec the other
 * player's panel appears and the linked MultiPanelUI_Com refreshes its buttons. StartGoldAni
 * counts the prize label up from zero.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

public class MultiAniPanelUI_Com : MonoBehaviour 
{

	public DOTweenAnimation BGAnimationRect;
	public RectTransform PlayerInfoPanelUI;
	public RectTransform OtherInfoPanelUI;

	public Image OtherFlagImg;
	public RectTransform GoldRectUI;
	public float DelayContinueBTNSec = 0.4f;
	public RectTransform MultiConnectingLoadingRect;
	protected RectTransform BGAniRect;

	public MultiPanelUI_Com LinkMultiPanelUICom;

	[Header("[골드적용용]")]
	public RectTransform PrizRectTrans;
	public Text PrizLabel;
	public Image GoldIcon;
	public RectTransform PlayerTargetPos;
	public RectTransform OtherTargetPos;

	public List<Image> PlayerGoldIconList = new List<Image>();
	public List<Image> OtherGoldIconList = new List<Image>();
	public float GoldIconMoveDurationSec = 0.1f;
	public float GoldIconDelaySec = 0.05f;

	public Ease GoldIconEaseType = Ease.OutSine;
	public float RandomOffsetSize = 1f;
	private bool m_ISInitSetting;


	public void SetMultiAniPanelUICom()
	{
		// Gold icons are hidden and reset even when the component is disabled; the early return
		// below only skips the panel hiding and the slide-in.
		SetInitSetting();
		AllHideGoldIcon();
		if(!this.enabled)return;
		if(BGAniRect == null)
		{
			BGAniRect = BGAnimationRect.GetComponent<RectTransform>();
		}

		PlayerInfoPanelUI.gameObject.SetActiveSelf(false);
		OtherInfoPanelUI.gameObject.SetActiveSelf(false);
		GoldRectUI.gameObject.SetActiveSelf(false);
		MultiConnectingLoadingRect.gameObject.SetActiveSelf(false);

		// From() makes the tween start at Y -1000, or at the current Y offset by -1000 when the
		// animation is relative, and end at the current position, reusing the DOTweenAnimation's
		// duration and ease.
		BGAniRect.DOLocalMoveY(-1000f, BGAnimationRect.duration, false)
			.From(BGAnimationRect.isRelative).SetEase(BGAnimationRect.easeType)
			.OnComplete(_On_BGMoveComplete);
		ResetGoldIconImageNLabel();



	}


	public void _On_BGMoveComplete()
	{
		// ignoreTimeScale is false, so a zero time scale holds back the other panel and the button
		// refresh.
		DOVirtual.DelayedCall(DelayContinueBTNSec, SetDelayTween, false);
		PlayerInfoPanelUI.gameObject.SetActiveSelf(true);

		GoldRectUI.gameObject.SetActiveSelf(true);

	}

	protected void SetDelayTween()
	{
		OtherInfoPanelUI.gameObject.SetActiveSelf(true);
		LinkMultiPanelUICom.UpdateVisibleAllButton();
	}
	public void AllStopDefaultAniUI()
	{
		
	}
	protected void ResetGoldIconImageNLabel()
	{
		PrizLabel.text = "X0";

	}

	/// <summary>
	/// Hides every gold icon and snaps it onto its side's target, PlayerTargetPos or
	/// OtherTargetPos, so the icons start from a known place.
	/// </summary>
	protected void AllHideGoldIcon()
	{
		int tempLen = PlayerGoldIconList.Count;
		Vector3 temppos = PlayerTargetPos.position;
		Vector3 tempAniRandomPos = Vector3.zero;
		for(int i = 0; i < tempLen; i++)
		{
			PlayerGoldIconList[i].gameObject.SetActiveSelf(false);
			tempAniRandomPos = Random.insideUnitCircle*RandomOffsetSize;
			tempAniRandomPos.x = temppos.x + tempAniRandomPos.x;
			tempAniRandomPos.y = temppos.y + tempAniRandomPos.y;
			tempAniRandomPos.z = temppos.z ;


			PlayerGoldIconList[i].transform.position = temppos ;
		}

		tempLen = OtherGoldIconList.Count;
		temppos = OtherTargetPos.position;
		for(int i = 0; i < tempLen; i++)
		{
			OtherGoldIconList[i].gameObject.SetActiveSelf(false);
			tempAniRandomPos = Random.insideUnitCircle* RandomOffsetSize;
			tempAniRandomPos.x = temppos.x + tempAniRandomPos.x;
			tempAniRandomPos.y = temppos.y + tempAniRandomPos.y;
			tempAniRandomPos.z = temppos.z;
			OtherGoldIconList[i].transform.position =temppos;
		}		
	}

	protected void UpdateLabel(float p_val)
	{
		// The cast truncates, so 199.9 shows as X199 until the tween reaches its end value.
		PrizLabel.text = string.Format("X{0}", (int)p_val);	
	}

	public void StartGoldAni(float p_delayani , int p_allgoldval)
	{
		PrizLabel.text = "X0";	

		// The count runs 0.2 s shorter than p_delayani; with DelayStartMultiGameSec 1 it reaches
		// the total after 0.8 s, before the game starts at 1 s.
		DOVirtual.Float(0,p_allgoldval,p_delayani -0.2f,UpdateLabel);

	}

	protected void GoldIconPlayEvent(Image p_target)
	{
		p_target.gameObject.SetActiveSelf(true);
	}

	protected void GoldIconMoveComplete(Image p_target)
	{
		p_target.gameObject.SetActiveSelf(false);
	}




	protected void SetInitSetting()
	{
		if(m_ISInitSetting)return;

		m_ISInitSetting = true;
	}

	public void _On_Editor_ShowPanel()
	{
		SetMultiAniPanelUICom();
	}

	public void _On_Editor_ShowGoldIconPanel()
	{
		// Editor test: counts to X1000 over 0.7 s.
		StartGoldAni(0.9f,1000);
	}

	public void _On_Editor_OtherPlayerNull()
	{
		LinkMultiPanelUICom.UpdateOtherInfoPanelUICom(null);
	}

	void Start () 
	{
		
	}
	

}
