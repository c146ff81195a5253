/*
 * Shows one member entry from the member table. Ownership decides between lock plus buy button
 * plus price, or the select button. An EXP-limit badge, price or "USE" text, bonus icons and a
 * skin change are also applied. The select and buy handlers act on m_CurrentPanelMemberItemType
 * and then redraw. Buying checks the EXP limit, gold and ownership in that order. Only then does
 * it add the member, redraw, subtract gold, refresh the top bar and show a notice.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Linq;


public class MemberInfoPanelUI_Com : MonoBehaviour
{
    public Slider BallControlSlider;

    public Image GoldIcon;
    public Text GoldLabel;
    public Image LockImg;
    public Button SelectBTN;
    public Text SelectLabel;
    public Button BuyBTN;

    public Image BallAddImg;
    public Image TimeAddImg;
    public Image GoldAddImg;        
    public Text AddExtendLabel;

    public Image LimiteImg;
    public Text LimiteLabel;

    /// <summary>
    /// Max means no entry has been shown yet. _On_BuyMemberItem returns early on it, but
    /// _On_SelectMemberItem does not check it.
    /// </summary>
    protected E_MemberItemType m_CurrentPanelMemberItemType = E_MemberItemType.Max;

    /// <summary>
    /// The body is empty, so a failed lookup leaves the widgets as last drawn.
    /// </summary>
    protected void ResetHideAllInfo()
	{
    }

    /// <summary>
    /// Redraws the panel for one member type. If the table has no entry (the lookup then gives
    /// row 0), it logs, resets and returns, and the current type stays unchanged.
    /// </summary>
    public void SetVisibleMemberInfoData(E_MemberItemType p_memberitemtype)
    {
        MemberTableData membertabledata = Singleton_Mono<MemberDataManager>.GetI.GetMemberTableData(p_memberitemtype);
        if (membertabledata == null || membertabledata.MemberItemID != p_memberitemtype)
        {
            Debug.LogErrorFormat("membertabledata Inofo Data Null : {0}", p_memberitemtype);
            ResetHideAllInfo();
            return;
        }

        m_CurrentPanelMemberItemType = p_memberitemtype;

        bool ishasmember = Singleton_Mono<PlayerDataManager>.GetI.PPlayerBallNMemberData.HasMemberType(m_CurrentPanelMemberItemType);
        bool isselected = Singleton_Mono<PlayerDataManager>.GetI.PPlayerBallNMemberData.ISSelectMemberType(m_CurrentPanelMemberItemType);

        // An owned member hides the lock, buy button and price and shows the select button; an
        // unowned one is the reverse.
        LockImg.gameObject.SetActiveSelf(!ishasmember);
        BuyBTN.gameObject.SetActiveSelf(!ishasmember);
        SelectBTN.gameObject.SetActiveSelf(ishasmember);

        GoldLabel.gameObject.SetActiveSelf(!ishasmember);
        GoldIcon.gameObject.SetActiveSelf(!ishasmember);


        // The limit uses its own table lookup. LimiteLabel text is written even when the badge is
        // hidden.
        bool islimite = ISMemberLimite(m_CurrentPanelMemberItemType);
        LimiteImg.gameObject.SetActive(islimite);
        LimiteLabel.gameObject.SetActive(islimite);
        LimiteLabel.text = string.Format("{0}", membertabledata.BuyLimiteEXP);

        BallControlSlider.value = membertabledata.BallControlLastZDepth;

        // The selected member shows "USE" on both labels; otherwise the price and "SELECT" are
        // shown.
        if (isselected)
        {
            GoldLabel.text = string.Format("USE");
            SelectLabel.text = string.Format("USE");
        }
        else
        {
            GoldLabel.text = string.Format("{0}", membertabledata.BuyGold);
            SelectLabel.text = string.Format("SELECT");
        }

        // One label serves all three bonuses, so the last positive check wins. AddShootCount 3
        // with MultiGold 2 shows "X2" while both the ball and gold icons are visible.
        AddExtendLabel.gameObject.SetActiveSelf(false);

        if (membertabledata.AddShootCount > 0)
        {
            BallAddImg.gameObject.SetActiveSelf(true);
            AddExtendLabel.gameObject.SetActiveSelf(true);
            AddExtendLabel.text = string.Format("+{0}", membertabledata.AddShootCount);
        }
        else
        {
            BallAddImg.gameObject.SetActiveSelf(false);
        }

        if (membertabledata.AddTimeSec > 0)
        {
            TimeAddImg.gameObject.SetActiveSelf(true);
            AddExtendLabel.gameObject.SetActiveSelf(true);
            AddExtendLabel.text = string.Format("+{0}", membertabledata.AddTimeSec);
        }
        else
        {
        
            TimeAddImg.gameObject.SetActiveSelf(false);
        }


        if (membertabledata.MultiGold > 0)
        {
            GoldAddImg.gameObject.SetActiveSelf(true);
            AddExtendLabel.gameObject.SetActiveSelf(true);
            AddExtendLabel.text = string.Format("X{0}", membertabledata.MultiGold);
        }
        else
        {
            GoldAddImg.gameObject.SetActiveSelf(false);
        }


        // Runs on every successful redraw, including plain browsing, so the skin follows the shown
        // type, not only the selected one.
        Singleton_Mono<PlayerDataManager>.GetI.SetMemberSkinChange(p_memberitemtype);

    }


    public void _On_SelectMemberItem()
    {

        // Picking the already selected member only logs; otherwise it is selected and the panel is
        // redrawn so the labels switch to "USE".
        bool isselect = Singleton_Mono<PlayerDataManager>.GetI.PPlayerBallNMemberData.ISSelectMemberType(m_CurrentPanelMemberItemType);
        if (isselect)
        {
            Debug.LogErrorFormat("Same Item : {0}", m_CurrentPanelMemberItemType);
            return;
        }

        Singleton_Mono<PlayerDataManager>.GetI.SetSelectMember(m_CurrentPanelMemberItemType);
        SetVisibleMemberInfoData(m_CurrentPanelMemberItemType);


    }

    /// <summary>
    /// True when the required EXP exceeds the player's EXP. BuyLimiteEXP 500 with EXP 300 gives
    /// true; equal values give false. The looked-up row is not null-checked here.
    /// </summary>
    protected bool ISMemberLimite(E_MemberItemType p_memberitemtype)
    {
        MemberTableData membertabledata = Singleton_Mono<MemberDataManager>.GetI.GetMemberTableData(p_memberitemtype);
        int nexp = Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.EXP;

        bool islimite = membertabledata.BuyLimiteEXP > nexp ? true : false;
        return islimite; // 이경우는 구매 금지
    }


    public void _On_BuyMemberItem()
    {

        if (m_CurrentPanelMemberItemType == E_MemberItemType.Max)
        {
            return;
        }

        string sttTitle = string.Empty;
        string sttDesc = string.Empty;
        // Each failed check shows an OK box, logs and returns before anything changes.
        if (ISMemberLimite(m_CurrentPanelMemberItemType) == true)
        {
            sttTitle = "Warring";
            sttDesc = "Player Item Buy Exp Limit..";
            ModalTopCanvas.OKBGMessageBoxInstanceShow(sttDesc, 0, sttTitle, null, "OK");

            Debug.LogErrorFormat("Member Buy Fail Limite EXP : {0}", m_CurrentPanelMemberItemType);
            return;
        }
        MemberTableData membertabledata = Singleton_Mono<MemberDataManager>.GetI.GetMemberTableData(m_CurrentPanelMemberItemType);
        if (membertabledata.BuyGold > Singleton_Mono<PlayerDataManager>.GetI.PPlayerInfoData.Gold)
        {
            sttTitle = "Warring";
            sttDesc = "Item Purcher Not Enough Gold..";
            ModalTopCanvas.OKBGMessageBoxInstanceShow(sttDesc, 0, sttTitle, null, "OK");

            Debug.LogErrorFormat("Item Purcher Not Enough Gold.. : {0}", m_CurrentPanelMemberItemType);
            return;
        }


        bool ishas = Singleton_Mono<PlayerDataManager>.GetI.PPlayerBallNMemberData.HasMemberType(m_CurrentPanelMemberItemType);
        if (ishas == true)
        {
            sttTitle = "Warring";
            sttDesc = "Already PlayerItem Item Buy..";
            ModalTopCanvas.OKBGMessageBoxInstanceShow(sttDesc, 0, sttTitle, null, "OK");

            Debug.LogErrorFormat("Already PlayerItem Buy : {0}", m_CurrentPanelMemberItemType);
            return;
        }

        // The member is added and the panel redrawn before gold is taken, so the redraw already
        // shows the owned state.
        Singleton_Mono<PlayerDataManager>.GetI.AddMemberData(m_CurrentPanelMemberItemType);
        SetVisibleMemberInfoData(m_CurrentPanelMemberItemType);

        //돈 소모 처리.
        Singleton_Mono<PlayerDataManager>.GetI.AddNSubGold(-membertabledata.BuyGold, false);
        // Refreshes the top bar after the gold change so it shows the new balance.
        csStatic.instance.ui._TopBarUI.UpdateTopBarPanelUICom();

        sttTitle = "Notice";
        sttDesc = "Purch Item Buy Success ";
        ModalTopCanvas.OKBGMessageBoxInstanceShow(sttDesc, 0, sttTitle, null, "OK");
    }
    
    // Use this for initialization
    void Start()
    {

    }

}
