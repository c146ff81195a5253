/*
 * Browses member types with left and right buttons, wrapping at the ends, and hands each type to
 * the child info panel for redraw. SetVisibleBallPanelUICom starts browsing at the player's
 * current member.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Linq;



public class MemberPanelUI_Com : MonoBehaviour
{
    [Header("[기본]")]
    public Button LeftBTN;

    public Button RightBTN;
    public Text BottomLabel;


    public MemberInfoPanelUI_Com ChildMemberInfoPanelUICom;


    E_MemberItemType m_CurrentMemberItemType = E_MemberItemType.Max;

    public void _On_LeftClick()
    {
        // Decrementing below zero wraps to KeilerNabase. Starting from the initial Max, a left
        // click gives Max minus one directly.
        m_CurrentMemberItemType--;
        if (m_CurrentMemberItemType < 0)
        {  
            m_CurrentMemberItemType = E_MemberItemType.KeilerNabase;
        }

        ChildMemberInfoPanelUICom.SetVisibleMemberInfoData(m_CurrentMemberItemType);
    }

    public void _On_RightClick()
    {

        m_CurrentMemberItemType++;
        // Reaching Max wraps to ManuelNoier, so Max itself is never shown.
        if (m_CurrentMemberItemType >= E_MemberItemType.Max)
        {
            m_CurrentMemberItemType = E_MemberItemType.ManuelNoier;
        }
        ChildMemberInfoPanelUICom.SetVisibleMemberInfoData(m_CurrentMemberItemType);

    }


    public void SetVisibleBallPanelUICom()
    {
        // The member ID from the table row becomes the browsing position.
        MemberTableData memberdata = Singleton_Mono<PlayerDataManager>.GetI.GetCurrentMemberTableData();
        m_CurrentMemberItemType = memberdata.MemberItemID;
        ChildMemberInfoPanelUICom.SetVisibleMemberInfoData(m_CurrentMemberItemType);
    }

    public void HideBallPanelUICom()
    {
        gameObject.SetActiveSelf(false);
    }


    // Use this for initialization
    void Start () {
	
	}
}
