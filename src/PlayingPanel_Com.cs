/*
 * Runs the in-match heads-up panel for single, bonus and multiplayer shooting games: score and
 * multiplier, the objective icon, the remaining-time or remaining-shot gauge, the three skill
 * buttons and the pop-up message panels. Mission data comes from csStatic.instance.mis, mainly
 * indexed reads of curMission and curMissionResult, plus several singletons. The SetVisible entry
 * methods first reset message panels and the timer, then set up each sub-rect for the current
 * mode. The SetPrev variants run the same setup but leave the countdown stopped until
 * SetGoalNTimeAttackPlay resumes it. Update advances the bonus timer and the countdown every frame
 * while the panel is active, and a countdown that runs out fails the mission.
 */
using DG.Tweening;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;

public class PlayingPanel_Com : MonoBehaviour
{
	/// <summary>
	/// Seconds that the LeanTween scale and fade on the "+N" score label last in
	/// AddTweenScoreLabel.
	/// </summary>
	[SerializeField]
	protected float m_AddScoreDurationSec = 5f;

	/// <summary>
	/// Uniform scale the "+N" label grows to over m_AddScoreDurationSec; with both at 5 it reaches
	/// five times its captured scale after five seconds.
	/// </summary>
	[SerializeField]
	protected float m_AddScoreScaleSize = 5f;

	/// <summary>
	/// Scale read from PlayerAddScoreLabel the first time AddTweenScoreLabel runs and restored
	/// before every later animation, so a new hit starts from the original size and not from a
	/// half-grown one.
	/// </summary>
	protected Vector3 m_InitAddLabelSize = Vector3.one;

	/// <summary>
	/// World position set by SetPositionAddScore; AddTweenScoreLabel projects it from the main
	/// camera onto the UI camera to place the "+N" label.
	/// </summary>
	protected Vector3 m_InitAddLabelPosition = Vector3.zero;

	/// <summary>
	/// Label colour captured on first use and restored before each animation, so a label that was
	/// fading out becomes fully visible again.
	/// </summary>
	protected Color m_InitAddLabelColor = new Color(1f, 1f, 1f, 1f);

	/// <summary>
	/// Copy of the captured colour with alpha forced to 0, used as the end colour of the fade.
	/// </summary>
	protected Color m_AddLabelColor = new Color(1f, 1f, 1f, 1f);

	public RectTransform PlayerRect;

	public RectTransform TimeAttackRect;

	public RectTransform ArcadeNNotMiss;

	public RectTransform BonusTrnas;

	public RectTransform MultiRectBG;

	public RectTransform Tutorial;

	/// <summary>
	/// Mode cached from mission data during setup and read again in UpdateRemineArcadeGoalCount.
	/// </summary>
	private eModeInMission m_CurrentMissionMode = eModeInMission.none;

	[Header("[튜토리얼 관련]")]
	public TutorialPanelUI_Com _TutorialAni;

	/// <summary>
	/// While false, UpdateRemineTimeAttack does not advance the clock and SetGoalNTimeAttackPlay
	/// skips its label refresh; SetTutorialRect clears it.
	/// </summary>
	public bool m_IsTutorialFinish = true;

	public Text TutorialText;

	/// <summary>
	/// Score multiplier shown as "xN": SetPlayerRect resets it to 1 and UpdateAddWeightScoreVal
	/// replaces it with the value from GetCurrentScoreWeightVal.
	/// </summary>
	private int m_KickerWeightMultiVal = 1;

	[Header("[멀티]")]
	public Button BackBTN;

	[Header("[플레이어]")]
	public Text PlayerNameLabel;

	public Text ScoreLabel;

	public Text PlayerMoney;

	public csCountingTween ScoreTweenLabel;

	public Image ScoreWeightRectImg;

	public Text PlayerX1Label;

	public Text PlayerAddScoreLabel;

	public Button PauseBtn;

	public Text m_CurStageTxt;

	[Header("[골키퍼]")]
	public Text GoalKeeperX1Label;

	public Image GoalKeeperBGExpImg;

	[Header("[타임어택]")]
	public Image TimeAttackBG;

	public Image TimeAttackRadialBG;

	public Text RemineText;

	/// <summary>
	/// Gate for the countdown. SetTimeAttackRect and SetGoalNTimeAttackPlay set it; pause, reset
	/// and the SetPrev setup methods clear it.
	/// </summary>
	protected bool m_ISTimeAttackUpdate;

	protected float m_StartCurTimeSec;

	/// <summary>
	/// Base length of the countdown in seconds. The actual limit adds mission and item extra
	/// seconds, read again each frame, so an extension takes effect on the next frame.
	/// </summary>
	protected float m_EndTimeSec;

	protected float m_CurrentCurTime;

	protected float m_RemineSec;

	protected float m_RemineSecNormal;

	/// <summary>
	/// Built by adding Time.deltaTime on each frame that passes the guards in
	/// UpdateRemineTimeAttack, so paused or tutorial time is not counted, unlike a difference of
	/// Time.time values.
	/// </summary>
	protected float m_ElapseSec;

	/// <summary>
	/// Default colour of the remaining-time text. InitSettingDatas replaces it with
	/// RemineText.color on first setup, and StopAlertTimeTween restores it to both time labels.
	/// </summary>
	[Header("[경고시간]")]
	[SerializeField]
	[ShowOnly]
	protected Color m_InitTimeColor = new Color(0.8f, 0.5f, 0.2f);

	public Color m_AlertColor0 = new Color(0.2f, 0.1f, 1f);

	public Color m_AlertColor1 = new Color(1f, 0.1f, 0.1f);

	/// <summary>
	/// Remaining seconds at or below which the alert starts; with 5, the beep loop and alert images
	/// begin once 4.9 seconds are left.
	/// </summary>
	public float AlertSec = 5f;

	public float AlertChangeColorSec = 0.5f;

	public float ScaleOffset = 1.1f;

	public LoopType ScaleLoopType;

	protected DG.Tweening.Tween AlertColorTween;

	protected DG.Tweening.Tween AlertScaleTween;

	/// <summary>
	/// Keeps StartAlertTimeTween from building a second beep loop while one is running;
	/// StopAlertTimeTween clears it.
	/// </summary>
	private bool m_ISAlertTimeTween;

	public Image AlertImage;

	public Image MultiAlertImage;

	protected DG.Tweening.Tween AlertImageColorTween;

	/// <summary>
	/// Looping DOTween delayed call that plays the countdown sound once per second until
	/// StopAlertTimeTween kills it.
	/// </summary>
	protected DG.Tweening.Tween AlertBeepSoundTween;

	private int testLv;

	private float timer;

	private float sec;

	public bool CheckClearAni;

	[Header("[아케이드,NotMiss]")]
	public Image GoalCountRadialBG;

	public Text GoalRemineText;

	public Sprite AcadeModeSprite;

	public Sprite NotMisModeSprite;

	/// <summary>
	/// Set for arcade and notmiss missions. While it is set, the countdown is skipped and
	/// SetGoalNTimeAttackPlay refreshes the shot count instead of resuming the timer.
	/// </summary>
	protected bool m_ISArcadeMode;

	/// <summary>
	/// Shot allowance read from curMission[13]; forced to 10 when the mission gives zero or less.
	/// </summary>
	protected int m_ShootMaxCount;

	protected int m_CurrCount;

	[Header("[거리확인용]")]
	public Text DistLabel;

	[Header("[보너스]")]
	public Text BonusCountLabel;

	public Text BonusTimeLabel;

	[Header("[스킬구입UI]")]
	public BuyItemPanelUI_Com MemBuyItemPanel;

	public GameObject MemSkillPanel;

	[Header("[스킬목록버턴들]")]
	public Button FireBallBTN;

	public Button Score2XBTN;

	public Button BigBallBTN;

	public Text FireBallBTNCnt;

	public Text Score2XBTNCnt;

	public Text BigBallBTNCnt;

	public GameObject Score2XBTNEffect;

	public GameObject BigBallBTNEffect;

	public GameObject[] FireBallBTNBacgGround;

	public GameObject[] Score2XBTNBacgGround;

	public GameObject[] BigBallBTNBacgGround;

	[Header("[미션라벨]")]
	public Text CurrentMissionlabel;

	[Header("[메시지판넬UI]")]
	public GoalKeeperNotiMessagePanelUI_Com GoalKeeperNotiMessagePanelUICom;

	public ScoreNotiMessagePanelUI_Com ScoreNotmiMeesagePanelUICom;

	public SkillUseMessagePanelUI_Com SkillUseMessagePanelUICom;

	public NotiMessagePanelUI_Com NotiMessagePanelUICom2;

	public NotiMessagePanelUI_Com ComboMessagePanelUICom;

	public FireShootMessagePanelUI_Com FireShootPanelCom;

	public MultiGoalMissNotiMessage_Com PlayerGoalMisNotiCom;

	public MultiGoalMissNotiMessage_Com OtherPlayerGoalMisNotiCom;

	/// <summary>
	/// Becomes true once the "+N" label's original scale and colour have been captured.
	/// </summary>
	protected bool m_ISInitLabelSetting;

	/// <summary>
	/// Selects the multiplayer behaviour: score tweens on the multi label, win icons, no pause, and
	/// no objective compare UI.
	/// </summary>
	private bool m_ISMultiPlay;

	public bool m_IsFireShoot;

	public bool m_IsScoreDobleShoot;

	public bool m_IsBigBall;

	[Header("[멀티확인용]")]
	public Text OtherScoreLabel;

	public csCountingTween MultiOtherScoreTweenLabel;

	public Text OtherNameLabel;

	public Image MultiGKEXPImg;

	public Image MultiMyEXPImg;

	public Text MultiMyScoreLabel;

	public csCountingTween MultiMyScoreTweenLabel;

	public Text MultiMyX1Label;

	public Text MultiGKX1Label;

	public Text MultiPlayerNameLabel;

	public Text MultiRemineSecLabel;

	public Image MultiPlayerWinIcon;

	public Image MultiOtherWinIcon;

	/// <summary>
	/// Last opponent score received; the next report minus this value gives the points just added.
	/// </summary>
	protected int m_PrevOtherPlayerScore;

	protected int m_CurrentOtherPlayerScore;

	/// <summary>
	/// Lets InitSettingDatas run its body once, so the colour capture and the shoot-event
	/// subscription happen a single time.
	/// </summary>
	private bool m_IsInitSetting;

	/// <summary>
	/// Score at the previous UpdateScoreLabel call; the new score minus this value is the amount
	/// tweened.
	/// </summary>
	private int PrevScore;

	[Header("[비교]")]
	public Image CompareIcon;

	public Image CompareArrIcon;

	public Text CompareInLabel;

	public Text CompareLabel;

	[Header("[DefaultLabel]")]
	public Text DF_ScoreTextLabel;

	public Text DF_PurposeTextLabel;

	public Text DF_RemineTextLabel;

	public Text DF_RemineGoalTextlabel;

	public Text DF_BonusTextLabel;

	public Text DF_MultiRemineTitleLabel;

	/// <summary>
	/// Set by Start once it subscribes to language changes; OnDestroy unsubscribes only when this
	/// flag is set.
	/// </summary>
	private bool m_ISInitSetting;

	/// <summary>
	/// Picks the localized tutorial text by stage number; only stages 0, 3, 4, 9, 11 and 41 have
	/// text, and any other stage keeps whatever text was there before. Clearing m_IsTutorialFinish
	/// freezes the countdown while the tutorial is up. The animation plays only when Shoot.share
	/// exists.
	/// </summary>
	public void SetTutorialRect(int stage_, bool direct_)
	{
		Debug.Log("언제 타냐 ");
		m_IsTutorialFinish = false;
		if (stage_ == 0)
		{
			TutorialText.text = LanguageM.GetTextValue("튜토리얼");
		}
		else if (stage_ == 3)
		{
			TutorialText.text = LanguageM.GetTextValue("튜토리얼2");
		}
		else if (stage_ == 4)
		{
			TutorialText.text = LanguageM.GetTextValue("튜토리얼4");
		}
		else if (stage_ == 9)
		{
			TutorialText.text = LanguageM.GetTextValue("튜토리얼3");
		}
		else if (stage_ == 11)
		{
			TutorialText.text = LanguageM.GetTextValue("골 성공시 점수를 2배로 획득합니다");
		}
		else if (stage_ == 41)
		{
			TutorialText.text = LanguageM.GetTextValue("거대한 공으로 모든 장애물을 날려버립니다.");
		}
		Tutorial.gameObject.SetActiveSelf(true);
		if (null != Shoot.share)
		{
			Shoot.share._isInTutorial = true;
			_TutorialAni.ShowImageTutorial(stage_, direct_);
		}
	}

	/// <summary>
	/// Hides the tutorial rect and, when Shoot.share exists, clears its tutorial flag;
	/// m_IsTutorialFinish is left as it is.
	/// </summary>
	public void ResetTutorialRect()
	{
		Tutorial.gameObject.SetActiveSelf(false);
		if (null != Shoot.share)
		{
			Shoot.share._isInTutorial = false;
		}
	}

	public bool GetIsMultiPlay
	{
		get
		{
			return m_ISMultiPlay;
		}
		set
		{
			m_ISMultiPlay = value;
		}
	}

	/// <summary>
	/// Runs the full single-play setup, then stops the countdown again for timed modes, so the
	/// clock waits for SetGoalNTimeAttackPlay instead of running during intro screens.
	/// </summary>
	public void SetPrevVisibleSettingPlayingPanelCom()
	{
		SetVisibleSettingPlayingPanelCom();
		eModeInMission currentMissionGameModeType = csStatic.instance.mis.GetCurrentMissionGameModeType();
		if (currentMissionGameModeType == eModeInMission.timeattack || currentMissionGameModeType == eModeInMission.multimode)
		{
			m_ISTimeAttackUpdate = false;
		}
	}

	/// <summary>
	/// Order matters here. InitSettingDatas captures the default time colour before any alert can
	/// change it. ResetHideMessagePanelUICom also resets the timer. Mission extras are set before
	/// SetTimeAttackRect and SetArcadeNNotMissRect read the extra seconds and goal counts.
	/// ResetPlayingPanelCom clears the arcade flag before SetArcadeNNotMissRect sets it again for
	/// arcade-type missions.
	/// </summary>
	public void SetVisibleSettingPlayingPanelCom()
	{
		InitSettingDatas();
		m_ISMultiPlay = false;
		ResetHideMessagePanelUICom();
		csStatic.instance.mis.SetItemEXAddGoalNSec();
		csStatic.instance.ui.SetShootEnable(true);
		ResetPlayingPanelCom();
		m_CurrentMissionMode = csStatic.instance.mis.GetCurrentMissionGameModeType();
		SetPlayerRect();
		SetTimeAttackRect();
		SetArcadeNNotMissRect();
		SetOppChallenge();
		SetSkillBTN();
		SetCurrentMissionLabel();
		MultiRectBG.gameObject.SetActiveSelf(false);
		BonusTrnas.gameObject.SetActiveSelf(false);
		SetMissionCompareUI();
	}

	/// <summary>
	/// Bonus-mode setup that leaves the countdown stopped for timed mission types, matching
	/// SetPrevVisibleSettingPlayingPanelCom.
	/// </summary>
	public void SetPrevVisiblSettingBonusModePanelCom()
	{
		SetVisiblSettingBonusModePanelCom();
		eModeInMission currentMissionGameModeType = csStatic.instance.mis.GetCurrentMissionGameModeType();
		if (currentMissionGameModeType == eModeInMission.timeattack || currentMissionGameModeType == eModeInMission.multimode)
		{
			m_ISTimeAttackUpdate = false;
		}
	}

	/// <summary>
	/// Hides the timer, shot gauge, player rect and skill buttons and shows the bonus rect. The
	/// MachingOneBy bonus shows a ball counter such as "2/5"; every other bonus type shows the time
	/// label instead.
	/// </summary>
	public void SetVisiblSettingBonusModePanelCom()
	{
		InitSettingDatas();
		m_ISMultiPlay = false;
		csStatic.instance.ui.SetShootEnable(true);
		ResetHideMessagePanelUICom();
		ResetPlayingPanelCom();
		SetPlayerRect();
		ResetAttackTimer();
		TimeAttackRect.gameObject.SetActiveSelf(false);
		ArcadeNNotMiss.gameObject.SetActiveSelf(false);
		SetSkillBTN();
		SetSkillBonusMode();
		MultiRectBG.gameObject.SetActiveSelf(false);
		BonusTrnas.gameObject.SetActiveSelf(true);
		PlayerRect.gameObject.SetActiveSelf(false);
		SetMissionCompareUI();
		if (csStatic.instance.Bonus.BonusModeType == E_BonusModeType.MachingOneBy)
		{
			BonusCountLabel.gameObject.SetActiveSelf(true);
			BonusCountLabel.text = $"{csStatic.instance.Bonus.OneTargetBallCount}/{csStatic.instance.Bonus.OneTargetBallMaxCount}";
			BonusTimeLabel.gameObject.SetActiveSelf(false);
		}
		else
		{
			BonusTimeLabel.text = csStatic.instance.Bonus.BonusTimeCount.ToString();
			BonusTimeLabel.gameObject.SetActiveSelf(true);
			BonusCountLabel.gameObject.SetActiveSelf(false);
		}
	}

	/// <summary>
	/// Shows the bonus time cut down to whole seconds (7.8 gives "7"); does nothing while the panel
	/// or the time label is hidden.
	/// </summary>
	public void UpdateBonusTimeCountlabel()
	{
		if (base.gameObject.activeSelf && BonusTimeLabel.gameObject.activeSelf)
		{
			BonusTimeLabel.text = ((int)csStatic.instance.Bonus.GetCurrTime).ToString();
		}
	}

	/// <summary>
	/// Refreshes the "count/max" ball label, for example "3/5"; does nothing while the panel or
	/// label is hidden.
	/// </summary>
	public void UpdateBonusCountlabel()
	{
		if (base.gameObject.activeSelf && BonusCountLabel.gameObject.activeSelf)
		{
			BonusCountLabel.text = $"{csStatic.instance.Bonus.OneTargetBallCount}/{csStatic.instance.Bonus.OneTargetBallMaxCount}";
		}
	}

	/// <summary>
	/// Clears the arcade flag so a timed mission is not blocked by a previous arcade match;
	/// SetArcadeNNotMissRect sets it again when needed. The home-move count is bumped only when
	/// csStatic.instance exists.
	/// </summary>
	protected void ResetPlayingPanelCom()
	{
		m_ISArcadeMode = false;
		if (csStatic.instance != null)
		{
			csStatic.instance.mis.AddHomeMoveCount();
		}
	}

	/// <summary>
	/// Shows the player rect with the name and current score, resets the multiplier to 1 and the
	/// weight gauge to empty. PrevScore goes back to 0, so the next UpdateScoreLabel treats the
	/// whole current score as newly added.
	/// </summary>
	protected void SetPlayerRect()
	{
		PlayerRect.gameObject.SetActiveSelf(true);
		PlayerNameLabel.text = Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.PlayerName;
		ScoreLabel.text = $"{csStatic.instance.mis.GetCurrentScore()}";
		MultiMyScoreLabel.text = ScoreLabel.text;
		MultiMyScoreTweenLabel.ResetIntVal(0);
		m_KickerWeightMultiVal = 1;
		MultiMyX1Label.text = $"x{m_KickerWeightMultiVal}";
		ScoreWeightRectImg.fillAmount = 0f;
		SetScoreXlabel(PlayerX1Label);
		PrevScore = 0;
	}

	/// <summary>
	/// With the score-double skill active, shows twice the multiplier (weight 1 gives "x2").
	/// Otherwise the label reads "xN" only during a streak longer than one goal, and a single space
	/// keeps it blank the rest of the time.
	/// </summary>
	private void SetScoreXlabel(Text label_)
	{
		Debug.Log("m_KickerWeightMultiVal : " + m_KickerWeightMultiVal);
		if (m_IsScoreDobleShoot)
		{
			label_.text = $"x{m_KickerWeightMultiVal * 2}";
		}
		else if (csStatic.instance.mis.GetCurrentInaRowCount() > 1)
		{
			label_.text = $"x{m_KickerWeightMultiVal}";
		}
		else
		{
			label_.text = " ";
		}
	}

	public int GetKickerWeightValue => m_KickerWeightMultiVal;

	/// <summary>
	/// Fills the weight gauge from the mission targets, checking notmiss first, then a goal target,
	/// then an in-a-row target, then a score target. Each ratio is scaled by 0.81 and a bonus is
	/// added for the units left over after minusval_. Example for the goal branch: 3 goals in 4
	/// shots, shootMax 10, goal target 5, minusval_ 2 gives 0.75*0.81 + 3*0.1 = 0.9075.
	/// Image.fillAmount clamps the result to 0..1.
	/// </summary>
	public void UpdateAddWeightScoreValFinal(int minusval_)
	{
		int goalTarget = csStatic.instance.mis.curMission[24];
		int shootMax = csStatic.instance.mis.curMission[13];
		int scoreTarget = csStatic.instance.mis.curMission[25];
		int inaRowTarget = csStatic.instance.mis.curMission[14];
		int inaRowResult = csStatic.instance.mis.curMissionResult[14];
		int missionGrade = csStatic.instance.mis.curMission[23];
		eModeInMission missionMode = (eModeInMission)csStatic.instance.mis.curMission[2];
		if (missionMode == eModeInMission.notmiss)
		{
			Debug.Log("여기 안타냐?");
			ScoreWeightRectImg.fillAmount = (float)csStatic.instance.shootedGoal / (float)goalTarget;
		}
		else if (goalTarget > 0)
		{
			int goalResult = csStatic.instance.mis.curMissionResult[24];
			// The goal ratio here divides by shots taken (csStatic.instance.shooted), not by the
			// goal target, and each leftover unit adds 0.1.
			ScoreWeightRectImg.fillAmount = (float)goalResult / (float)csStatic.instance.shooted * 0.81f + (float)(shootMax - goalTarget - minusval_) * 0.1f;
		}
		else if (inaRowTarget > 0)
		{
			int currentScore = csStatic.instance.mis.GetCurrentScore();
			// Score-to-target ratio plus 0.05 for each streak goal still missing after minusval_;
			// for example 50/100*0.81 + (3-1-0)*0.05 = 0.505.
			ScoreWeightRectImg.fillAmount = (float)currentScore / (float)scoreTarget * 0.81f + (float)(inaRowTarget - inaRowResult - minusval_) * 0.05f;
		}
		else if (scoreTarget > 0)
		{
			int currentScore2 = csStatic.instance.mis.GetCurrentScore();
			ScoreWeightRectImg.fillAmount = (float)currentScore2 / (float)scoreTarget * 0.81f + (float)(shootMax - goalTarget - minusval_) * 0.1f;
		}
	}

	/// <summary>
	/// Live gauge update. Unlike the Final variant, the in-a-row test comes before the goal test,
	/// so a mission with both targets fills by score here. The multiplier is then taken from
	/// csStatic and copied to both the single and the multiplayer "x" labels.
	/// </summary>
	public void UpdateAddWeightScoreVal()
	{
		int goalTarget = csStatic.instance.mis.curMission[24];
		int shootMax = csStatic.instance.mis.curMission[13];
		int scoreTarget = csStatic.instance.mis.curMission[25];
		int inaRowTarget = csStatic.instance.mis.curMission[14];
		int inaRowResult = csStatic.instance.mis.curMissionResult[14];
		int missionGrade = csStatic.instance.mis.curMission[23];
		eModeInMission missionMode = (eModeInMission)csStatic.instance.mis.curMission[2];
		if (missionMode == eModeInMission.notmiss)
		{
			Debug.Log("여기 안타냐?");
			ScoreWeightRectImg.fillAmount = (float)csStatic.instance.shootedGoal / (float)goalTarget;
		}
		else if (inaRowTarget > 0)
		{
			int currentScore = csStatic.instance.mis.GetCurrentScore();
			ScoreWeightRectImg.fillAmount = (float)currentScore / (float)scoreTarget * 0.81f;
		}
		else if (goalTarget > 0)
		{
			int goalResult = csStatic.instance.mis.curMissionResult[24];
			ScoreWeightRectImg.fillAmount = (float)goalResult / (float)goalTarget * 0.81f;
		}
		else if (scoreTarget > 0)
		{
			int currentScore2 = csStatic.instance.mis.GetCurrentScore();
			ScoreWeightRectImg.fillAmount = (float)currentScore2 / (float)scoreTarget * 0.81f;
		}
		Debug.Log("별 점수로 바꾼다.");
		float curWeightVal_ = 0f;
		int currentScoreWeightVal = csStatic.instance.GetCurrentScoreWeightVal(out curWeightVal_);
		m_KickerWeightMultiVal = currentScoreWeightVal;
		SetScoreXlabel(PlayerX1Label);
		MultiMyX1Label.text = PlayerX1Label.text;
	}

	/// <summary>
	/// Returns early while hidden, without advancing PrevScore, so the next visible call counts
	/// every point earned since. Example: PrevScore 100 and score 130 tween +30 on the multiplayer
	/// label. The combo message shows from a streak of 2, and in single play only on score-target
	/// missions.
	/// </summary>
	public void UpdateScoreLabel()
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		ScoreLabel.text = $"{csStatic.instance.mis.GetCurrentScore()}";
		int addScore = csStatic.instance.mis.GetCurrentScore() - PrevScore;
		PrevScore = csStatic.instance.mis.GetCurrentScore();
		int inaRowCount = csStatic.instance.mis.GetCurrentInaRowCount();
		if (m_ISMultiPlay)
		{
			Debug.Log("멀티 addval : " + addScore);
			csStatic.instance.ui._PlayingUI.PlayerGoalMisNotiCom.ShowGoalNoti();
			MultiMyScoreTweenLabel.tweenIntAdd(addScore, PrevScore);
			UpdateMultiWinIcon();
			if (inaRowCount >= 2)
			{
				SetContinueGoalMessage(inaRowCount);
			}
		}
		else
		{
			int scoreTarget = csStatic.instance.mis.curMission[25];
			if (scoreTarget > 0 && inaRowCount >= 2)
			{
				SetContinueGoalMessage(inaRowCount);
			}
		}
	}

	/// <summary>
	/// Shows the keeper level one-based (CurrentLV 0 reads "Lv1") with its experience fill; the
	/// level-change notice appears only when asked for.
	/// </summary>
	public void UpdateAllGoalKeeperDatas(bool p_isnotipanel = false)
	{
		GoalKeeperInGameData curGoalKeeperInGameData = Singleton_Mono<GoalKeeperDataManager>.GetI.CurrentGoalKeeperInGameData;
		MultiGKX1Label.text = $"Lv{curGoalKeeperInGameData.CurrentLV + 1}";
		MultiGKEXPImg.fillAmount = curGoalKeeperInGameData.CurrentLVExpFillVal();
		if (p_isnotipanel)
		{
			GoalKeeperNotiMessagePanelUICom.SetChangeGoalKepperLV(curGoalKeeperInGameData.CurrentLV);
		}
	}

	public void UpdateGoalKeeperChangeLVNExp()
	{
		GoalKeeperInGameData curGoalKeeperInGameData = Singleton_Mono<GoalKeeperDataManager>.GetI.CurrentGoalKeeperInGameData;
		MultiGKX1Label.text = $"Lv{curGoalKeeperInGameData.CurrentLV + 1}";
		MultiGKEXPImg.fillAmount = curGoalKeeperInGameData.CurrentLVExpFillVal();
	}

	protected void SetOppentRect()
	{
		UpdateAllGoalKeeperDatas();
	}

	/// <summary>
	/// Used only for timeattack and multimode. A mission time of zero or less is logged and
	/// replaced by 30 seconds. The first frame is drawn at once through UpdateRemineTimeAttack,
	/// which already adds one frame's deltaTime to the elapsed time when its guards pass.
	/// </summary>
	protected void SetTimeAttackRect()
	{
		ResetAttackTimer();
		eModeInMission currentMissionGameModeType = csStatic.instance.mis.GetCurrentMissionGameModeType();
		if (currentMissionGameModeType != eModeInMission.timeattack && currentMissionGameModeType != eModeInMission.multimode)
		{
			TimeAttackRect.gameObject.SetActiveSelf(false);
			return;
		}
		TimeAttackRect.gameObject.SetActiveSelf(true);
		m_ISTimeAttackUpdate = true;
		m_RemineSec = csStatic.instance.mis.GetCurrentMissionTimeAttackVal();
		if (m_RemineSec <= 0f)
		{
			Debug.LogErrorFormat("TimeAttackMode Zero Time : {0}", csStatic.instance.mis.curMission[0]);
			m_RemineSec = 30f;
		}
		m_StartCurTimeSec = Time.time;
		m_EndTimeSec = m_RemineSec;
		m_CurrentCurTime = m_StartCurTimeSec;
		m_ElapseSec = 0f;
		RemineText.color = m_InitTimeColor;
		MultiRemineSecLabel.color = m_InitTimeColor;
		UpdateRemineTimeAttack();
	}

	/// <summary>
	/// Kill with complete false stops each tween where it is instead of jumping to its end; nulling
	/// the fields and clearing the guard lets StartAlertTimeTween build fresh ones later. Colours
	/// and both alert images are reset as well.
	/// </summary>
	protected void StopAlertTimeTween()
	{
		if (AlertColorTween != null)
		{
			AlertColorTween.Kill(complete: false);
			AlertColorTween = null;
		}
		if (AlertScaleTween != null)
		{
			AlertScaleTween.Kill(complete: false);
			AlertScaleTween = null;
		}
		if (AlertBeepSoundTween != null)
		{
			AlertBeepSoundTween.Kill(complete: false);
			AlertBeepSoundTween = null;
		}
		m_ISAlertTimeTween = false;
		RemineText.color = m_InitTimeColor;
		MultiRemineSecLabel.color = m_InitTimeColor;
		AlertImage.gameObject.SetActiveSelf(false);
		MultiAlertImage.gameObject.SetActiveSelf(false);
	}

	protected void PlayAlertBeepSoundCallFN()
	{
		NewSoundManager.share.ShotSoundSFX(SOUND_NAME.InGame_StartCount);
	}

	/// <summary>
	/// Beeps once straight away, then every second through a DOVirtual.DelayedCall looped forever
	/// (-1). Passing false for ignoreTimeScale makes the loop follow Time.timeScale.
	/// StopAlertTimeTween runs first so leftover tweens are killed before new ones start.
	/// </summary>
	protected void StartAlertTimeTween()
	{
		if (!m_ISAlertTimeTween)
		{
			StopAlertTimeTween();
			PlayAlertBeepSoundCallFN();
			AlertBeepSoundTween = DOVirtual.DelayedCall(1f, PlayAlertBeepSoundCallFN, false).SetLoops(-1, LoopType.Restart);
			AlertImage.gameObject.SetActiveSelf(true);
			MultiAlertImage.gameObject.SetActiveSelf(true);
			m_ISAlertTimeTween = true;
		}
	}

	/// <summary>
	/// Called every frame with the remaining seconds. Above AlertSec it calls StopAlertTimeTween
	/// each frame, which keeps colours reset and the alert images hidden.
	/// </summary>
	protected void UpdateRemineAlertSec(float p_reminesec)
	{
		if (p_reminesec <= AlertSec)
		{
			StartAlertTimeTween();
		}
		else
		{
			StopAlertTimeTween();
		}
	}

	/// <summary>
	/// Captures the default time colour and subscribes to shoot events before any setup method
	/// runs.
	/// </summary>
	private void Awake()
	{
		InitSettingDatas();
	}

	/// <summary>
	/// Acts only while the panel is active: hides every message panel, stops the countdown and
	/// silences the alert.
	/// </summary>
	public void PauseAttackTimer()
	{
		if (base.gameObject.activeSelf)
		{
			ScoreNotmiMeesagePanelUICom.gameObject.SetActiveSelf(false);
			GoalKeeperNotiMessagePanelUICom.gameObject.SetActiveSelf(false);
			PlayerGoalMisNotiCom.gameObject.SetActive(value: false);
			OtherPlayerGoalMisNotiCom.gameObject.SetActive(value: false);
			SkillUseMessagePanelUICom.gameObject.SetActiveSelf(false);
			NotiMessagePanelUICom2.gameObject.SetActiveSelf(false);
			ComboMessagePanelUICom.gameObject.SetActive(value: false);
			m_ISTimeAttackUpdate = false;
			StopAlertTimeTween();
			AlertImage.gameObject.SetActiveSelf(false);
			MultiAlertImage.gameObject.SetActiveSelf(true);
		}
	}

	/// <summary>
	/// Zeroes all timer state and stops the alert, so SetTimeAttackRect or a later resume starts
	/// from a clean clock.
	/// </summary>
	public void ResetAttackTimer()
	{
		m_ISTimeAttackUpdate = false;
		m_EndTimeSec = 0f;
		m_RemineSec = 0f;
		m_StartCurTimeSec = 0f;
		m_ElapseSec = 0f;
		StopAlertTimeTween();
		AlertImage.gameObject.SetActiveSelf(false);
		MultiAlertImage.gameObject.SetActiveSelf(true);
	}

	/// <summary>
	/// Remaining time divided by the total including extras. Example: base 30, mission extra 5,
	/// item extra 0, elapsed 14 gives 21/35 = 0.6. It also overwrites m_RemineSec, and unlike
	/// GetRemineSec it does not clamp negatives.
	/// </summary>
	protected float GetRemineSecNormalizeVal()
	{
		float currentMissionEXSec = csStatic.instance.mis.GetCurrentMissionEXSec();
		float currentItemEXTimeSec = csStatic.instance.mis.CurrentItemEXTimeSec;
		m_RemineSec = m_EndTimeSec + currentMissionEXSec + currentItemEXTimeSec - m_ElapseSec;
		m_RemineSecNormal = m_RemineSec / (m_EndTimeSec + currentMissionEXSec + currentItemEXTimeSec);
		return m_RemineSecNormal;
	}

	/// <summary>
	/// Total limit (base plus mission and item extras) minus elapsed time; a negative result is
	/// logged and clamped to 0.
	/// </summary>
	protected float GetRemineSec()
	{
		float currentMissionEXSec = csStatic.instance.mis.GetCurrentMissionEXSec();
		float currentItemEXTimeSec = csStatic.instance.mis.CurrentItemEXTimeSec;
		m_RemineSec = m_EndTimeSec + currentMissionEXSec + currentItemEXTimeSec - m_ElapseSec;
		if (m_RemineSec < 0f)
		{
			Debug.LogErrorFormat("GetRemine Sec : {0}, {1}, {2}, {3}", m_RemineSec, m_EndTimeSec, currentMissionEXSec, m_ElapseSec);
			m_RemineSec = 0f;
		}
		return m_RemineSec;
	}

	/// <summary>
	/// Each guard returns without counting time: panel hidden, countdown paused, arcade-type
	/// mission, or tutorial still showing. Example: base 30, no extras, elapsed 25.3 gives "4" on
	/// both labels and starts the alert, since 4.7 is not above 5.
	/// </summary>
	protected void UpdateRemineTimeAttack()
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		if (!m_ISTimeAttackUpdate)
		{
			return;
		}
		if (m_ISArcadeMode)
		{
			return;
		}
		if (!csStatic.instance.ui._PlayingUI.m_IsTutorialFinish)
		{
			return;
		}
		m_ElapseSec += Time.deltaTime;
		m_CurrentCurTime += Time.deltaTime;
		float currentMissionEXSec = csStatic.instance.mis.GetCurrentMissionEXSec();
		float currentItemEXTimeSec = csStatic.instance.mis.CurrentItemEXTimeSec;
		// Time is up. While the ball is still in flight, the check repeats every frame without
		// pausing, so the shot resolves first; after that the countdown stops, auto multiplayer
		// scoring stops, the mission is marked DirectFail and the shooter is forced to start.
		if (m_ElapseSec >= m_EndTimeSec + currentMissionEXSec + currentItemEXTimeSec)
		{
			if (ShootAI.shareAI.IsShoot)
			{
				return;
			}
			SetTimeAttackPause();
			Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.StopAutoMultiScore();
			csStatic.instance.mis.SetCurrentMissionType(E_MissionStateType.DirectFail);
			ShootAI.shareAI.ForceStart();
		}
		else
		{
			float remineSec = GetRemineSec();
			TimeAttackRadialBG.fillAmount = GetRemineSecNormalizeVal();
			RemineText.text = $"{(int)remineSec}";
			MultiRemineSecLabel.text = RemineText.text;
			UpdateRemineAlertSec(remineSec);
		}
	}

	/// <summary>
	/// Resumes after a shot or dialog: arcade-type missions refresh the remaining-shot gauge, every
	/// other mission re-enables the countdown. Labels refresh only when the buy-item panel is
	/// closed and the tutorial has finished.
	/// </summary>
	public void SetGoalNTimeAttackPlay()
	{
		if (m_ISArcadeMode)
		{
			UpdateRemineArcadeGoalCount();
		}
		else
		{
			m_ISTimeAttackUpdate = true;
		}
		if (!csStatic.instance.ui._PlayingUI.MemBuyItemPanel.IsBuyItem && csStatic.instance.ui._PlayingUI.m_IsTutorialFinish)
		{
			UpdateDistlabel(0f);
			UpdateScoreLabel();
		}
	}

	/// <summary>
	/// Stops the countdown and the alert; SetGoalNTimeAttackPlay resumes it.
	/// </summary>
	public void SetTimeAttackPause()
	{
		m_ISTimeAttackUpdate = false;
		StopAlertTimeTween();
	}

	/// <summary>
	/// Silences the alert without stopping the countdown; a later frame at or below AlertSec starts
	/// it again.
	/// </summary>
	public void SetPauseAttackPause()
	{
		StopAlertTimeTween();
	}

	/// <summary>
	/// Removing the back-key callback here also sets ISBackKeyEvent back to true, and stopping the
	/// alert keeps the beep loop from playing while the panel is hidden.
	/// </summary>
	private void OnDisable()
	{
		UnRegistBackEvent_PlayingPanelComUI();
		StopAlertTimeTween();
	}

	/// <summary>
	/// Same cleanup as OnDisable, for callers that need it before the object is disabled.
	/// </summary>
	public void SetDirectUnRegistBackEventDisable()
	{
		UnRegistBackEvent_PlayingPanelComUI();
		StopAlertTimeTween();
	}

	/// <summary>
	/// While active, ticks the bonus timer only for the MachingTime bonus type and runs the
	/// countdown step every frame.
	/// </summary>
	private void Update()
	{
		if (base.gameObject.activeSelf)
		{
			// In debug builds, pressing A ends the mission at once and opens the result screen, and
			// the next level on the page is marked open.
			if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.A))
			{
				csStatic.instance.ui._PlayingUI.PauseAttackTimer();
				csStatic.instance.ui.SetShootEnable(false);
				ScrollPagePanelUI_Com.setAttributeNextLevelInCurrentPage(eLv1Stat.Open);
				csStatic.instance.ui._PlayingUI.m_IsTutorialFinish = true;
				csStatic.instance.ui.selectMissionResult();
			}
			else
			{
				if (csStatic.instance.Bonus.BonusModeType == E_BonusModeType.MachingTime)
				{
					csStatic.instance.Bonus.BonusTimeUpdate();
				}
				UpdateRemineTimeAttack();
			}
		}
	}

	/// <summary>
	/// Sets up the shot gauge only for arcade and notmiss missions and picks the matching sprite.
	/// The arcade flag set here turns the time countdown off for these modes.
	/// </summary>
	protected void SetArcadeNNotMissRect()
	{
		eModeInMission currentMissionGameModeType = csStatic.instance.mis.GetCurrentMissionGameModeType();
		if (currentMissionGameModeType != eModeInMission.arcade && currentMissionGameModeType != eModeInMission.notmiss)
		{
			ArcadeNNotMiss.gameObject.SetActiveSelf(false);
			return;
		}
		m_ISArcadeMode = true;
		ArcadeNNotMiss.gameObject.SetActiveSelf(true);
		if (currentMissionGameModeType == eModeInMission.arcade)
		{
			GoalCountRadialBG.sprite = AcadeModeSprite;
		}
		else
		{
			GoalCountRadialBG.sprite = NotMisModeSprite;
		}
		m_ShootMaxCount = csStatic.instance.mis.curMission[13];
		if (m_ShootMaxCount <= 0)
		{
			Debug.LogErrorFormat("ArcadeMode ShootMaxCount Zero : {0}", csStatic.instance.mis.curMission[0]);
			m_ShootMaxCount = 10;
		}
		UpdateRemineArcadeGoalCount();
	}

	/// <summary>
	/// Remaining shots equal base allowance plus mission extra goals plus item extra goals, minus
	/// shots taken. Example: 10 + 2 + 0 - 4 = 8, so the gauge shows 0.8 and the text reads "8". A
	/// notmiss mission always shows a full gauge with "1".
	/// </summary>
	public void UpdateRemineArcadeGoalCount()
	{
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		if (!m_ISArcadeMode)
		{
			return;
		}
		int currentItemEXGoalCount = csStatic.instance.mis.CurrentItemEXGoalCount;
		int maxCount = m_ShootMaxCount + csStatic.instance.mis.GetCurrentMissionEXGoal() + currentItemEXGoalCount;
		int currentShootCount = csStatic.instance.mis.GetCurrentShootCount();
		int remineCount = maxCount - currentShootCount;
		m_CurrentMissionMode = csStatic.instance.mis.GetCurrentMissionGameModeType();
		if (m_CurrentMissionMode == eModeInMission.notmiss)
		{
			if (csStatic.instance.mis.ISExtraVal)
			{
				maxCount = 1;
				remineCount = 1;
			}
			else
			{
				maxCount = 1;
				remineCount = 1;
			}
		}
		float fillAmount = (float)remineCount / (float)maxCount;
		GoalCountRadialBG.fillAmount = fillAmount;
		GoalRemineText.text = $"{remineCount}";
	}

	protected void SetOppChallenge()
	{
	}

	/// <summary>
	/// Shows the world distance from the shooter to the goal with the "#.0" format, so 12.345 reads
	/// "12.3 m". The argument is not used in the calculation.
	/// </summary>
	public void UpdateDistlabel(float p_distval)
	{
		Vector3 shooterPosition = ShootAI.shareAI.transform.position;
		Vector3 toGoal = GoalDetermine.share.transform.position - shooterPosition;
		float magnitude = toGoal.magnitude;
		DistLabel.text = $"{magnitude:#.0} m";
	}

	/// <summary>
	/// SetSkillBTN refreshes visibility and counts, and it turns the visible buttons interactable
	/// through AllSkillInteraiveTrue. All three are then disabled, so only one skill can be used
	/// per shot.
	/// </summary>
	private void AllSkillEnable()
	{
		SetSkillBTN();
		FireBallBTN.interactable = false;
		Score2XBTN.interactable = false;
		BigBallBTN.interactable = false;
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so an absent count counts as empty and opens
	/// the purchase panel for that skill. Any other type value returns true.
	/// </summary>
	public bool CheckSkillCnt(int type_)
	{
		Debug.Log("아이템 상점 만들어준다.");
		switch (type_)
		{
		case 0:
			if (PlayerPrefs.GetInt("Sk_FireShoot") <= 0)
			{
				MemBuyItemPanel.SetVisibleGoldPanelUICom(0);
				return false;
			}
			break;
		case 1:
			if (PlayerPrefs.GetInt("Sk_Score2X") <= 0)
			{
				MemBuyItemPanel.SetVisibleGoldPanelUICom(1);
				return false;
			}
			break;
		case 2:
			if (PlayerPrefs.GetInt("Sk_BigBall") <= 0)
			{
				MemBuyItemPanel.SetVisibleGoldPanelUICom(2);
				return false;
			}
			break;
		}
		return true;
	}

	/// <summary>
	/// Blocked while the mission-success tween plays or no charge is left. A passing count check
	/// means the stored value is above 0, so the key exists and gets decremented and saved before
	/// the buttons lock.
	/// </summary>
	public void _On_FireBallBtnClick()
	{
		if (!csStatic.instance.ui._MissionSuccessCom.isTween && CheckSkillCnt(0))
		{
			Singleton_Mono<PlayerDataManager>.GetI.SetInGameInstanceChangeBallType(E_BallItemType.TeamGiste);
			ShootAI.shareAI.SetBallChangeEffectVisible(availability: true, 0);
			m_IsFireShoot = true;
			NewSoundManager.share.OnClick_ButtonType(E_ButtonSoundType.BallSkill, base.name);
			if (PlayerPrefs.HasKey("Sk_FireShoot"))
			{
				int skillCount = PlayerPrefs.GetInt("Sk_FireShoot");
				PlayerPrefs.SetInt("Sk_FireShoot", skillCount - 1);
				Singleton_Mono<PlayerDataManager>.GetI.SavePlayerExtendData();
			}
			AllSkillEnable();
			FireShootPanelCom.SetSkillMessage("메세지 안넣어도 된다.", 0);
		}
	}

	/// <summary>
	/// The double flag is set before SetScoreXlabel so the multiplier label shows the doubled value
	/// right away.
	/// </summary>
	public void _On_Score2xSkillClick()
	{
		if (!csStatic.instance.ui._MissionSuccessCom.isTween && CheckSkillCnt(1))
		{
			if (NewSoundManager.share != null)
			{
				NewSoundManager.share.OnUseDbBallSound();
			}
			ShootAI.shareAI.SetBallChangeEffectVisible(availability: true, 1);
			m_IsScoreDobleShoot = true;
			SetScoreXlabel(PlayerX1Label);
			if (PlayerPrefs.HasKey("Sk_Score2X"))
			{
				int skillCount = PlayerPrefs.GetInt("Sk_Score2X");
				PlayerPrefs.SetInt("Sk_Score2X", skillCount - 1);
				Singleton_Mono<PlayerDataManager>.GetI.SavePlayerExtendData();
			}
			AllSkillEnable();
			FireShootPanelCom.SetSkillMessage("메세지 안넣어도 된다.", 1);
		}
	}

	/// <summary>
	/// Sets the big-ball state in PlayerDataManager, spends one stored charge, then locks all skill
	/// buttons for this shot.
	/// </summary>
	public void _On_PowerSkillClick()
	{
		if (!csStatic.instance.ui._MissionSuccessCom.isTween && CheckSkillCnt(2))
		{
			if (NewSoundManager.share != null)
			{
				NewSoundManager.share.OnUseBigBallSound();
			}
			m_IsBigBall = true;
			Singleton_Mono<PlayerDataManager>.GetI.SetBigBall();
			if (PlayerPrefs.HasKey("Sk_BigBall"))
			{
				int skillCount = PlayerPrefs.GetInt("Sk_BigBall");
				PlayerPrefs.SetInt("Sk_BigBall", skillCount - 1);
				Singleton_Mono<PlayerDataManager>.GetI.SavePlayerExtendData();
			}
			AllSkillEnable();
			FireShootPanelCom.SetSkillMessage("메세지 안넣어도 된다.", 2);
		}
	}

	/// <summary>
	/// Chooses the visible skill buttons from curMission[0] and the mission targets, testing the
	/// branches in order. A score target with curMission[0] above 10 shows fire and double. A
	/// post/wall target above 40 shows fire and big ball. Anything above 2 shows fire only, and
	/// lower values hide all three. Example: curMission[0] 15 with score target 100 shows fire and
	/// double. Hidden buttons keep their interactable value.
	/// </summary>
	private void AllSkillInteraiveTrue()
	{
		int scoreTarget = csStatic.instance.mis.curMission[25];
		E_PostNWallSideType postNWallSideType = (E_PostNWallSideType)csStatic.instance.mis.curMission[17];
		if (scoreTarget > 0 && 10 < csStatic.instance.mis.curMission[0])
		{
			FireBallBTN.gameObject.SetActiveSelf(true);
			Score2XBTN.gameObject.SetActiveSelf(true);
			BigBallBTN.gameObject.SetActiveSelf(false);
			FireBallBTN.interactable = true;
			Score2XBTN.interactable = true;
		}
		else if (postNWallSideType != E_PostNWallSideType.none && 40 < csStatic.instance.mis.curMission[0])
		{
			FireBallBTN.gameObject.SetActiveSelf(true);
			Score2XBTN.gameObject.SetActiveSelf(false);
			BigBallBTN.gameObject.SetActiveSelf(true);
			FireBallBTN.interactable = true;
			BigBallBTN.interactable = true;
		}
		else if (2 < csStatic.instance.mis.curMission[0])
		{
			FireBallBTN.gameObject.SetActiveSelf(true);
			Score2XBTN.gameObject.SetActiveSelf(false);
			BigBallBTN.gameObject.SetActiveSelf(false);
			FireBallBTN.interactable = true;
		}
		else
		{
			FireBallBTN.gameObject.SetActiveSelf(false);
			Score2XBTN.gameObject.SetActiveSelf(false);
			BigBallBTN.gameObject.SetActiveSelf(false);
		}
	}

	/// <summary>
	/// Resets the skill buttons only while the panel is active in the hierarchy.
	/// </summary>
	public void UpdateDefaultSkillBTNs()
	{
		if (base.gameObject.activeInHierarchy)
		{
			UpdateResetSkillInteratableBTNs();
		}
	}

	/// <summary>
	/// Clears all three skill flags so the next shot starts without effects, makes the buttons
	/// clickable, and then applies mission-based visibility again.
	/// </summary>
	protected void UpdateResetSkillInteratableBTNs()
	{
		m_IsFireShoot = false;
		m_IsScoreDobleShoot = false;
		m_IsBigBall = false;
		if (null != FireBallBTN)
		{
			FireBallBTN.interactable = true;
		}
		if (null != Score2XBTN)
		{
			Score2XBTN.interactable = true;
		}
		if (null != BigBallBTN)
		{
			BigBallBTN.interactable = true;
		}
		AllSkillInteraiveTrue();
	}

	/// <summary>
	/// Subscribed to Shoot.EventShoot in InitSettingDatas; locks the skill buttons once a shot is
	/// fired, except in bonus mode, where they are already hidden.
	/// </summary>
	public void SetShootEventAllSkillBTNsInteractable()
	{
		if (csStatic.instance.Mode != eMode.Bonus)
		{
			bool interactable = false;
			FireBallBTN.interactable = interactable;
			Score2XBTN.interactable = interactable;
			BigBallBTN.interactable = interactable;
		}
	}

	protected void SetSkillBonusMode()
	{
		FireBallBTN.gameObject.SetActiveSelf(false);
		Score2XBTN.gameObject.SetActiveSelf(false);
		BigBallBTN.gameObject.SetActiveSelf(false);
	}

	/// <summary>
	/// OK opens the gold purchase panel; any other result resumes the timer or shot gauge through
	/// SetGoalNTimeAttackPlay.
	/// </summary>
	private void ResGoldMessageBoxResult(DialogResult p_result)
	{
		Debug.LogFormat("ResMessageBoxResult : {0}", p_result);
		if (p_result == DialogResult.OK)
		{
			csStatic.instance.ui.SetChnageBuyGoldPanel();
		}
		else
		{
			csStatic.instance.ui._PlayingUI.SetGoalNTimeAttackPlay();
		}
	}

	public void RefreshSkill()
	{
		SetSkillBTN();
	}

	/// <summary>
	/// For each skill whose key exists, background [0] and the count show when charges remain, and
	/// background [1] with a blank count shows when they are spent. A missing key leaves that
	/// button as it was. PlayerPrefs.Save then writes the preferences to disk.
	/// </summary>
	protected void SetSkillBTN()
	{
		AllSkillInteraiveTrue();
		if (PlayerPrefs.HasKey("Sk_FireShoot"))
		{
			if (PlayerPrefs.GetInt("Sk_FireShoot") > 0)
			{
				FireBallBTNBacgGround[0].SetActive(true);
				FireBallBTNBacgGround[1].SetActive(false);
				FireBallBTNCnt.text = PlayerPrefs.GetInt("Sk_FireShoot").ToString();
			}
			else
			{
				FireBallBTNBacgGround[0].SetActive(false);
				FireBallBTNBacgGround[1].SetActive(true);
				FireBallBTNCnt.text = string.Empty;
			}
		}
		if (PlayerPrefs.HasKey("Sk_Score2X"))
		{
			if (PlayerPrefs.GetInt("Sk_Score2X") > 0)
			{
				Score2XBTNBacgGround[0].SetActive(true);
				Score2XBTNBacgGround[1].SetActive(false);
				Score2XBTNCnt.text = PlayerPrefs.GetInt("Sk_Score2X").ToString();
			}
			else
			{
				Score2XBTNBacgGround[0].SetActive(false);
				Score2XBTNBacgGround[1].SetActive(true);
				Score2XBTNCnt.text = string.Empty;
			}
		}
		if (PlayerPrefs.HasKey("Sk_BigBall"))
		{
			if (PlayerPrefs.GetInt("Sk_BigBall") > 0)
			{
				BigBallBTNBacgGround[0].SetActive(true);
				BigBallBTNBacgGround[1].SetActive(false);
				BigBallBTNCnt.text = PlayerPrefs.GetInt("Sk_BigBall").ToString();
			}
			else
			{
				BigBallBTNBacgGround[0].SetActive(false);
				BigBallBTNBacgGround[1].SetActive(true);
				BigBallBTNCnt.text = string.Empty;
			}
		}
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Fills the mission description label from the UI manager's comment string.
	/// </summary>
	protected void SetCurrentMissionLabel()
	{
		CurrentMissionlabel.text = csStatic.instance.ui.GetCurrentMissionCommentString();
	}

	/// <summary>
	/// Hides every message panel, including the fire-shot panel, and leaves the timer running;
	/// ResetHideMessagePanelUICom differs by skipping that panel and resetting the timer.
	/// </summary>
	public void ResetNotice()
	{
		PlayerGoalMisNotiCom.gameObject.SetActive(value: false);
		OtherPlayerGoalMisNotiCom.gameObject.SetActive(value: false);
		ScoreNotmiMeesagePanelUICom.gameObject.SetActiveSelf(false);
		GoalKeeperNotiMessagePanelUICom.gameObject.SetActiveSelf(false);
		SkillUseMessagePanelUICom.gameObject.SetActiveSelf(false);
		NotiMessagePanelUICom2.gameObject.SetActiveSelf(false);
		ComboMessagePanelUICom.gameObject.SetActive(value: false);
		FireShootPanelCom.gameObject.SetActive(value: false);
	}

	protected void ResetHideMessagePanelUICom()
	{
		PlayerGoalMisNotiCom.gameObject.SetActive(value: false);
		OtherPlayerGoalMisNotiCom.gameObject.SetActive(value: false);
		ScoreNotmiMeesagePanelUICom.gameObject.SetActiveSelf(false);
		GoalKeeperNotiMessagePanelUICom.gameObject.SetActiveSelf(false);
		SkillUseMessagePanelUICom.gameObject.SetActiveSelf(false);
		NotiMessagePanelUICom2.gameObject.SetActiveSelf(false);
		ComboMessagePanelUICom.gameObject.SetActive(value: false);
		ResetAttackTimer();
	}

	public void _On_TestScoreLabel(int p_score)
	{
	}

	public void SetPositionAddScore(Vector3 val_)
	{
		m_InitAddLabelPosition = val_;
	}

	/// <summary>
	/// Runs only for score-target missions. Any running LeanTween on the label is cancelled and its
	/// scale and colour are restored, so a quick second goal restarts the animation cleanly.
	/// </summary>
	public void AddTweenScoreLabel(int p_addscore)
	{
		if (csStatic.instance.mis.curMission[25] <= 0)
		{
			return;
		}
		if (!m_ISInitLabelSetting)
		{
			m_InitAddLabelSize = PlayerAddScoreLabel.transform.localScale;
			m_InitAddLabelColor = PlayerAddScoreLabel.color;
			m_ISInitLabelSetting = true;
		}
		PlayerAddScoreLabel.gameObject.SetActiveSelf(true);
		PlayerAddScoreLabel.text = $"+{p_addscore}";
		LeanTween.cancel(PlayerAddScoreLabel.gameObject);
		PlayerAddScoreLabel.transform.localScale = m_InitAddLabelSize;
		PlayerAddScoreLabel.color = m_InitAddLabelColor;
		// The world point becomes viewport coordinates through the main camera and then a world
		// point on the UI camera, which puts the label over the 3D hit position; it is then
		// shifted 100 local units to the right.
		Vector3 viewportPoint = Camera.main.WorldToViewportPoint(m_InitAddLabelPosition);
		PlayerAddScoreLabel.transform.position = csStatic.instance._UICamCamera.ViewportToWorldPoint(viewportPoint);
		PlayerAddScoreLabel.transform.localPosition = new Vector3(PlayerAddScoreLabel.transform.localPosition.x + 100f, PlayerAddScoreLabel.transform.localPosition.y, PlayerAddScoreLabel.transform.localPosition.z);
		m_AddLabelColor = m_InitAddLabelColor;
		m_AddLabelColor.a = 0f;
		// Grows the label and fades its alpha to 0 over the same duration with easeOutQuad; with
		// the defaults it reaches five times its size as it disappears after five seconds.
		LeanTween.scale(PlayerAddScoreLabel.gameObject, new Vector3(m_AddScoreScaleSize, m_AddScoreScaleSize, m_AddScoreScaleSize), m_AddScoreDurationSec).setEase(LeanTweenType.easeOutQuad);
		LeanTween.colorText(PlayerAddScoreLabel.rectTransform, m_AddLabelColor, m_AddScoreDurationSec).setEase(LeanTweenType.easeOutQuad);
	}

	public void UpdateBallSkillBTN()
	{
	}

	private void SetRandomScrimeShotPlay()
	{
		NewSoundManager.share.PlayRandomInGameScrim();
	}

	/// <summary>
	/// Runs its body once per component. The time colour is captured before any alert recolours the
	/// text, and the guard keeps repeated setup calls from adding the shoot handler more than once.
	/// The immediate call locks the skill buttons outside bonus mode until a reset enables them.
	/// </summary>
	private void InitSettingDatas()
	{
		if (!m_IsInitSetting)
		{
			m_InitTimeColor = RemineText.color;
			m_IsInitSetting = true;
			Shoot.EventShoot += SetShootEventAllSkillBTNsInteractable;
			SetShootEventAllSkillBTNsInteractable();
		}
	}

	/// <summary>
	/// Reports whether the panel object itself is active.
	/// </summary>
	public bool ISPlayingPnaleCom()
	{
		return base.gameObject.activeSelf;
	}

	/// <summary>
	/// Ignored while the panel is hidden. A rise in the opponent's score shows a goal notice and
	/// tweens the gain, for example 40 to 55 tweens +15. No rise shows a miss notice. The win icons
	/// are compared again afterwards.
	/// </summary>
	public void UpdateOtherPlayerScore(MultiOtherPlayerInGameData p_infodata, string p_othername)
	{
		if (base.gameObject.activeSelf)
		{
			Debug.LogFormat("Update OtherScore : {0}, {1}, {2}", p_infodata.ScoreVal, p_infodata.GoalCountVal, p_infodata.ShootCountVal);
			NewSoundManager.share.ShotSoundSFX(SOUND_NAME.InGame_MultiOtherAddScore);
			string otherDataString = CoreFN.StringTransfer(p_othername, 11);
			OtherNameLabel.text = otherDataString;
			int addScore = p_infodata.ScoreVal - m_PrevOtherPlayerScore;
			m_PrevOtherPlayerScore = p_infodata.ScoreVal;
			m_CurrentOtherPlayerScore = m_PrevOtherPlayerScore;
			if (addScore > 0)
			{
				OtherPlayerGoalMisNotiCom.ShowGoalNoti();
				MultiOtherScoreTweenLabel.tweenIntAdd(addScore, p_infodata.ScoreVal);
			}
			else
			{
				OtherPlayerGoalMisNotiCom.ShowMissNoti();
			}
			UpdateMultiWinIcon();
		}
	}

	/// <summary>
	/// Editor context-menu preview that lays out the multiplayer panel and zeroes the score
	/// trackers without any mission setup.
	/// </summary>
	[ContextMenu("[멀티판넬만보이기]")]
	public void Editor_ShowVisibleMultiPlaypanel()
	{
		PlayerAddScoreLabel.gameObject.SetActiveSelf(false);
		ResetHideMessagePanelUICom();
		ResetPlayingPanelCom();
		PlayerRect.gameObject.SetActiveSelf(true);
		TimeAttackRect.gameObject.SetActiveSelf(true);
		ArcadeNNotMiss.gameObject.SetActiveSelf(false);
		MultiRectBG.gameObject.SetActiveSelf(true);
		BonusTrnas.gameObject.SetActiveSelf(false);
		m_PrevOtherPlayerScore = 0;
		m_CurrentOtherPlayerScore = 0;
		MultiOtherScoreTweenLabel.ResetIntVal(0);
		PrevScore = 0;
		TimeAttackRect.gameObject.SetActiveSelf(false);
		MultiPlayerWinIcon.gameObject.SetActiveSelf(false);
		MultiOtherWinIcon.gameObject.SetActiveSelf(true);
	}

	/// <summary>
	/// Editor preview of the plain shooting layout with the shot gauge shown.
	/// </summary>
	[ContextMenu("[기본슛판넬]")]
	public void Editor_ShowVisibleShotPlaypanel()
	{
		PlayerAddScoreLabel.gameObject.SetActiveSelf(false);
		ResetHideMessagePanelUICom();
		ResetPlayingPanelCom();
		PlayerRect.gameObject.SetActiveSelf(true);
		TimeAttackRect.gameObject.SetActiveSelf(false);
		ArcadeNNotMiss.gameObject.SetActiveSelf(true);
		MultiRectBG.gameObject.SetActiveSelf(false);
		BonusTrnas.gameObject.SetActiveSelf(false);
	}

	/// <summary>
	/// Editor preview of the time-attack layout.
	/// </summary>
	[ContextMenu("[타임어택모드]")]
	public void Editor_ShowVisibleTimePlaypanel()
	{
		PlayerAddScoreLabel.gameObject.SetActiveSelf(false);
		ResetHideMessagePanelUICom();
		ResetPlayingPanelCom();
		PlayerRect.gameObject.SetActiveSelf(true);
		TimeAttackRect.gameObject.SetActiveSelf(true);
		ArcadeNNotMiss.gameObject.SetActiveSelf(false);
		MultiRectBG.gameObject.SetActiveSelf(false);
		BonusTrnas.gameObject.SetActiveSelf(false);
	}

	/// <summary>
	/// Editor preview of the bonus layout; the player rect is turned on and then hidden again.
	/// </summary>
	[ContextMenu("[보너스모드]")]
	public void Editor_ShowVisibleBonusPlaypanel()
	{
		ResetHideMessagePanelUICom();
		ResetPlayingPanelCom();
		PlayerRect.gameObject.SetActiveSelf(true);
		TimeAttackRect.gameObject.SetActiveSelf(false);
		ArcadeNNotMiss.gameObject.SetActiveSelf(false);
		MultiRectBG.gameObject.SetActiveSelf(false);
		BonusTrnas.gameObject.SetActiveSelf(true);
		PlayerRect.gameObject.SetActiveSelf(false);
	}

	/// <summary>
	/// Multiplayer setup that leaves the countdown stopped for timed modes until
	/// SetGoalNTimeAttackPlay resumes it.
	/// </summary>
	public void SetPrevVisibleMultiPlayingPanelCom()
	{
		SetVisibleMultiPlayingPanelCom();
		eModeInMission currentMissionGameModeType = csStatic.instance.mis.GetCurrentMissionGameModeType();
		if (currentMissionGameModeType == eModeInMission.timeattack || currentMissionGameModeType == eModeInMission.multimode)
		{
			m_ISTimeAttackUpdate = false;
		}
	}

	/// <summary>
	/// Turns off back-key handling, marks the multiplayer game as started and in-game, and applies
	/// the multiplayer mission before the mode is read. TimeAttackRect is hidden after
	/// SetTimeAttackRect starts the clock, but the countdown keeps running, because Update does not
	/// check that rect and also writes MultiRemineSecLabel. Both score trackers start at zero, so
	/// later differences count from zero.
	/// </summary>
	public void SetVisibleMultiPlayingPanelCom()
	{
		Debug.Log("여기는 언제 타냐?");
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = false;
		InitSettingDatas();
		m_ISMultiPlay = true;
		Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.ISStartMultiPlayGame = true;
		Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.SetMultiRoomState(E_MultiRoomState.MultiInGame);
		PlayerAddScoreLabel.gameObject.SetActiveSelf(false);
		ResetHideMessagePanelUICom();
		csStatic.instance.mis.SetItemEXAddGoalNSec();
		csStatic.instance.ui.SetShootEnable(true);
		ResetPlayingPanelCom();
		csStatic.instance.SetMultiMissionSetting();
		m_CurrentMissionMode = csStatic.instance.mis.GetCurrentMissionGameModeType();
		SetPlayerRect();
		SetTimeAttackRect();
		SetArcadeNNotMissRect();
		SetOppChallenge();
		SetSkillBTN();
		SetCurrentMissionLabel();
		MultiRectBG.gameObject.SetActiveSelf(true);
		string otherDataString = CoreFN.StringTransfer(Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.OtherPlayerName, 11);
		OtherNameLabel.text = otherDataString;
		BonusTrnas.gameObject.SetActiveSelf(false);
		m_PrevOtherPlayerScore = 0;
		m_CurrentOtherPlayerScore = 0;
		MultiOtherScoreTweenLabel.ResetIntVal(0);
		PrevScore = 0;
		TimeAttackRect.gameObject.SetActiveSelf(false);
		otherDataString = CoreFN.StringTransfer(Singleton_Mono_NotDestroy<FingerSoccerGooglePlayManager>.GetI.FingerSoccerRTM.RTMPlayerName, 11);
		MultiPlayerNameLabel.text = otherDataString;
		UpdateMultiWinIcon();
		SetMissionCompareUI();
		GoalDetermine.share.AllcompleteFlashing();
	}

	/// <summary>
	/// Shows the win icon of whichever side leads; on a tie both icons are hidden.
	/// </summary>
	public void UpdateMultiWinIcon()
	{
		int currentScore = csStatic.instance.mis.GetCurrentScore();
		if (m_CurrentOtherPlayerScore > currentScore)
		{
			MultiPlayerWinIcon.gameObject.SetActiveSelf(false);
			MultiOtherWinIcon.gameObject.SetActiveSelf(true);
		}
		else if (m_CurrentOtherPlayerScore < currentScore)
		{
			MultiPlayerWinIcon.gameObject.SetActiveSelf(true);
			MultiOtherWinIcon.gameObject.SetActiveSelf(false);
		}
		else
		{
			MultiPlayerWinIcon.gameObject.SetActiveSelf(false);
			MultiOtherWinIcon.gameObject.SetActiveSelf(false);
		}
	}

	/// <summary>
	/// Ignored while back-key handling is off, during the mission-success tween, while the ball is
	/// in flight, or in multiplayer. The callback is removed before the pause screen opens, so it
	/// cannot fire twice.
	/// </summary>
	public void _On_PauseClick()
	{
		if (!Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent || csStatic.instance.ui._MissionSuccessCom.isTween || ShootAI.shareAI.IsShoot)
		{
			return;
		}
		if (m_ISMultiPlay)
		{
			return;
		}
		UnRegistBackEvent_PlayingPanelComUI();
		csStatic.instance.ui.selectBackFromPlaying();
	}

	/// <summary>
	/// Registers the back-key callback when the panel is about to show.
	/// </summary>
	public void SetPrevVisibleAllPalyingPanelComUI()
	{
		RegistBackEvent_PlayingPanelComUI();
	}

	/// <summary>
	/// Back-key callback; the index argument is ignored and the pause rules apply.
	/// </summary>
	protected void _On_CallBackEvent_PlayingPanelComUI(int p_index)
	{
		_On_PauseClick();
	}

	public void RegistBackEvent_PlayingPanelComUI()
	{
		Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.AddBackCallFN(_On_CallBackEvent_PlayingPanelComUI);
	}

	/// <summary>
	/// Checks that the manager exists, then sets ISBackKeyEvent back to true and removes this
	/// panel's callback.
	/// </summary>
	public void UnRegistBackEvent_PlayingPanelComUI()
	{
		if (Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI != null)
		{
			Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.ISBackKeyEvent = true;
			Singleton_Mono_NotDestroy<BackKeyEventManager>.GetI.RemoveBackCallFN(_On_CallBackEvent_PlayingPanelComUI);
		}
	}

	/// <summary>
	/// Hidden for multiplayer and bonus. Otherwise the objective sprite is chosen by checks in
	/// order: goal or score target, colour, bonus type, goal line, post or wall, and keeper level.
	/// Each later match replaces the sprite, so the last one wins. A mission grade above 1 also
	/// shows the arrow icon. Score-target missions flash all five goal areas, while post/wall
	/// missions flash only their own areas.
	/// </summary>
	public void SetMissionCompareUI()
	{
		eModeInMission currentMissionGameModeType = csStatic.instance.mis.GetCurrentMissionGameModeType();
		if (m_ISMultiPlay || currentMissionGameModeType == eModeInMission.bonus || csStatic.instance.Mode == eMode.Bonus)
		{
			CompareIcon.gameObject.SetActiveSelf(false);
			CompareArrIcon.gameObject.SetActiveSelf(false);
			CompareInLabel.gameObject.SetActiveSelf(false);
			CompareLabel.gameObject.SetActiveSelf(false);
			return;
		}
		CompareIcon.gameObject.SetActiveSelf(true);
		CompareArrIcon.gameObject.SetActiveSelf(false);
		CompareInLabel.gameObject.SetActiveSelf(false);
		CompareLabel.gameObject.SetActiveSelf(true);
		int goalTarget = csStatic.instance.mis.curMission[24];
		int scoreTarget = csStatic.instance.mis.curMission[25];
		int missionGrade = csStatic.instance.mis.curMission[23];
		if (goalTarget > 0)
		{
			int goalResult = csStatic.instance.mis.curMissionResult[24];
			CompareLabel.text = $"{goalResult}/{goalTarget}";
			CompareIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic("icn_goalin");
			if (missionGrade > 1)
			{
				CompareArrIcon.gameObject.SetActiveSelf(true);
				CompareArrIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic("icn_goalin01");
			}
		}
		else if (scoreTarget > 0)
		{
			int currentScore = csStatic.instance.mis.GetCurrentScore();
			CompareLabel.text = $"{currentScore}/{scoreTarget}";
			CompareIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic("icn_score");
			if (missionGrade > 1)
			{
				CompareArrIcon.gameObject.SetActiveSelf(true);
				CompareArrIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic("icn_target01");
			}
		}
		eColorInMission colorInMission = (eColorInMission)csStatic.instance.mis.curMission[3];
		eBonusInMission bonusInMission = (eBonusInMission)csStatic.instance.mis.curMission[10];
		int goalLineCount = csStatic.instance.mis.curMission[15];
		E_PostNWallSideType postNWallSideType = (E_PostNWallSideType)csStatic.instance.mis.curMission[17];
		int goalKeeperLevel = csStatic.instance.mis.curMission[22];
		string resourceString = string.Empty;
		if (colorInMission != 0)
		{
			resourceString = string.Empty;
			switch (colorInMission)
			{
			case eColorInMission.blue:
				resourceString = "icn_target_blue";
				break;
			case eColorInMission.red:
				resourceString = "icn_target_red";
				break;
			case eColorInMission.yellow:
				resourceString = "icn_target_yellow";
				break;
			case eColorInMission.none:
				resourceString = "icn_target_all";
				break;
			}
			CompareIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic(resourceString);
			if (missionGrade > 1)
			{
				CompareArrIcon.gameObject.SetActiveSelf(true);
				CompareArrIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic("icn_target01");
			}
		}
		if (bonusInMission != eBonusInMission.none && bonusInMission != 0)
		{
			Debug.Log("modebonus ::::: " + bonusInMission);
			resourceString = string.Empty;
			switch (bonusInMission)
			{
			case eBonusInMission.x2:
				resourceString = "icn_x2icon";
				break;
			case eBonusInMission.x4:
				resourceString = "icn_x4icon";
				break;
			case eBonusInMission.x6:
				resourceString = "icn_x6icon";
				break;
			case eBonusInMission.ball:
				resourceString = "icn_goalicon";
				break;
			case eBonusInMission.time:
				resourceString = "icn_timeicon";
				break;
			}
			CompareIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic(resourceString);
			if (missionGrade > 1)
			{
				CompareArrIcon.gameObject.SetActiveSelf(true);
				CompareArrIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic(resourceString + "01");
			}
		}
		if (goalLineCount > 0)
		{
			resourceString = "icn_goalline";
			// A goal-line mission replaces any earlier objective sprite with the goal-line icon.
			CompareIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic(resourceString);
			if (missionGrade > 1)
			{
				CompareArrIcon.gameObject.SetActiveSelf(true);
				CompareArrIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic("icn_target01");
			}
		}
		if (scoreTarget > 0)
		{
			GoalDetermine.share.flashingHighScoreAreasLoop(Area.Left);
			GoalDetermine.share.flashingHighScoreAreasLoop(Area.Right);
			GoalDetermine.share.flashingHighScoreAreasLoop(Area.CornerLeft);
			GoalDetermine.share.flashingHighScoreAreasLoop(Area.CornerRight);
			GoalDetermine.share.flashingHighScoreAreasLoop(Area.Top);
		}
		else if (postNWallSideType != E_PostNWallSideType.none)
		{
			resourceString = string.Empty;
			switch (postNWallSideType)
			{
			case E_PostNWallSideType.wallSide:
				resourceString = "icn_goalpost_side";
				GoalDetermine.share.flashingHighScoreAreasLoop(Area.Left);
				GoalDetermine.share.flashingHighScoreAreasLoop(Area.Right);
				// Besides flashing its areas, each wall variant passes its own index (0, 1 or 2)
				// to OffAreaTarget; the plain goal-post variant only changes the icon.
				GoalDetermine.share.OffAreaTarget(0);
				break;
			case E_PostNWallSideType.wallConer:
				resourceString = "icn_goalpost_coner";
				GoalDetermine.share.flashingHighScoreAreasLoop(Area.CornerLeft);
				GoalDetermine.share.flashingHighScoreAreasLoop(Area.CornerRight);
				GoalDetermine.share.OffAreaTarget(1);
				break;
			case E_PostNWallSideType.wallTop:
				resourceString = "icn_goalpost_top";
				GoalDetermine.share.flashingHighScoreAreasLoop(Area.Top);
				GoalDetermine.share.OffAreaTarget(2);
				break;
			case E_PostNWallSideType.goalPost:
				resourceString = "icn_goalpost";
				break;
			}
			CompareIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic(resourceString);
			if (missionGrade > 1)
			{
				CompareArrIcon.gameObject.SetActiveSelf(true);
				CompareArrIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic("icn_goalpost01");
			}
		}
		// A keeper-level target shows the level inside the icon, for example "Lv3".
		if (goalKeeperLevel > 0)
		{
			resourceString = "icn_goalkeeperlevel";
			CompareIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic(resourceString);
			CompareInLabel.gameObject.SetActiveSelf(true);
			CompareInLabel.text = SmartString.Format("Lv{0}", goalKeeperLevel);
			if (missionGrade > 1)
			{
				CompareArrIcon.gameObject.SetActiveSelf(true);
				CompareArrIcon.sprite = Singleton_Mono<SpriteManager>.GetI.GetSpriteByNameDic("icn_goalpost01");
			}
		}
		UpdateMissionCompareUI();
	}

	/// <summary>
	/// Rewrites only the progress text, for example "3/5" goals or "120/300" score; it needs the
	/// panel active and a loaded mission.
	/// </summary>
	public void UpdateMissionCompareUI()
	{
		if (base.gameObject.activeSelf && csStatic.instance.mis.curMission != null)
		{
			eModeInMission currentMissionGameModeType = csStatic.instance.mis.GetCurrentMissionGameModeType();
			int goalTarget = csStatic.instance.mis.curMission[24];
			int scoreTarget = csStatic.instance.mis.curMission[25];
			if (goalTarget > 0)
			{
				int goalResult = csStatic.instance.mis.curMissionResult[24];
				CompareLabel.text = $"{goalResult}/{goalTarget}";
			}
			else if (scoreTarget > 0)
			{
				int currentScore = csStatic.instance.mis.GetCurrentScore();
				CompareLabel.text = $"{currentScore}/{scoreTarget}";
			}
		}
	}

	/// <summary>
	/// Shows a free-text notice on the second notification panel.
	/// </summary>
	public void SetNotiMessage(string p_msg)
	{
		NotiMessagePanelUICom2.SetNotiMessage(p_msg);
	}

	public void _On_TestNotiMessage(int p_count)
	{
		SetContinueGoalMessage(p_count);
	}

	/// <summary>
	/// Shows the streak count as a plain number on the combo panel.
	/// </summary>
	protected void SetContinueGoalMessage(int p_goalcount)
	{
		string msg_ = p_goalcount.ToString();
		ComboMessagePanelUICom.SetNotiMessage(msg_);
	}

	/// <summary>
	/// Loads the fixed captions for the current language; the same remaining-time key fills both
	/// the single and multiplayer time titles.
	/// </summary>
	public void InitAllSettingLabels()
	{
		LanguageM.SetTextLabel("U_점수", DF_ScoreTextLabel);
		LanguageM.SetTextLabel("U_목표", DF_PurposeTextLabel);
		LanguageM.SetTextLabel("U_남은시간", DF_RemineTextLabel);
		LanguageM.SetTextLabel("U_BONUS", DF_BonusTextLabel);
		LanguageM.SetTextLabel("U_남은횟수", DF_RemineGoalTextlabel);
		LanguageM.SetTextLabel("U_남은시간", DF_MultiRemineTitleLabel);
	}

	/// <summary>
	/// Called by the language manager on a language switch so the captions follow it.
	/// </summary>
	private void OnChangeLanguage(LanguageManager languageManager)
	{
		InitAllSettingLabels();
	}

	/// <summary>
	/// Subscribes to language changes once and fills the captions on first start.
	/// </summary>
	private void Start()
	{
		if (!m_ISInitSetting)
		{
			LanguageManager instance = LanguageManager.Instance;
			instance.OnChangeLanguage += OnChangeLanguage;
			InitAllSettingLabels();
			m_ISInitSetting = true;
		}
	}

	/// <summary>
	/// Unsubscribes only when Start did subscribe, and checks HasInstance before touching
	/// LanguageManager.Instance during teardown.
	/// </summary>
	private void OnDestroy()
	{
		if (m_ISInitSetting && LanguageManager.HasInstance)
		{
			LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
		}
	}
}
