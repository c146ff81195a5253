/* ==============================================================================================================

[파일명 ] : BuyGold_Element_Com.cs
[기능 설명] : 골드 구매 항목 하나의 라벨 표시

============================================================================================================== */

using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills one gold-purchase entry's labels, either from a purchase table row or from raw numbers,
/// and passes clicks on its buy button to the owning panel. The table overload also stores the
/// row's item type and the parent panel, which the click handler needs later. The raw-number
/// overload sets neither, so an entry filled only that way ignores clicks. Entries whose time limit
/// has passed are deactivated right after being filled.
/// </summary>
public class BuyGold_Element_Com : MonoBehaviour
{
    [Header("[기본세팅]")]
    public Text GoldLabel;                                // 구입할 골드표시
    public Text BuyDoller;                                // 구입에 필요한 달러개수 표시
    public Text DisCountLabel;                          // !!! 특별 세일 골드 표시 텍스트
    public Text NiceLabel;                                // 얼마나 이득인지
    public Text BTNLabel;                                // 구입 라벨표시

    public Image BeltImage;                             // 미니 벨트
    public Sprite HotBeltSprite;                       // hot 벨트스프라이트
    public Sprite BestBeltSprite;                       // best 벨트스프라이트

    BuyGoldPanelUI_Com m_ParentGoldPanelUICom;          // 영구구매 패널에서 관련된 구매인지 확인
    [ShowOnly()]
    [SerializeField]
    E_PurchaseItemType m_Purchaseitemtype = E_PurchaseItemType.Max;

    // -----------------------------------------------------------
    // 테이블 데이터로 라벨 설정
    public void SetBuyGoldDataLabels(PurchaseItemTableData p_tabledata, BuyGoldPanelUI_Com p_parentuicom)
    {
        m_Purchaseitemtype = p_tabledata.ItemType;
        m_ParentGoldPanelUICom = p_parentuicom;
        PurchaseItemTableData pTableData = p_tabledata;
        // The bonus is the extra over the base amount. For example, AddGoldCount 1200 and
        // DefaultAddGoldCount 1000 give 200, which is shown in the bonus label; zero or a negative
        // value leaves that label blank.
        int _DiscountGold = pTableData.AddGoldCount - pTableData.DefaultAddGoldCount;                       // 할인된 골드 계산            
        if (_DiscountGold > 0)                                                              // 할인된골드 갖고잇다면
        {
            GoldLabel.text = string.Format("{0}", pTableData.AddGoldCount);
            NiceLabel.text = SmartLocalization.SmartString.Format("<color=#EAF50AFF>[{0} 이득]</color>", _DiscountGold);
        }
        else
        {
            GoldLabel.text = string.Format("{0}", pTableData.AddGoldCount);
            NiceLabel.text = " ";
        }
        // A price of zero leaves the price label as a single space instead of showing "+0".
        if (pTableData.PurchaseDollerPrice == 0)
        {
            BuyDoller.text = " ";
        }
        else
        {
            // The "0" custom format prints no decimal places, so a fractional price is shown
            // rounded.
            BuyDoller.text = string.Format("+{0:0}", pTableData.PurchaseDollerPrice);
        }
        BTNLabel.text = SmartLocalization.SmartString.Format("구입");
        // Only the Best and Hot belt types show the belt image; any other type clears its sprite
        // and hides it.
        if (pTableData.PurchaseBeltType == E_PurchaseBeltType.Best)
        {
            BeltImage.sprite = HotBeltSprite;
            BeltImage.gameObject.SetActiveSelf(true);
        }
        else if (pTableData.PurchaseBeltType == E_PurchaseBeltType.Hot)
        {
            BeltImage.sprite = BestBeltSprite;
            BeltImage.gameObject.SetActiveSelf(true);
        }
        else
        {
            BeltImage.sprite = null;
            BeltImage.gameObject.SetActiveSelf(false);
        }
        // The entry is turned on first so the time check below can turn it off again; re-filling
        // an expired entry still leaves it hidden.
        gameObject.SetActiveSelf(true);
        // BuyLimiteTime is compared with DateTime.Now.Ticks, so it holds a tick count in local
        // time. Any negative value means no limit, and once the current tick count passes the
        // limit the entry is hidden.
        if (pTableData.BuyLimiteTime > -1)                  // 시간제한 명시됨 표시
        {
            if (DateTime.Now.Ticks > pTableData.BuyLimiteTime)    //시간 흘렀다면 비활성화시킴
            {
                gameObject.SetActiveSelf(false);
            }
        }

    } // func : SetBuyGoldDataLabels();

    // -----------------------------------------------------------
    public void SetBuyGoldDataLabels(int p_gold, int p_discountgold, float p_doller)
    {
        GoldLabel.text = string.Format("{0}", p_gold);                                                          // gold
        // Unlike the table overload, the price uses default float formatting, so 4.99 shows as
        // "+4.99" and a zero price is not blanked.
        BuyDoller.text = string.Format("+{0}", p_doller);
        if (DisCountLabel != null)
        {
            // The discount label is hidden only for negative values; zero still shows, and the
            // text is written in either case.
            if (p_discountgold < 0)
            {
                DisCountLabel.gameObject.SetActive(false);
            }
            else
            {
                DisCountLabel.gameObject.SetActive(true);
            }                                                                 // 정해진 골드 갯수 확인
            DisCountLabel.text = string.Format("{0}", p_discountgold);                                          // 할인세일골드 적용
        }
    } // func : SetBuyGoldDataLabels();



    // -----------------------------------------------------------
    public void _On_PurchItemClickEvent()             // 구매 버튼클릭 이벤트
    {
        // The parent is set only by the table overload; until that has run, a click does nothing.
        if (m_ParentGoldPanelUICom != null)
        {
            m_ParentGoldPanelUICom.SetBuyGoldClickEvent(m_Purchaseitemtype);
        }
    } // func : _On_PurchItemClickEvent();


    // -----------------------------------------------------------
    // -----------------------------------------------------------
    void Start()
    {
    } // func : Start();
} // class : BuyGold_Element_Com
