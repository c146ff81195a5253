/*
 * Plays the animated mission-clear result and a separate gold-icon effect.
 * SetSuccessAnimationAniRect is the entry point: it reads the star count and score from
 * csStatic.instance.mis, hides the buttons and result block, and slides the background in from the
 * guide transform's Y. When that tween completes, _On_BGMoveComplete shows the result block and
 * starts the star, score and gold counters, and the star routine also slides the Next button in.
 * Buttons and the back key stay locked until the score counter finishes and SetScoreAniComplete
 * unlocks them according to m_ISBonus. StartGoldAni runs separately, flying the PlayerGoldIconList
 * images and counting up PrizLabel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class MissionSuccessAniPanelUI_Com : MonoBehaviour
{
	public DOTweenAnimation BGAnimationRect ;
	public DOTweenAnimation NextBTNDoAniRect;
	public DOTweenAnimation BonusBTNDoAniRect;

	protected RectTransform BGAniRect;
	protected RectTransform NextBTNAniRect;
	protected RectTransform BonusBTNAniRect;

	public Button HomeBTN ;
	public Button RestartBTN ;
	public Button NextBTN;
	public Button BonusBTN;

	public RectTransform ResultAllUIRect;

	public RectTransform ResultGoldBGLayerRect;
	
	
	public Text ScoreLabel ;
	public csCountingTween ScoreTweenLabel ;
	
	public Text ShootingLabel ;
	public csCountingTween ShootingTweenLabel ;
	
	public Text SuccesLabel ;
	public csCountingTween SuccesTweenLabel ;
	
	public Text SuccesPercentLabel ;
	public csCountingTween SuccesPercentTweenLabel ;

	public Text SuccesGoldLabel;
	public csCountingTween SuccesGoldTweenLabel;
	
	/// <summary>
	/// Timing, ease, delay and isRelative for each star come from these tweens. SetInitSetting
	/// fills m_StarRectList from their RectTransforms, and index i is paired with index i of
	/// m_StarImageList and m_StarGuideRectList.
	/// </summary>
	public List<DOTweenAnimation> StarDoAniRectList = new List<DOTweenAnimation>();
	public List<RectTransform> m_StarRectList = new List<RectTransform>();
	public List<Image> m_StarImageList = new List<Image>();

	public Transform GuidTransform;
	public List<RectTransform> m_StarGuideRectList = new List<RectTransform>();

	protected int m_StarCount;
	protected int m_ScoreVal;

	protected bool m_ISBonus;

	public bool IsReview = false;

	bool m_ISInitSetting = false;


	public Image GoldIcon;
	public List<Image> PlayerGoldIconList = new List<Image>();
	public RectTransform PlayerTargetPos;
	public Text PrizLabel;

	public float GoldIconMoveDurationSec = 0.1f;
	public float GoldIconDelaySec = 0.05f;
	public Ease GoldIconEaseType = Ease.OutCubic;
	public float RandomOffsetSize = 1.0f;

	public void SetSuccessAnimationAniRect(bool p_bonus)
	{
		// Builds m_StarRectList on the first call only, so it must run before the star animation
		// reads that list.
		SetInitSetting();

		// Gold icons left over from an earlier run are hidden before anything else happens.
		AllHideGoldIcon ();

		// Without mission data the method stops here: buttons are not hidden and no tween starts.
		if (csStatic.instance == null || csStatic.instance.mis == null) {
			return;		
		}

		 m_StarCount = csStatic.instance.mis.GetCurrentMissionStarCount();
		 m_ScoreVal = csStatic.instance.mis.curMissionResult[25];

		m_ISBonus = p_bonus;


		if (BGAniRect == null) {
			BGAniRect = BGAnimationRect.GetComponent<RectTransform>();		
		}

		if (NextBTNAniRect == null) {
			NextBTNAniRect = NextBTNDoAniRect.GetComponent<RectTransform>();	
		}

		// Unlike the two lookups above, this refetches every call, and BonusBTNAniRect may stay
		// null when no bonus tween is assigned.
		if (BonusBTNDoAniRect) {
			BonusBTNAniRect = BonusBTNDoAniRect.GetComponent<RectTransform>();
		}

		// Buttons and the result block stay hidden until the background tween reaches
		// _On_BGMoveComplete.
		HomeBTN.gameObject.SetActiveSelf(false);
		RestartBTN.gameObject.SetActiveSelf(false);
		NextBTN.gameObject.SetActiveSelf (false);

		ResultAllUIRect.gameObject.SetActiveSelf (false);
		if (BonusBTNAniRect != null) {
			BonusBTNAniRect.gameObject.SetActiveSelf (false);
		}
		// BG
		BGAniRect.DOLocalMoveY (GuidTransform.localPosition.y, BGAnimationRect.duration, false).From (BGAnimationRect.isRelative).SetEase (BGAnimationRect.easeType).OnComplete (_On_BGMoveComplete);

		// The back key stays off for the whole sequence; SetScoreAniComplete turns it back on.
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = false;
	}

	public void _On_BGMoveComplete()
	{
		NewSoundManager.share.ShotSoundSFX(SOUND_NAME.ResultWinSound);

		HomeBTN.gameObject.SetActiveSelf(true);
		RestartBTN.gameObject.SetActiveSelf(true);
		ResultAllUIRect.gameObject.SetActiveSelf (true);
		ResultGoldBGLayerRect.gameObject.SetActiveSelf(false);

		// The buttons are shown but locked here; only SetScoreAniComplete or DelayBTNAniComplete
		// unlock them.
		HomeBTN.interactable = false;
		RestartBTN.interactable = false;
		NextBTN.interactable = false;

		SetStarAnimation (m_StarCount);
		SetScoreAnimation (m_ScoreVal);

		// Scales curMission[27] by star count: with 100 there, 1 star shows +100, 2 stars
		// (int)(100*1.2f)=120, and 3 stars 150. Any other count leaves the gold label unchanged.
		switch (csStatic.instance.mis.GetCurrentMissionStarCount())
		{
		case 1:
		{
			SetSuccesplusAnimation(csStatic.instance.mis.curMission[27]);
		}
			break;
		case 2:
		{
			SetSuccesplusAnimation((int)(csStatic.instance.mis.curMission [27] * 1.2f));
		}
			break;
		case 3:
		{
			SetSuccesplusAnimation((int)(csStatic.instance.mis.curMission [27] * 1.5f));
		}
			break;
		}

	}

	/// <summary>
	/// A star whose index is below p_count is activated and tweened from its guide's scale and
	/// position, and from transparent white, to its placed state; the other stars are hidden. With
	/// p_count 2 and three stars, stars 0 and 1 animate and star 2 is hidden.
	/// </summary>
	protected void SetStarAnimation(int p_count)
	{
		int p_maxCount = m_StarRectList.Count;

		float p_delay = 0.0f;
		Vector3 p_pos = Vector3.zero;
		Color p_color = new Color(1.0f, 1.0f, 1.0f, 0.0f);

		for(int i =0 ; i < p_maxCount; i++)
		{
			if(p_count > i)
			{
				p_delay = m_StarGuideRectList [i].localScale.x;
				p_pos = m_StarGuideRectList [i].localPosition;
				m_StarRectList [i].gameObject.SetActiveSelf (true);
				// Only the scale tween carries the callback, so each star plays its sound once.
				m_StarRectList[i].DOScale(p_delay, StarDoAniRectList[i].duration).From(StarDoAniRectList[i].isRelative).SetEase(StarDoAniRectList[i].easeType).SetDelay(StarDoAniRectList[i].delay).OnComplete(_On_StarAniSount);
				m_StarRectList [i].DOLocalMove (p_pos, StarDoAniRectList[i].duration).From(StarDoAniRectList[i].isRelative).SetEase (StarDoAniRectList[i].easeType).SetDelay(StarDoAniRectList[i].delay);
				m_StarImageList [i].DOColor(p_color, StarDoAniRectList[i].duration).From(StarDoAniRectList[i].isRelative).SetEase (StarDoAniRectList[i].easeType).SetDelay(StarDoAniRectList[i].delay);
			}
			else 
			{
				m_StarRectList[i].gameObject.SetActiveSelf (false);			
			}
		}

		// The Next button starts sliding in at the same moment as the stars, from local X 450 or
		// from an offset of 450 when isRelative is set.
		NextBTN.gameObject.SetActiveSelf (true);
		NextBTNAniRect.DOLocalMoveX (450.0f, NextBTNDoAniRect.duration).From(NextBTNDoAniRect.isRelative).OnComplete (_On_NextBTNAniComplete);
	}

	public void _On_StarAniSount()
	{
		NewSoundManager.share.OnStarSound ();
	}

	protected void SetShootAnimation(int p_score)
	{
		ShootingLabel.text = "0";
		ShootingTweenLabel.tweenInt (p_score);
	}

	protected void SetShootSuccesAnimation(int p_score)
	{
		SuccesLabel.text = "0";
		SuccesTweenLabel.tweenInt (p_score);
	}

	protected void SetSuccesPercentAnimation(int p_score)
	{
		SuccesPercentLabel.text = "0%";
		SuccesPercentTweenLabel.tweenIntAddPercent (p_score);
	}

	protected void SetSuccesplusAnimation(int p_score)
	{
		SuccesGoldLabel.text = "+0";
		SuccesGoldTweenLabel.tweenIntAddPlus (p_score);
	}

	/// <summary>
	/// SetScoreAniComplete unlocks the buttons and the back key, and it is attached only when the
	/// counter exposes a LeanTweenDesc.
	/// </summary>
	protected void SetScoreAnimation(int p_score)
	{
		ScoreLabel.text = "0";
		ScoreTweenLabel.tweenIntAdd (p_score, 0);
		if(ScoreTweenLabel.LeanTweenDesc != null)
		{
			ScoreTweenLabel.LeanTweenDesc.setOnComplete (SetScoreAniComplete);
		}

		ResultGoldBGLayerRect.gameObject.SetActiveSelf(true);
	}

	/// <summary>
	/// In bonus mode only the Bonus button becomes usable, sliding in with the Next button's tween
	/// settings; otherwise Home, Restart and Next are unlocked.
	/// </summary>
	protected void SetScoreAniComplete()
	{
		if(m_ISBonus)
		{
			BonusBTNAniRect.gameObject.SetActiveSelf (true);
			BonusBTN.interactable = true;
			RestartBTN.interactable = false;
			NextBTN.interactable = false;
			BonusBTNAniRect.DOLocalMoveX (450.0f, NextBTNDoAniRect.duration).From(NextBTNDoAniRect.isRelative);
		}
		else
		{
			HomeBTN.interactable = true;
			RestartBTN.interactable = true;
			NextBTN.interactable = true;
			BonusBTN.interactable = false;
		}
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = true;

		// The review prompt appears only when curMission[0] is 14 and the ReviewCheck key is
		// missing or 0. MsgResult writes 1 for either answer, so the prompt is not shown again.
		if (csStatic.instance.mis.curMission [0] == 14) {
			if (!PlayerPrefs.HasKey ("ReviewCheck")) {
				IsReview = true;
				ModalTopCanvas.OkCancelMessageBoxShow (SmartLocalization.LanguageM.GetTextValue ("리뷰텍스트"), SmartLocalization.LanguageM.GetTextValue ("U_Review"), MsgResult, SmartLocalization.LanguageM.GetTextValue ("U_확인"), SmartLocalization.LanguageM.GetTextValue ("U_Cancle"));
			} else if (PlayerPrefs.GetInt ("ReviewCheck") == 0) {
				IsReview = true;
				ModalTopCanvas.OkCancelMessageBoxShow (SmartLocalization.LanguageM.GetTextValue ("리뷰텍스트"), SmartLocalization.LanguageM.GetTextValue ("U_Review"), MsgResult, SmartLocalization.LanguageM.GetTextValue ("U_확인"), SmartLocalization.LanguageM.GetTextValue ("U_Cancle"));
			}
		}

	}

	void MsgResult(DialogResult p_result)
	{
		PlayerPrefs.SetInt ("ReviewCheck", 1);
		if (p_result == DialogResult.OK) {
			_On_ReviewClick ();
		} else {
			IsReview = false;
		}
	}

	public void _On_ReviewClick()
	{
		string url = "market://details?id=com.obsadex.fsoccer";
		Application.OpenURL(url);
	}

	public void _On_NextBTNAniComplete()
	{
		DOVirtual.DelayedCall (0.1f, DelayBTNAniComplete);
	}

	protected void DelayBTNAniComplete()
	{
		if(m_ISBonus)
		{
			BonusBTN.interactable = true;
			NextBTN.interactable = false;
		}
		else
		{
			Debug.Log ("기존 골드애니");
		}
	}

	protected void SetInitSetting()
	{
		if (m_ISInitSetting) {
			return;		
		}

		m_StarRectList.Clear ();
		int p_maxCount = StarDoAniRectList.Count;
		RectTransform p_target = null;

		for (int i = 0; i < p_maxCount; i++) {
			p_target = StarDoAniRectList [i].GetComponent<RectTransform> ();
			if(p_target == null)
			{
				Debug.LogErrorFormat (" Mission AniPanel UI Null Rect : {0}", i);
				continue;
			}

			m_StarRectList.Add (p_target);
		}

		m_ISInitSetting = true;
	}

	/// <summary>
	/// Each icon is placed at a random point within RandomOffsetSize of PlayerTargetPos and flies
	/// to GoldIcon's position. It stays hidden until its delay ends and hides again when it
	/// arrives. PrizLabel counts up over p_delayani minus 0.2 seconds, so a value of 1.0 gives 0.8
	/// s.
	/// </summary>
	public void StartGoldAni(float p_delayani ,int p_allgoldval)
	{
		int p_maxCount = PlayerGoldIconList.Count;

		Vector3 p_targetPos = GoldIcon.transform.position;
		Vector3 p_sourcePos = PlayerTargetPos.position;

		float p_offset = 0.0f;
		Vector3 p_randomPos = Vector3.zero;
		for (int i = 0; i < p_maxCount; i++) {
			// Captured inside the loop so that each closure refers to its own icon.
			Image iconimg = PlayerGoldIconList [i];

			p_randomPos = UnityEngine.Random.insideUnitCircle * RandomOffsetSize;
			p_randomPos.x = p_sourcePos.x + p_randomPos.x;
			p_randomPos.y = p_sourcePos.y + p_randomPos.y;
			p_randomPos.z = p_sourcePos.z;

			PlayerGoldIconList [i].gameObject.SetActiveSelf (false);
			PlayerGoldIconList [i].transform.position = p_randomPos;
			PlayerGoldIconList [i].transform.DOMove (p_targetPos, GoldIconMoveDurationSec).SetEase (GoldIconEaseType).SetDelay (p_offset).OnPlay (delegate{
				GoldIconPlayEvent (iconimg);
			}).OnComplete (delegate {
				GoldIconMoveComplete (iconimg);
			});
			// Set after the tween is created, so icon i waits GoldIconDelaySec*(i-1). With 0.05,
			// icons 0 and 1 start at once, icon 2 at 0.05 s and icon 3 at 0.10 s.
			p_offset = GoldIconDelaySec * (float)i;
		}



		PrizLabel.text = "0";
		DOVirtual.Float (0.0f, p_allgoldval, p_delayani -0.2f, UpdateLabel);

	}

	/// <summary>
	/// Hides every gold icon and moves it onto PlayerTargetPos's position.
	/// </summary>
	protected void AllHideGoldIcon()
	{
		int p_maxCount = PlayerGoldIconList.Count;

		Vector3 p_targetPos = PlayerTargetPos.position;
		Vector3 p_randomPos = Vector3.zero;

		for(int i = 0 ; i < p_maxCount ; i++)
		{
			PlayerGoldIconList[i].gameObject.SetActiveSelf(false);		
			p_randomPos = UnityEngine.Random.insideUnitCircle * RandomOffsetSize;
			p_randomPos.x = p_targetPos.x + p_randomPos.x;
			p_randomPos.y = p_targetPos.y + p_randomPos.y;
			p_randomPos.z = p_targetPos.z;
			PlayerGoldIconList[i].transform.position = p_targetPos;
		}
	}

	protected void GoldIconPlayEvent(Image p_target)
	{
		p_target.gameObject.SetActiveSelf (true);
	}

	protected void GoldIconMoveComplete(Image p_target)
	{
		p_target.gameObject.SetActiveSelf (false);	
	}

	protected void UpdateLabel(float p_val)
	{
		PrizLabel.text = string.Format("{0}", (int)p_val);
	}
}
