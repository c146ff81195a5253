/*
 * Fills one row of the in-game stage list. Each row shows the buttons in ChildBTNList, with 4
 * stages per row. Row 0 is a header that shows HelperBTN. When banner data exists and
 * LastStageADVRowCollum is above 0, one row shows BannerBTN instead of stages. OnUpdateItem stores
 * the raw scroll index and maps it to a stage row; DirectUpdateItem repeats that mapping from the
 * stored index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// In game scroll row item_ com.
/// 인게임 스크롤 Row Item 처리
/// </summary>
public class InGameScrollRowItem_Com : ScrollRowItem_Com
{
  [Header ("[따라다니는배너광고용]")]
  public Button BannerBTN;
  public Image BannerImage;

  [Header ("[최상단 헬프버턴]")]
  public Button HelperBTN;

  [Header ("[데이터세팅용]")]
  public List<csLevel1Panel> ChildBTNList = new List<csLevel1Panel>();

  /// <summary>
  /// URL of the banner sprite currently assigned, so the sprite is replaced only when the manager's
  /// URL changes.
  /// </summary>
  protected string m_BannerURL = string.Empty;

  /// <summary>
  /// Stages per row, used as the multiplier from stage row to first map index.
  /// </summary>
  private int m_RowMaxCount = 4;

  [ShowOnlyAttribute]
  [SerializeField]
  private int m_CurrentItemCount = -1;

  /// <summary>
  /// Raw scroll index from the last OnUpdateItem call. It stays -1 until the first update, and in
  /// that case DirectUpdateItem hides all buttons.
  /// </summary>
  [SerializeField]
  [ShowOnlyAttribute]
  private int m_OriginalLowCount = -1;

  /// <summary>
  /// Copies entries by position into the first ChildBTNList.Count buttons, so the array needs at
  /// least that many entries.
  /// </summary>
  public void SetChildBTNDataList (BtnSettingData[] p_dataArr)
  {
    int t_childcount = ChildBTNList.Count;

    for (int i = 0; i < t_childcount; i++)
    {
      ChildBTNList[i].InitSettingDatas (p_dataArr[i].Mapindex
                                        , p_dataArr[i].Unlock
                                        , p_dataArr[i].Complete
                                        , p_dataArr[i].StarCount);
    }
  }

  /// <summary>
  /// Runs the row's own setup through InitSettingRowItemCom before subscribing this row to the
  /// parent InfiniteScroll's update event.
  /// </summary>
  public void OnPostSetupItems ()
  {
    InitSettingRowItemCom ();

    GetComponentInParent<InfiniteScroll>().onUpdateItem.AddListener (OnUpdateItem);
  }

  /// <summary>
  /// UIScrollListCallback 호출 될 스크롤 갱신처리
  /// </summary>
  /// <param name="itemCount">Item count.</param>
  /// <param name="obj">Item.</param>
  public void OnUpdateItem (int itemCount, GameObject obj)
  {
    // Stored before any shifting so DirectUpdateItem can repeat the same mapping later.
    m_OriginalLowCount = itemCount;
    int t_lastrow = Singleton_Mono<PlayerDataManager>.GetI.LastStageADVRowCollum;

    /// 광고 헬퍼 정보 
    if (itemCount == 0)
    {
      HelperBTN.gameObject.SetActiveSelf (true);
    }
    else
    {
      HelperBTN.gameObject.SetActiveSelf (false);
    }


    /// ===> 
    /// 1Row 부터는 -1로 세팅
    if (itemCount >= 0)
    {
      // Makes index 0 become -1 so the header row shows no stage buttons. The stage rows start at
      // raw index 1.
      itemCount -= 1;
    }

    // Example with lastrow 3 and banner data present: raw index 4 becomes 3, which matches
    // lastrow, so the banner is shown. Raw index 5 becomes 4, which does not match, so the banner
    // is hidden.
    if (t_lastrow > 0 && itemCount >= 0 && Singleton_Mono<SolteRoManager>.GetI.ISBannerData == true)
    {
      if (itemCount == t_lastrow)
      {
        BannerBTN.gameObject.SetActiveSelf (true);
        HelperBTN.gameObject.SetActiveSelf (false);
        // Any negative value sends the row to the hide-all branch below; -5000 keeps it negative
        // through the later shift.
        itemCount = -5000;

        if (m_BannerURL != Singleton_Mono<SolteRoManager>.GetI.BannerImageURL)
        {
          BannerImage.sprite = Singleton_Mono<SolteRoManager>.GetI.BannerWWWSprite;
          m_BannerURL = Singleton_Mono<SolteRoManager>.GetI.BannerImageURL;
        }

      }
      else
      {
        BannerBTN.gameObject.SetActiveSelf (false);
        HelperBTN.gameObject.SetActiveSelf (false);
      }
    }
    else
    {
      BannerBTN.gameObject.SetActiveSelf (false);
    }

    // Rows after the banner move up one stage row. With lastrow 3, raw index 5 becomes 4 and then
    // 3, so it shows map indexes 12 to 15.
    if (t_lastrow <= itemCount && t_lastrow > 0 && Singleton_Mono<SolteRoManager>.GetI.ISBannerData == true)
    {
      itemCount -= 1;
    }


    /// 범위가 나오는 광고 종료
    /// ====>
    int t_min = 0;
    m_CurrentItemCount = itemCount;

    if (m_CurrentItemCount < 0)
    {
      /// -1이거나 광고인 경우 모든 버턴은 비활성화 시켜준다.
      HideAllChildBTNList ();
      return;
    }

    // First map index of this row. For example, stage row 2 covers indexes 8, 9, 10 and 11.
    int t_mapindex = m_CurrentItemCount * m_RowMaxCount;
    eLv1Stat t_checkstat = eLv1Stat.Lock;

    t_min = ChildBTNList.Count;

    bool t_isRequest = false;
    int t_buygoldcount = 0;

    for (int i = 0; i < t_min; i++)
    {
      t_checkstat = ScrollPagePanelUI_Com.GetMapIndexStat(t_mapindex + i);

      /// 검증 ===>
      if (t_mapindex + i < Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex &&
                    (t_checkstat.Equals (eLv1Stat.Open) == false && t_checkstat.Equals (eLv1Stat.Current) == false) )
      {
        // A stage below LastMaxStageIndex should be Open or Current. Any other status is logged
        // and then treated as Open.
        Debug.LogErrorFormat ("ScrollRow Item Mismarching : {0}, {1}, {2}"
                              , t_checkstat, t_mapindex + i, Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex);
        t_checkstat = eLv1Stat.Open;
      }

      // The second argument is true only for Open, so a Current stage passes false. The last two
      // arguments are always false and 0 here.
      ChildBTNList[i].InitSettingDatas (t_mapindex + i
                                        , t_checkstat.Equals (eLv1Stat.Open)
                                        , t_isRequest
                                        , t_buygoldcount);
    }
  }

  /// <summary>
  /// Only deactivates the buttons; a later call to OnUpdateItem or DirectUpdateItem rebinds them.
  /// </summary>
  protected void HideAllChildBTNList ()
  {
    int t_max = ChildBTNList.Count;
    for (int i = 0; i < t_max; i++)
    {
      ChildBTNList[i].gameObject.SetActiveSelf (false);
    }
  }


  /// <summary>
  /// 보상창에서 지면광고 페쇄시 직접호출 시켜서 업데이트 시켜주기 위함
  /// </summary>
  public void DirectUpdateItem ()
  {
    // Follows the same steps as OnUpdateItem, starting from the stored raw index, but gives no log
    // message when it forces a stage to Open.
    int t_lastrow = Singleton_Mono<PlayerDataManager>.GetI.LastStageADVRowCollum;
    int itemCount = m_OriginalLowCount;

    /// 광고 헬퍼 정보 
    if (itemCount == 0)
    {
      HelperBTN.gameObject.SetActiveSelf (true);
    }
    else
    {
      HelperBTN.gameObject.SetActiveSelf (false);
    }


    /// ===> 
    /// 1Row 부터는 -1로 세팅
    if (itemCount >= 0)
    {
      itemCount -= 1;
    }

    int t_min = 0;

    if (t_lastrow > t_min && itemCount >= 0 && Singleton_Mono<SolteRoManager>.GetI.ISBannerData == true)
    {
      if (itemCount == t_lastrow)
      {
        BannerBTN.gameObject.SetActiveSelf (true);
        HelperBTN.gameObject.SetActiveSelf (false);
        itemCount = -5000;

        if (m_BannerURL != Singleton_Mono<SolteRoManager>.GetI.BannerImageURL)
        {
          BannerImage.sprite = Singleton_Mono<SolteRoManager>.GetI.BannerWWWSprite;
          m_BannerURL = Singleton_Mono<SolteRoManager>.GetI.BannerImageURL;
        }

      }
      else
      {
        BannerBTN.gameObject.SetActiveSelf (false);
        HelperBTN.gameObject.SetActiveSelf (false);
      }
    }
    else
    {
      BannerBTN.gameObject.SetActiveSelf (false);
    }

    if (t_lastrow <= itemCount && t_lastrow > t_min && Singleton_Mono<SolteRoManager>.GetI.ISBannerData == true)
    {
      itemCount -= 1;
    }


    /// 범위가 나오는 광고 종료
    /// ====>

    m_CurrentItemCount = itemCount;

    if (m_CurrentItemCount < 0)
    {
      /// -1이거나 광고인 경우 모든 버턴은 비활성화 시켜준다.
      HideAllChildBTNList ();
      return;
    }

    int t_mapindex = m_CurrentItemCount * m_RowMaxCount;
    eLv1Stat t_checkstat = eLv1Stat.Lock;

    t_min = ChildBTNList.Count;

    bool t_isRequest = false;
    int t_buygoldcount = 0;

    for (int i = 0; i < t_min; i++)
    {
      t_checkstat = ScrollPagePanelUI_Com.GetMapIndexStat(t_mapindex + i);

      /// 검증 ===>
      if (t_mapindex + i < Singleton_Mono<PlayerDataManager>.GetI.PPlayerExtendData.LastMaxStageIndex &&
                    (t_checkstat.Equals (eLv1Stat.Open) == false && t_checkstat.Equals (eLv1Stat.Current) == false) )
      {
        t_checkstat = eLv1Stat.Open;
      }

      ChildBTNList[i].InitSettingDatas (t_mapindex + i
                                        , t_checkstat.Equals (eLv1Stat.Open)
                                        , t_isRequest
                                        , t_buygoldcount);
    }
  }
}
