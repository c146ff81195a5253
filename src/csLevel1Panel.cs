/*
 * Drives one stage-select button. InitSettingDatas looks up the mission row for a map index and
 * hides the button when none exists; otherwise it stores the unlock state and star count, and
 * UpdateLabel draws the stars, number, reward, mode sprite and highlight. On click, the stage
 * comes back from the shown level number. Locked stages are refused. Stages at or past the
 * player's last max stage cost the mission pay, and a gold shortfall opens a dialog instead. Then
 * the screen fades to black and a delayed call enters the mission room.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using SmartLocalization;

public class csLevel1Panel : MonoBehaviour {
    /// <summary>
    /// Stays -1 when no mission row matches, which marks the button as hidden and empty.
    /// </summary>
    public int MapIndexNum = -1;
    public List<UnityEngine.UI.Text> AlphaTextList = new List<UnityEngine.UI.Text>();
    public List<UnityEngine.UI.Image> AlphaImageList = new List<UnityEngine.UI.Image>();
    public List<UnityEngine.UI.Image> StarImageList = new List<UnityEngine.UI.Image>();

    public UnityEngine.UI.Button btn;
    public UnityEngine.UI.Text LevelNum;

    public UnityEngine.UI.Image LockImg;    //black color

    [Header("[추가부분]")]
	public UnityEngine.UI.Image BGSpriteImg;
    public UnityEngine.UI.Text ResultGoldLabel;		// money
    public UnityEngine.Sprite TicketShootSprite;
    public UnityEngine.Sprite TicketScoreSprite;
    public UnityEngine.Sprite TicketTargetSprite;
    public UnityEngine.Sprite TicketTimeAttackSprite;
    public UnityEngine.Sprite TicketCompareSprite;
    public UnityEngine.Sprite TicketGoalPathSprite;

    /// <summary>
    /// Holds the pending delayed call started by a click, so stoptween can cancel it before a new
    /// one is queued.
    /// </summary>
    Tween test;
    /// <summary>
    /// Read by UpdateLabel, SetResultStat and SetLastSelectHighlightBTN, so it must be set before
    /// UpdateLabel runs.
    /// </summary>
    private bool m_ISUnLock = false;
    private int m_StarCount = 0;

    [Header("[버턴이미지]")]
    public UnityEngine.UI.Image BTNBGImage;
    public Sprite m_DefaultBTNImage;
    public Sprite m_HightBTNImage;
    public Sprite m_HideBTNImage;

    [Header("[버턴이미지하이라이트애니]")]
    protected float DurationSec = 0.4f;
    /// <summary>
    /// The highlight tween yoyos the button background between its current color and this grey.
    /// </summary>
    protected Color TweenDarkColor = new Color(0.7f, 0.7f, 0.7f);
    public DG.Tweening.LoopType TweenLoopType = DG.Tweening.LoopType.Yoyo;
    protected DG.Tweening.Ease TweenEase = DG.Tweening.Ease.Linear;

    protected DG.Tweening.Tween m_HightLightTween;
    private Color ActiveColor = new Color(1f, 1f, 1f, 1f);
    private Color UnActiveTextColor = new Color(1f, 1f, 1f, 0.2f);
    private Color UnActiveColor = new Color(1f, 1f, 1f, 0.54f);

    void Start () {
        UnityEngine.UI.Button _btn = GetComponent<UnityEngine.UI.Button>();

        int index = 0;
        // clickButton ignores its argument and reads the stage from LevelNum instead.
        _btn.onClick.AddListener(() => { clickButton(index); } );
    }
	
    void stoptween()
    {
        if (test != null)
        {
            // Kill(false) stops the tween without completing it, so its OnComplete does not fire a
            // second time.
            test.Kill(false);
            test = null;
        }
    }




    void clickButton(int idx)
    {
        NewSoundManager.share.OnClick_ButtonType(E_ButtonSoundType.OKBTN, this.name);

        // LevelNum holds the one-based number written by UpdateLabel, so "3" gives map index 2;
        // InitSettingDatas only blanks it while hiding the button.
        int currentMapIndex = int.Parse(LevelNum.text) - 1;
        eLv1Stat lv1Stat = csStatic.instance.GetMapIndexMissionStat(currentMapIndex);
        if (lv1Stat == eLv1Stat.Lock) {
            Debug.LogErrorFormat("Click Stage BTN : {0}", this.name);
            return;
        }

		csStatic cs = csStatic.instance;
        // getMission1 also writes the stage's pay and skill pay through the ref arguments, and the
        // gold check below reads that pay.
        cs.mis.curMission = cs.mis.getMission1(currentMapIndex, ref cs.mis.CurrentMissionPay , ref cs.mis.CurrentMissionSkillPay);
        Debug.Log("currentmapIndex : " + currentMapIndex);

		// Only stages at or past LastMaxStageIndex are charged; with LastMaxStageIndex 5, index 4
		// is free and index 5 costs CurrentMissionPay.
		if (Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex <= currentMapIndex) {
			if ( cs.mis.CurrentMissionPay > Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold) {
				string strConvertMessage = LanguageM.GetTextValue("돈 부족");
				string strConvertTitle = LanguageM.GetTextValue("Warring");
				// Returns before any charge or fade, so gold and the screen stay unchanged until
				// the dialog answer arrives.
				ModalTopCanvas.OkCancelMessageBoxShow(strConvertMessage, strConvertTitle, this.ResGoldMessageBoxResult , LanguageM.GetTextValue("U_확인") , LanguageM.GetTextValue("U_Cancle"));
				return;
			}
			else {
				// Gold is removed by passing the pay as a negative amount.
				Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold ( -cs.mis.CurrentMissionPay , true);
			}
		}

        NewSoundManager.share.SetStopCurrentBackGroundSound(); // 동일한 백그라운드의 음이 겹칠 수 있어서

		cs.SetCurrentMissionSetting( int.Parse(LevelNum.text)-1 );
		csStatic.instance.ui._PlayingUI.SetMissionCompareUI(); // uibase _playingUI

        // The fade takes 1 second and room selection waits 1.2 seconds, so the room opens once the
        // screen is black; stoptween first keeps repeated clicks from queuing two room selections.
        csStatic.instance._UICam.gotoBlackFull(1f);
        stoptween();
        test = DG.Tweening.DOVirtual.DelayedCall(1.2f, csStatic.instance.ui.selectSingleRoomInMission).OnComplete(stoptween);
    }

	void Destroy() {
		UnityEngine.UI.Button _btn = GetComponent<UnityEngine.UI.Button>();
		_btn.onClick.RemoveAllListeners();
	}		

	/// <summary>
	/// OK opens the gold purchase panel; any other result goes home.
	/// </summary>
	private void ResGoldMessageBoxResult( DialogResult p_result ) {
		Debug.LogFormat ("ResMessageBoxResult : {0}", p_result );
		if (p_result == DialogResult.OK) {
			csStatic.instance.ui.SetChnageBuyGoldPanel ();
		} else {
			csStatic.instance.ui.GoHome();
		}
	}


    public void InitSettingDatas(int p_mapindex , bool p_unlock , bool p_complete , int p_starcount ) {
        // Mission rows are keyed by the map index as a string; a missing row resets the state and
        // hides the button.
        MissionTable.Row rMisRow = csStatic.instance.mis.misTable.Find_ID(p_mapindex.ToString());
        if( rMisRow == null) {
            Debug.Log("p_mapindex : " + p_mapindex);
            MapIndexNum = -1;
            m_ISUnLock = false;
            m_StarCount = 0;
            gameObject.SetActiveSelf(false);
            return;
        }
        MapIndexNum = p_mapindex;
        // The star count comes from saved player data, not from the p_starcount argument.
        m_StarCount = Singleton_Mono<PlayerDataManager>.GetI.GetStageStarCount(MapIndexNum);
        m_ISUnLock = p_unlock; // 이전단계를 클리어해야됨
        // Guards a negative index whose row exists: the number is cleared and both the lock image
        // and button are hidden.
        if ( MapIndexNum <= -1 ) {
            LevelNum.text = string.Empty;
            LockImg.gameObject.SetActiveSelf(false);
            gameObject.SetActiveSelf(false);
            return;
        }
        gameObject.SetActiveSelf(true);
        // 보상금
        UpdateLabel( rMisRow.MP , rMisRow.ModeIcnNum);
    }


    /// <summary>
    /// Needs MapIndexNum, m_ISUnLock and m_StarCount already set, since SetResultStat and the
    /// highlight step read them.
    /// </summary>
    public void UpdateLabel( string rmisMp , string rmisModeGame ) { 
        int _currMapIndex = MapIndexNum;
        // The lock overlay shows only while the stage is locked.
        LockImg.gameObject.SetActiveSelf(!m_ISUnLock);
        if(m_ISUnLock == true) {
            SetLockBGAlpha(1f);
        } else {
            SetLockBGAlpha(1f);
        }

        SetResultStat( m_StarCount );
        LevelNum.text = string.Format("{0}", _currMapIndex +1 );
        gameObject.SetActiveSelf(true);

        ResultGoldLabel.text = string.Format("{0}" , rmisMp);

        // The mode code picks the ticket background: "0" through "5" each map to one sprite, and
        // any other code falls back to the shoot sprite and logs an error.
        switch (rmisModeGame) {
            case "0" :            
                BGSpriteImg.sprite = TicketShootSprite;
                break;
            case "1" :
                BGSpriteImg.sprite = TicketScoreSprite;
                break;
            case "2" :
                BGSpriteImg.sprite = TicketTargetSprite;
                break;
            case "3" :
                BGSpriteImg.sprite = TicketTimeAttackSprite;
                break;
            case "4" :
                BGSpriteImg.sprite = TicketCompareSprite;
                break;
            case "5" :
                BGSpriteImg.sprite = TicketGoalPathSprite;
                break;
            default :
                BGSpriteImg.sprite = TicketShootSprite;
                Debug.LogErrorFormat("UpdateLabel Null Type : {0}", rmisModeGame);
                break;
        }

        SetLastSelectHighlightBTN();
    }


    /// <summary>
    /// Gives every listed image and text plain white with the given alpha, replacing any tint they
    /// had.
    /// </summary>
    protected void SetLockBGAlpha(float p_alphaval) {

        Color _Color = Color.white;
        _Color.a = p_alphaval;

        int listCount = AlphaImageList.Count;
        for( int count = 0; count < listCount; count++) {
            AlphaImageList[count].color = _Color;
        }
        listCount = AlphaTextList.Count;
        for (int count = 0; count < listCount; count++) {
            AlphaTextList[count].color = _Color;
        }
    }
    // ResultStat Set true
    protected void SetResultStat( int p_count ) { 
        int listCount = StarImageList.Count;
        for (int count = 0; count < listCount ; count ++) {
            // Star slot i shows only when the stage is unlocked and i is below the count; with 2
            // stars and 3 slots, slots 0 and 1 show and slot 2 hides.
            if ( p_count > count && m_ISUnLock == true) {
                StarImageList[count].gameObject.SetActiveSelf(true);
            } else {
                StarImageList[count].gameObject.SetActiveSelf(false);
            }
        }
    }

    protected void StopHightLightTween() {
        if (m_HightLightTween != null)
        {
            m_HightLightTween.Kill(false);
            m_HightLightTween = null;
        }
    }

    /// <summary>
    /// Colors follow the lock state, but the final sprite comes from the highlight check below. The
    /// stage equal to LastMaxStageIndex gets the highlight sprite and an endless 0.4-second yoyo
    /// toward TweenDarkColor.
    /// </summary>
    protected void SetLastSelectHighlightBTN( )
    {
        // Kills the previous loop first, because the loop never ends by itself and would otherwise
        // stack on each refresh.
        StopHightLightTween();
        if(m_ISUnLock == true) {
            BTNBGImage.sprite = m_DefaultBTNImage;
            BTNBGImage.color = ActiveColor;
            BGSpriteImg.color = ActiveColor;
            LevelNum.color = ActiveColor;
        } else {
            BTNBGImage.sprite = m_HideBTNImage;
            BTNBGImage.color = UnActiveColor;
            BGSpriteImg.color = UnActiveTextColor;
            LevelNum.color = UnActiveTextColor;
        }
        if(MapIndexNum == Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex )
        {
            BTNBGImage.sprite = m_HightBTNImage;
            m_HightLightTween = BTNBGImage.DOColor(TweenDarkColor, DurationSec).SetEase(TweenEase).SetLoops(-1, TweenLoopType);
        } else
        {
            BTNBGImage.sprite = m_DefaultBTNImage;
        }
    }
}
