/*
 * Shows one ball's shop details and handles its Select and Buy buttons. SetVisibleBallInfoData
 * reads the ball's table row and the player's data, switches the lock, buy, select, gold,
 * EXP-limit and bonus widgets, and stores the shown type in m_CurrentPanelBallItemType. The two
 * button handlers act on that stored type, so a ball must be shown first. Each handler calls
 * SetVisibleBallInfoData again after changing player data, so the widgets match the new state.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BallInfoPanelUI_Com : MonoBehaviour
{
    public Slider BallControlSlider;

    public Image GoldIcon;
    public Text GoldLabel;

    //공 잠금 여부--
    public Image LockImg;
    public Button SelectBTN;
    public Text SelectLabel;
    public Button BuyBTN;

    //부가 정보..
    public Image BallAddImg;
    public Image TimeAddImg;
    public Image GoldAddImg;
    public Text AddExtendLabel;

    //최소 레벨 제한..
    public Image LimiteImg;
    public Text LimiteLabel;

    /// <summary>
    /// Max means no ball has been shown yet. _On_BuyBallItem returns at once while it holds this
    /// value.
    /// </summary>
    protected E_BallItemType m_CurrentPanelBallItemType = E_BallItemType.Max;

    #region BallLimiteExp---------------
    protected void ResetHideAllInfo()
    {
    }

    #endregion------------------------------


    /// <summary>
    /// Hides the lock, buy button and price for owned balls, and shows the select button only for
    /// them.
    /// </summary>
    public void SetVisibleBallInfoData(E_BallItemType p_ballitemtype)
    {
        
        BallTableData ballTableData = Singleton_Mono<BallDataManager>.
                                                GetI.GetBallTableData(p_ballitemtype);
        if (ballTableData == null)
        {
            Debug.LogErrorFormat("Ball Inofo Data Null : {0}", p_ballitemtype);
            // The stored type is left unchanged on this path, so the buttons keep acting on the
            // previously shown ball.
            ResetHideAllInfo();
            return;
        }

        m_CurrentPanelBallItemType = p_ballitemtype;

        bool Ishave_Ball= Singleton_Mono<PlayerDataManager>.GetI.
                                PPlayerBallNMemberData.HasBallType(m_CurrentPanelBallItemType);

      
        bool sameSelect_Ball= Singleton_Mono<PlayerDataManager>.GetI.PPlayerBallNMemberData
                                .ISSelectBallType(m_CurrentPanelBallItemType);

        LockImg.gameObject.SetActiveSelf(!Ishave_Ball);
        BuyBTN.gameObject.SetActiveSelf(!Ishave_Ball);
        SelectBTN.gameObject.SetActiveSelf(Ishave_Ball);

        GoldLabel.gameObject.SetActiveSelf(!Ishave_Ball);
        GoldIcon.gameObject.SetActiveSelf(!Ishave_Ball);


        //Limite Exp...
        bool ball_Limite= ISBallLimite(m_CurrentPanelBallItemType);
        LimiteImg.gameObject.SetActive(ball_Limite);
        LimiteLabel.gameObject.SetActive(ball_Limite);
        LimiteLabel.text = string.Format("{0}", ballTableData.BuyLimiteEXP);

        BallControlSlider.value = ballTableData.BallControlFactorVal;

        //공 구입 금액...
        if (sameSelect_Ball)
        {
            GoldLabel.text = string.Format("USE");
            SelectLabel.text = string.Format("USE");
        }
        else
        {
            GoldLabel.text = string.Format("{0}", ballTableData.BuyGold);
            SelectLabel.text = string.Format("SELECT");
        }
        
        //부가정보 갱신..
        AddExtendLabel.gameObject.SetActiveSelf(false);

        if (ballTableData.AddShootCount > 0)
        {
            BallAddImg.gameObject.SetActiveSelf(true);
            AddExtendLabel.gameObject.SetActiveSelf(true);
            AddExtendLabel.text = string.Format("+{0}", ballTableData.AddShootCount);
        }
        else
        {
            BallAddImg.gameObject.SetActiveSelf(false);
        }

        if (ballTableData.AddTimeSec > 0)
        {
            TimeAddImg.gameObject.SetActiveSelf(true);
            AddExtendLabel.gameObject.SetActiveSelf(true);
            AddExtendLabel.text = string.Format("+{0}", ballTableData.AddTimeSec);
        }
        else
        {
            TimeAddImg.gameObject.SetActiveSelf(false);
        }


        if (ballTableData.MultiGold > 0)
        {
            GoldAddImg.gameObject.SetActiveSelf(true);
            AddExtendLabel.gameObject.SetActiveSelf(true);
            AddExtendLabel.text = string.Format("X{0}", ballTableData.MultiGold);
        }
        else
        {
            GoldAddImg.gameObject.SetActiveSelf(false);
        }

        // Runs on every display, including when the player is only browsing, and passes the shown
        // type.
        Singleton_Mono<PlayerDataManager>.GetI.
            SetBallSkinChange(p_ballitemtype);
    }
   
    #region EventBTN_Key..
    /// <summary>
    /// 공 교체 Event
    /// </summary>
    public void _On_SelectBallItem()
    {
        // Selecting the ball already in use only logs and changes nothing.
        bool sameSelect_Ball = Singleton_Mono<PlayerDataManager>.GetI.PPlayerBallNMemberData
                                    .ISSelectBallType(m_CurrentPanelBallItemType);

        if(sameSelect_Ball)
        {
            Debug.LogErrorFormat("Same Item : {0}", m_CurrentPanelBallItemType );
            return;
        }

        Singleton_Mono<PlayerDataManager>.GetI.                    
            SetSelectBall(m_CurrentPanelBallItemType);

        // Redraws so the labels switch to "USE".
        SetVisibleBallInfoData(m_CurrentPanelBallItemType);
    }

    //공 제한 경험치..
    protected bool ISBallLimite(E_BallItemType p_ballitemtype)
    {
        BallTableData ballTableData = Singleton_Mono<BallDataManager>.
                                                    GetI.GetBallTableData(p_ballitemtype);

        int currentSelect_BallEXP = Singleton_Mono<PlayerDataManager>.GetI.
                                                    PPlayerInfoData.EXP;
        // Strict comparison: with BuyLimiteEXP 500, EXP 300 gives true and the ball is locked,
        // while EXP 500 gives false.
        bool isOver_BallEXP = ballTableData.BuyLimiteEXP > currentSelect_BallEXP ? true : false;

        return isOver_BallEXP;
    }


    public void _On_BuyBallItem()
    {
        // The checks run in order: EXP limit, then gold, then ownership. Each failure shows an OK
        // box and stops before any data changes.
        if (m_CurrentPanelBallItemType == E_BallItemType.Max) return;

        //공 제한 ...
        string ok_title = string.Empty;
        string ok_message = string.Empty;
        if (ISBallLimite(m_CurrentPanelBallItemType))
        {
            ok_title = SmartLocalization.LanguageM.GetTextValue("Warring");
            ok_message = "Ball Item Exp Limit..";

            ModalTopCanvas.OKBGMessageBoxInstanceShow(ok_message, 0, ok_title, null, "OK");
            Debug.LogErrorFormat("Ball Buy Fail Limite EXP : {0}", m_CurrentPanelBallItemType);
            return;
        }

        BallTableData ballTableData = Singleton_Mono<BallDataManager>.
                                                GetI.GetBallTableData(m_CurrentPanelBallItemType);

        // Equal gold is enough: a cost of 100 with 100 gold passes and leaves 0.
        if (ballTableData.BuyGold > Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold)
        {
            ok_title = "Warring";
            ok_message = "Item Purcher Not Enough Gold..";

            ModalTopCanvas.OKBGMessageBoxInstanceShow(ok_message, 0, ok_title, null, "OK");
            Debug.LogErrorFormat("Item Purcher Not Enough Gold.. : {0}", m_CurrentPanelBallItemType);
            return;
        }

        bool haveBall = Singleton_Mono<PlayerDataManager>.GetI.
                                                    PPlayerBallNMemberData.HasBallType(m_CurrentPanelBallItemType);
        if (haveBall)
        {
            ok_title = "Warring";
            ok_message = "Already Ball Buy ..";
            ModalTopCanvas.OKBGMessageBoxInstanceShow(ok_message, 0, ok_title, null, "OK");
            Debug.LogErrorFormat("Already Ball Buy : {0}", m_CurrentPanelBallItemType);
            return;
        }
        
        #region 구입 처리..
        //UserData 구입 필수정보 구입..
        Singleton_Mono<PlayerDataManager>.GetI.AddBallData(m_CurrentPanelBallItemType);

        SetVisibleBallInfoData(m_CurrentPanelBallItemType);

        Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(-ballTableData.BuyGold, false);

        csStatic.instance.ui._TopBarUI.UpdateTopBarPanelUICom();

        ok_title = "Notice";
        ok_message = "Purch Item Buy Success";

        ModalTopCanvas.OKBGMessageBoxInstanceShow(ok_message, 0, ok_title, null, "OK");
        
    }

    #endregion-------------------



    #endregion------------


	// Use this for initialization
	void Start () {
	
	}
}
