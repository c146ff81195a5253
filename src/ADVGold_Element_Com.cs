/*
 * Fills one gold-offer entry from a FreeGoldItemTableData row and sends its button press back to
 * the panel that filled it. The two setup methods do nearly the same work, one for each parent
 * panel type. Each records the item type and the parent, then sets the texts, the belt badge,
 * visibility and the bonus label. The setup method that was used and the click handler wired to
 * the button must match, because each handler tells only its own parent.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using SmartLocalization;

public class ADVGold_Element_Com : MonoBehaviour
{
    #region Variable
    [Header("[기본세팅]")]
    public Text GoldLabel;
    public Text DisCountLabel;
    public Text BTNLabel;
    public Image BeltImage;

	[Header("[이미지들]")]
	public Sprite HotBeltSprite;
	public Sprite BestBeltSprite;

	/// <summary>
	/// Set only by SetFreeGoldDataLabels; while it is null, _On_ItemBTNClickEvent does nothing.
	/// </summary>
	private FreeGoldPanelUI_Com m_ParentFreeGoldPanelUICom;
    public BuyGoldPanelUI_Com m_ParentGoldPanelUICom;

    [ShowOnly]
    [SerializeField]
    private E_FreeGoldItemType m_FreeADVitemtype = E_FreeGoldItemType.Max;
    
    #endregion

    public void SetFreeGoldDataLabelsGoldPanelCom( FreeGoldItemTableData p_tabledata, BuyGoldPanelUI_Com p_parentuicom)
    {
        m_FreeADVitemtype = p_tabledata.ItemType;

        m_ParentGoldPanelUICom = p_parentuicom;

        FreeGoldItemTableData tempfreegoldtabledata = p_tabledata;

        // A Descript equal to this fixed key is shown as it is, in yellow, with a white "[Bonus]"
        // line under it; any other Descript is used as a SmartString format with AddGoldCount as
        // its argument.
        if (!string.Equals(tempfreegoldtabledata.Descript, "U_광고보기 골드500"))
        { GoldLabel.text = SmartLocalization.SmartString.Format(tempfreegoldtabledata.Descript,tempfreegoldtabledata.AddGoldCount); }
        else
        {
            GoldLabel.text = string.Format("<color=#ffff00>{0}</color>\n<color=#ffffff>[Bonus]</color>", tempfreegoldtabledata.Descript);
        }

        // When the key is "U_AD", the button keeps the text it already has.
        if (!string.Equals(tempfreegoldtabledata.BTNLabel, "U_AD"))
        { BTNLabel.text = SmartLocalization.LanguageM.GetTextValue(tempfreegoldtabledata.BTNLabel); }

        #region Beltpart...

        // Best shows HotBeltSprite and Hot shows BestBeltSprite; any other belt type clears the
        // sprite and hides the belt.
        if (tempfreegoldtabledata.PurchaseBeltType == E_PurchaseBeltType.Best)
        {
            BeltImage.sprite = this.HotBeltSprite;
            BeltImage.gameObject.SetActiveSelf(true);
        }
        else if(tempfreegoldtabledata.PurchaseBeltType == E_PurchaseBeltType.Hot)
        {
            BeltImage.sprite = this.BestBeltSprite;
            BeltImage.gameObject.SetActiveSelf(true);
        }
        else
        {
            BeltImage.sprite = null;
            BeltImage.gameObject.SetActiveSelf(false);
        }

        #endregion

        //예외처리...

        this.gameObject.SetActiveSelf(true);

        // A limit of -1 or lower means no time limit. Otherwise the element, just switched on, is
        // switched off again once DateTime.Now.Ticks passes the limit.
        if( tempfreegoldtabledata.BuyLimiteTime > -1 )
        {
            if( System.DateTime.Now.Ticks > tempfreegoldtabledata.BuyLimiteTime)
            {
                this.gameObject.SetActiveSelf(false);
            }
        }

        //할인 하기 전...dis Count...

        if ( this.DisCountLabel != null)
        {
            // For an AddGoldCount of 500 the label reads "+500"; the label is optional and is
            // skipped when unassigned.
            this.DisCountLabel.text = string.Format("+{0}", tempfreegoldtabledata.AddGoldCount);
        }
    }

    /// <summary>
    /// Same steps as SetFreeGoldDataLabelsGoldPanelCom, except that the parent is a
    /// FreeGoldPanelUI_Com and the button text is always looked up, with no "U_AD" exception.
    /// </summary>
    public void SetFreeGoldDataLabels(FreeGoldItemTableData p_tabledata, FreeGoldPanelUI_Com p_parentuicom)
    {
        m_FreeADVitemtype = p_tabledata.ItemType;
        
        m_ParentFreeGoldPanelUICom = p_parentuicom;

        FreeGoldItemTableData tempfreegoldtabledata = p_tabledata;

        if (!string.Equals(tempfreegoldtabledata.Descript, "U_광고보기 골드500"))
        { GoldLabel.text = SmartLocalization.SmartString.Format(tempfreegoldtabledata.Descript, tempfreegoldtabledata.AddGoldCount); }
        else
        {
            GoldLabel.text = string.Format("<color=#ffff00>{0}</color>\n<color=#ffffff>[Bonus]</color>", tempfreegoldtabledata.Descript);
        }

        BTNLabel.text = SmartLocalization.LanguageM.GetTextValue(tempfreegoldtabledata.BTNLabel);

        #region Beltpart...

        if (tempfreegoldtabledata.PurchaseBeltType == E_PurchaseBeltType.Best)
        {
            BeltImage.sprite = this.HotBeltSprite;
            BeltImage.gameObject.SetActiveSelf(true);
        }
        else if (tempfreegoldtabledata.PurchaseBeltType == E_PurchaseBeltType.Hot)
        {
            BeltImage.sprite = this.BestBeltSprite;
            BeltImage.gameObject.SetActiveSelf(true);
        }
        else
        {
            BeltImage.sprite = null;
            BeltImage.gameObject.SetActiveSelf(false);
        }

        #endregion

        //예외처리...

        this.gameObject.SetActiveSelf(true);

        if (tempfreegoldtabledata.BuyLimiteTime > -1)
        {
            if (System.DateTime.Now.Ticks > tempfreegoldtabledata.BuyLimiteTime)
            {
                this.gameObject.SetActiveSelf(false);
            }
        }

        //할인 하기 전...dis Count...

        if (this.DisCountLabel != null)
        {
            this.DisCountLabel.text = string.Format("+{0}", tempfreegoldtabledata.AddGoldCount);
        }
    }

    #region Button...

    public void _On_ItemBTNClickEvent()
    {
        //Freegold ...
        if (this.m_ParentFreeGoldPanelUICom != null)
        {
            // Passes the item type stored at setup, so the parent knows which offer was pressed.
            this.m_ParentFreeGoldPanelUICom.SetChildItemClickEvent(this.m_FreeADVitemtype);
        }
    }

    /// <summary>
    /// Always reports E_FreeGoldItemType.Max rather than the stored type, and relies on
    /// m_ParentGoldPanelUICom having been set by SetFreeGoldDataLabelsGoldPanelCom or in the
    /// inspector.
    /// </summary>
    public void _On_ItemBTNClickEventGoldPanel()
    {
        //Freegold ...
        this.m_ParentGoldPanelUICom.SetChildItemClickEvent(E_FreeGoldItemType.Max);
    }


    #endregion

    // Use this for initialization
    void Start()
	{
			
		
	}
	
}
