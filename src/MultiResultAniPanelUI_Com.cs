/*
 * Plays the end-of-match reward sequence for a two-player game. It settles each side's gold from
 * the two scores and credits the local player at once, then runs a chain of DOTween callbacks to
 * reveal the result. The chain runs from SetMultiResultAniPanelUICom to the background slide, then
 * _On_BGMoveComplete, then SetDelayTween (flying gold icons and counting labels), and ends with
 * GoldIconMoveAniComplete, which checks whether the player can afford another match. The gold
 * fields filled in the first step are read by every later step, so they must be set before the
 * chain starts.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using SmartLocalization;

public class MultiResultAniPanelUI_Com : MonoBehaviour
{
	public MultiPlayResultPanelUI_Com LinkMultiPlayResultPanelUICom;
	public DOTweenAnimation BGAnimationRect;

	protected RectTransform BGAniRect;

	public RectTransform PlayerInfoPanelUI;
	public RectTransform OtherInfoPanelUI;

	public RectTransform GoldRectUI;
	public Button HomeBTN;
	public Button  NewMatchingBTN;
	public Button RematchBTN;
	public Slider AutoRematchSlider;

	public Image PlayWinMarkImg;
	public Image OtherWinMarkImg;
	public Text AllGoldPrizeLabel;
	public Text PlayerPrizeLabel;
	public Text OtherPrizeLabel;

	/// <summary>
	/// Total pot, the entry cost plus the bonus; shown on AllGoldPrizeLabel when the background
	/// lands, before StartGoldAni starts counting the pot label down.
	/// </summary>
	protected int m_AllResultGold;
	protected int m_PlayerGold;
	protected int m_OtherGold;

	protected int m_PlayerScore;
	protected int m_OtherScore;
	public float ButtonAniDurationSec = 0.3f;

	public float WinIconDurationSec = 0.3f;
	public float DelayContinueBTNSec = 0.4f;

	/// <summary>
	/// Icons in both lists start at GoldIcon's world position and fly toward PlayerTargetPos or
	/// OtherTargetPos.
	/// </summary>
	[Header("[골드적용용]")]
	public RectTransform PrizRectTrans;
	public Image GoldIcon;
	public RectTransform PlayerTargetPos;
	public RectTransform OtherTargetPos;

	public List<Image> PlayerGoldIconList = new List<Image>();
	public List<Image> OtherGoldIconList = new List<Image>();

	public float GoldIconMoveDurationSec = 0.1f;
	public float GoldIconDelaySec = 0.05f;
	public Ease GoldIconEaseType = Ease.OutSine;
	/// <summary>
	/// Radius of the random scatter around each target point, in world position units.
	/// </summary>
	public float RandomOffsetSize = 0.2f;
	/// <summary>
	/// Wait from the start of the icon flight until the affordability check runs; it is timed on
	/// its own, apart from the per-icon tweens.
	/// </summary>
	public float GoldIconMoveTotalDurationSec = 0.9f;

	private bool m_ISInitSetting;

	[Header("[테스트확인용]")]
	public int Test_PlayerGold = 1000;
	public int Test_OtherGold = 1000;

	/// <summary>
	/// Call once per finished match: the payout and achievement updates happen here, before the
	/// enabled check, so even a disabled panel still credits gold.
	/// </summary>
	public void SetMultiResultAniPanelUICom(int p_playerscore, int p_otherscore)
	{
		SetInitSetting();

		AllHideGoldIcon();

		m_PlayerScore = p_playerscore;
		m_OtherScore = p_otherscore;

		Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.SetINCrementAchievementMutiScore(m_PlayerScore);

        // Running count of played matches kept in PlayerPrefs; the achievement receives the
        // cumulative total, not a one-step increment.
        int persentPlayTime = PlayerPrefs.GetInt("MultiAchivePlayTime" ,0) +1 ;
        PlayerPrefs.SetInt("MultiAchivePlayTime" ,persentPlayTime);
        Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.SetINCrementAchievementMutiPlayTime(persentPlayTime);
        
		// Draw: both sides are shown the entry cost, and the player gets that amount back.
		if (m_PlayerScore == m_OtherScore)
		{
			//비김.
			Singleton_Mono_NotDestroy<FingerSoccerAnalyticsManager>.GetI.SuccessedInMultiGameDraw();
			m_PlayerGold = MultiPanelUI_Com.MultGameUseMPPoint;
			m_OtherGold = MultiPanelUI_Com.MultGameUseMPPoint;
			Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(m_PlayerGold,true);
		}
		else if (m_PlayerScore > m_OtherScore)
		{
            // Same cumulative PlayerPrefs counter, here for wins.
            int winCount = PlayerPrefs.GetInt("MultiAchivePlayWin" ,0) +1;
            PlayerPrefs.SetInt("MultiAchivePlayWin" ,winCount);
            Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.SetINCrementAchievementMutiWin(winCount);
            
			//플레이어 승리.
			Singleton_Mono_NotDestroy<FingerSoccerAnalyticsManager>.GetI.SuccessedInMultiGameWin();
			// The winner is shown the entry cost plus the bonus, and the loser is shown a fixed
			// 50.
			m_PlayerGold = MultiPanelUI_Com.MultGameUseMPPoint + MultiPanelUI_Com.MultGamePlusPoint;
			Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(m_PlayerGold,true);

			m_OtherGold = 50;
		}
		else
		{
			//상대승리.
			Singleton_Mono_NotDestroy<FingerSoccerAnalyticsManager>.GetI.SuccessedInMultiGameLose();
			// On a loss the player is still credited 50.
			m_PlayerGold = 50;
			m_OtherGold = MultiPanelUI_Com.MultGameUseMPPoint + MultiPanelUI_Com.MultGamePlusPoint;
			Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(m_PlayerGold,true);
		}

		m_AllResultGold = MultiPanelUI_Com.MultGameUseMPPoint + MultiPanelUI_Com.MultGamePlusPoint;

		// When the component is disabled, the payout above has already happened and only the
		// animation is skipped.
		if ( this.enabled == false)
		{
			return;
		}
		// Cached lazily from the DOTweenAnimation's object, so that component's duration and ease
		// can be reused for a tween built here in code.
		if (BGAniRect == null)
		{
			BGAniRect = BGAnimationRect.GetComponent<RectTransform>();
		}

		// Everything revealed later starts hidden, so the sequence can replay on a reused panel.
		PlayerInfoPanelUI.gameObject.SetActiveSelf(false);
		OtherInfoPanelUI.gameObject.SetActiveSelf(false);
		GoldRectUI.gameObject.SetActiveSelf(false);
		HomeBTN.gameObject.SetActiveSelf(false);

		NewMatchingBTN.gameObject.SetActiveSelf(false);
		RematchBTN.gameObject.SetActiveSelf(false);

		PlayWinMarkImg.gameObject.SetActiveSelf(false);
		OtherWinMarkImg.gameObject.SetActiveSelf(false);

		// From makes the background start at local Y -1000 (an offset from its current Y when the
		// animation is marked relative) and slide back to where it sits now; landing triggers the
		// next step.
		BGAniRect.DOLocalMoveY(-1000, BGAnimationRect.duration).From(BGAnimationRect.isRelative).SetEase(BGAnimationRect.easeType)
			.OnComplete(_On_BGMoveComplete);

		ResetSetGoldIconImageNLabel();
	}

	public void _On_BGMoveComplete()
	{
		PlayerInfoPanelUI.gameObject.SetActiveSelf(true);
		OtherInfoPanelUI.gameObject.SetActiveSelf(true);
		GoldRectUI.gameObject.SetActiveSelf(true);

		// The pot shows its full value, and both side labels start at X0 until StartGoldAni counts
		// them up.
		AllGoldPrizeLabel.text = string.Format("X{0}", m_AllResultGold);
		PlayerPrizeLabel.text = string.Format("X{0}", 0);
		OtherPrizeLabel.text = string.Format("X{0}", 0);

		PlayerInfoPanelUI.gameObject.SetActiveSelf(true);
		GoldRectUI.gameObject.SetActiveSelf(true);

		// Compares gold amounts, not scores, to pick the mark: equal gold (the draw case) shows no
		// mark and waits DelayContinueBTNSec instead.
		if (m_OtherGold == m_PlayerGold)
		{
			DOVirtual.DelayedCall(DelayContinueBTNSec, SetDelayTween);
		}
		else if (m_OtherGold > m_PlayerGold)
		{
			OtherWinMarkImg.gameObject.SetActiveSelf(true);
			// The mark shrinks from 4.5x down to its normal scale, then continues the chain.
			OtherWinMarkImg.transform.DOScale(4.5f, WinIconDurationSec).From().OnComplete(SetDelayTween);
		}
		else
		{
			PlayWinMarkImg.gameObject.SetActiveSelf(true);
			PlayWinMarkImg.transform.DOScale(4.5f, WinIconDurationSec).From().OnComplete(SetDelayTween);
		}

		// Home is visible from here but disabled until SetDelayTween, so the player cannot leave
		// mid-reveal.
		HomeBTN.gameObject.SetActiveSelf(true);
		HomeBTN.interactable = false;

	}

	protected void WinIconAnimationComplete()
	{
	}


	/// <summary>
	/// Third step: unlocks Home, slides the two match buttons in from local X 400, and starts the
	/// gold flight with a 1 second base, so the labels count over 0.8 seconds.
	/// </summary>
	protected void SetDelayTween()
	{
		HomeBTN.interactable = true;

		NewMatchingBTN.gameObject.SetActiveSelf(true);
		RematchBTN.gameObject.SetActiveSelf(true);
		// Both buttons stay disabled here; only the NewMatching tween reports completion, and the
		// linked result panel then updates Rematch.
		NewMatchingBTN.interactable = false;
		RematchBTN.interactable = false;


		NewMatchingBTN.transform.DOLocalMoveX(400f, ButtonAniDurationSec).From().OnComplete(ButtonAnimComplete);
		RematchBTN.transform.DOLocalMoveX(400f, ButtonAniDurationSec).From();

		StartGoldAni(1.0f, m_PlayerGold, m_OtherGold);

		DOVirtual.DelayedCall(GoldIconMoveTotalDurationSec, GoldIconMoveAniComplete);

	}

	protected void ButtonAnimComplete()
	{
		LinkMultiPlayResultPanelUICom.UpdateRematchBTNEnable();
	}


	private void ResGoldMessageBoxResult(DialogResult p_result)
	{
		Debug.LogFormat("ResMessageBoxResult : {0}", p_result);
		if (p_result == DialogResult.OK)
		{
			csStatic.instance.ui.SetChnageBuyGoldPanel();
		}
		else
		{
			csStatic.instance.ui.MultiResultUICom._On_HomeClick();

		}
	}

	/// <summary>
	/// Final step: if the balance, read after this match's payout, is below the entry cost,
	/// NewMatching stays locked and a dialog offers buying gold (OK) or going home (Cancel).
	/// </summary>
	protected void GoldIconMoveAniComplete()
	{

		if (MultiPanelUI_Com.MultGameUseMPPoint > Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold)
		{
			string msg = LanguageM.GetTextValue("돈 부족");
			string title = LanguageM.GetTextValue("Warring");
			ModalTopCanvas.OkCancelMessageBoxShow(msg, title, ResGoldMessageBoxResult, LanguageM.GetTextValue("U_확인"), LanguageM.GetTextValue("U_Cancle"));
			NewMatchingBTN.interactable = false;
		}
		else
		{
			NewMatchingBTN.interactable = true;
		}
	}

	/// <summary>
	/// OK returns home; any other result leaves the panel as it is.
	/// </summary>
	private void ResMessageBoxResult(DialogResult p_result)
	{
		Debug.LogFormat("ResMessageBoxResult : {0}", p_result);
		if (p_result == DialogResult.OK)
		{
			csStatic.instance.ui.MultiResultUICom._On_HomeClick();
		}
	}

	protected void ResetSetGoldIconImageNLabel()
	{
		AllGoldPrizeLabel.text = "X0";
	}


	/// <summary>
	/// Hides every icon in both lists and parks it on GoldIcon, so the next flight starts from the
	/// pot.
	/// </summary>
	protected void AllHideGoldIcon()
	{
		int goldiconlistcnt = PlayerGoldIconList.Count;
		Vector3 pos = GoldIcon.transform.position;

		for (int i = 0; i < goldiconlistcnt; i++)
		{
			PlayerGoldIconList[i].gameObject.SetActiveSelf(false);
			PlayerGoldIconList[i].transform.position = pos;
		}

		goldiconlistcnt = OtherGoldIconList.Count;

		for (int i = 0; i < goldiconlistcnt; i++)
		{
			OtherGoldIconList[i].gameObject.SetActiveSelf(false);
			OtherGoldIconList[i].transform.position = pos;
		}

	}

	/// <summary>
	/// The cast truncates, so 37.9 shows as X37.
	/// </summary>
	protected void UpdateLabel(float p_val)
	{
		AllGoldPrizeLabel.text = string.Format("X{0}", (int)p_val);
	}

	/// <summary>
	/// A side with zero or negative gold gets no icons and no count, so its label keeps the X0
	/// written earlier.
	/// </summary>
	public void StartGoldAni(float p_delayani, int p_playgold, int p_othergold)
	{
		int goldiconlistcnt = PlayerGoldIconList.Count;
		Vector3 pos = GoldIcon.transform.position;

		Vector3 goldInfoPos = PlayerTargetPos.position;
		float delaysec = 0;
		Vector3 icontargetpos = Vector3.zero;

		if (p_playgold > 0)
		{
			for (int i = 0; i < goldiconlistcnt; i++)
			{
				Image iconimg = PlayerGoldIconList[i];
				// insideUnitCircle gives a Vector2, so z is replaced below by the target's z; each
				// icon lands at a random point within RandomOffsetSize of its target.
				icontargetpos = UnityEngine.Random.insideUnitCircle * RandomOffsetSize;
				icontargetpos.x = goldInfoPos.x + icontargetpos.x;
				icontargetpos.y = goldInfoPos.y + icontargetpos.y;
				icontargetpos.z = goldInfoPos.z;


				// Reset before tweening so the icon appears only when its delayed tween starts
				// playing (OnPlay) and vanishes on landing.
				PlayerGoldIconList[i].gameObject.SetActiveSelf(false);
				PlayerGoldIconList[i].transform.position = pos;

				PlayerGoldIconList[i].transform.DOMove(icontargetpos, GoldIconMoveDurationSec).SetEase(GoldIconEaseType)
					.SetDelay(delaysec).OnPlay(()=>
						{
							GoldIconPlayEvent(iconimg);
						})
					.OnComplete(()=>
						{
							GoldIconMoveComplete(iconimg);
						});
				;
				// The delay is updated after the tween is built, so with 0.05 the first four icons
				// get delays of 0, 0, 0.05 and 0.10.
				delaysec = GoldIconDelaySec * i;
			}

			// Counts up over p_delayani minus 0.2 seconds; the completion handler writes the exact
			// value, because the per-frame cast may truncate the last step.
			DOVirtual.Float(0, p_playgold, p_delayani-0.2f, (x) =>
			{
				PlayerPrizeLabel.text = string.Format("X{0}", (int)x);
			}).OnComplete(()=>	
			           {
				PlayerPrizeLabel.text = string.Format("X{0}", p_playgold);
			}); ;
		}

		if (p_othergold > 0)
		{
			goldiconlistcnt = OtherGoldIconList.Count;
			pos = GoldIcon.transform.position;

			goldInfoPos = OtherTargetPos.position;
			delaysec = 0;


			for (int i = 0; i < goldiconlistcnt; i++)
			{
				Image iconimg = OtherGoldIconList[i];
				icontargetpos = UnityEngine.Random.insideUnitCircle * RandomOffsetSize;
				icontargetpos.x = goldInfoPos.x + icontargetpos.x;
				icontargetpos.y = goldInfoPos.y + icontargetpos.y;
				icontargetpos.z = goldInfoPos.z;


				OtherGoldIconList[i].gameObject.SetActiveSelf(false);
				OtherGoldIconList[i].transform.position = pos;

				OtherGoldIconList[i].transform.DOMove(icontargetpos, GoldIconMoveDurationSec).SetEase(GoldIconEaseType)
					.SetDelay(delaysec).OnPlay(()=>
						{
							GoldIconPlayEvent(iconimg);
						})
					.OnComplete(()=>
						{
							GoldIconMoveComplete(iconimg);
						});
				// Same staggering as for the player list.
				delaysec = GoldIconDelaySec * i;
			}

			DOVirtual.Float(0, p_othergold, p_delayani-0.2f, (x) =>
			{
				OtherPrizeLabel.text = string.Format("X{0}", (int)x);
			}).OnComplete(()=>	
			           {
				OtherPrizeLabel.text = string.Format("X{0}", p_othergold);
			});
		}


		// The pot label counts down from the sum of both payouts to zero, which can differ from
		// the m_AllResultGold shown before.
		AllGoldPrizeLabel.text = "X0";
		DOVirtual.Float((p_playgold + p_othergold), 0, p_delayani-0.2f, UpdateLabel);
	}

	protected void GoldIconPlayEvent(Image p_target)
	{
		p_target.gameObject.SetActiveSelf(true);
	}

	protected void GoldIconMoveComplete(Image p_target)
	{
		p_target.gameObject.SetActiveSelf(false);
	}

	/// <summary>
	/// Feeds the test values in as scores: with both at the default 1000 the draw branch runs, and
	/// gold is really credited.
	/// </summary>
	public void _On_Editor_TestPanelAni()
	{
		SetMultiResultAniPanelUICom(Test_PlayerGold, Test_OtherGold);
	}

	protected void SetInitSetting()
	{
		if(m_ISInitSetting)
		{
			return;
		}
		else
		{
			m_ISInitSetting = true;

		}
	}

	private void Start()
	{
	}

}
