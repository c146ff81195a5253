/*
 * Lets the player step through ball types with left and right buttons and passes each type to the
 * child info panel for display. SetVisibleBallPanelUICom starts at the player's current ball, so
 * it should run before the arrow buttons are used.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class BallPanelUI_Com : MonoBehaviour
{
    [Header("[기본]")]
    public Button LeftBTN;
    public Button RightBTN;
    public Text BottomLabel;

    public BallInfoPanelUI_Com ChildBallInfoPanelUICom;

    /// <summary>
    /// Starts at Max until SetVisibleBallPanelUICom loads the player's current ball.
    /// </summary>
    private E_BallItemType m_CurrentBallItemType = E_BallItemType.Max;

    public void _On_LeftClick()
    {
        // Going below zero wraps to TeamGiste.
        m_CurrentBallItemType = (E_BallItemType)((int)m_CurrentBallItemType - 1);
        if((int)m_CurrentBallItemType < 0)
        {
            m_CurrentBallItemType = E_BallItemType.TeamGiste;
        }

        ChildBallInfoPanelUICom.SetVisibleBallInfoData(m_CurrentBallItemType);
    }

    public void _On_RightClick()
    {
        m_CurrentBallItemType = (E_BallItemType)((int)m_CurrentBallItemType +1);
        // Reaching Max or beyond wraps to Santiago. This also covers a right click from the
        // starting Max value.
        if((int)m_CurrentBallItemType >= (int)E_BallItemType.Max)
        {
            m_CurrentBallItemType = E_BallItemType.Santiago;
        }
        ChildBallInfoPanelUICom.SetVisibleBallInfoData(m_CurrentBallItemType);
    }

    //화면 표시..
    public void SetVisibleBallPanelUICom()
    {
        BallTableData ballTabledata = Singleton_Mono<PlayerDataManager>.
                                                GetI.GetCurrentBallTableData();

        m_CurrentBallItemType = ballTabledata.BallItemType;

        ChildBallInfoPanelUICom.SetVisibleBallInfoData(m_CurrentBallItemType);
    }


    public void HideBallPanelUICom()
    {
        // Only deactivates this panel's object and leaves the stored ball type as it is.
        this.gameObject.SetActiveSelf(false);
    }
    // Use this for initialization
    void Start () {
	
	}
}
