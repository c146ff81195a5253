/*
 * Runs a tabbed window in which each TabItemData pairs a button with a content panel. Selecting
 * index i shows panel i and makes button i non-interactable, while the others are hidden and
 * clickable. Start wires a click listener on each listed tab and applies the serialized TabIndex.
 * The Editor_ methods create tabs by instantiating the guide button and window templates under the
 * given parents, delete them and relabel them. AddTab adds a ready-made item at runtime.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[System.Serializable]
public class TabItemData
{
  public RectTransform TabWindowPanel;
  public Button TabBTN;

  public string TabButtonLabel = "Tab00";

  /// <summary>
  /// Only set by the constructor. Selection uses an item's list position, not this value.
  /// </summary>
  private int m_TabIndex = -1;


  public TabItemData(int p_index)
  {
    m_TabIndex = p_index;
  }

  public int TabIndex
  {
    get
    {
      return m_TabIndex;
    }
  }

  public void UpdateLabel()
  {
    // The first Text found under the button receives the label.
    TabBTN.GetComponentInChildren<Text>().text = TabButtonLabel;
  }

}
public class TabWindow : MonoBehaviour
{

  public List<TabItemData> m_TabItem;
  public Button CloseBTN;
  public int TabIndex;


  [Header("가이드탭생성시 사용할것")]
  public Button GuideTabButton;
  public RectTransform GuideTabWindow;
  public RectTransform ParentTabButton;
  public RectTransform ParentTabWindow;


  protected TabItemData m_CurrentItem;
  protected TabItemData m_PrevItem;

  public void AddTab(TabItemData p_data)
  {
    m_TabItem.Add(p_data);
    p_data.UpdateLabel();
    // Wires the click listener at once but leaves the current selection unchanged.
    AddButtonListener(p_data);
  }

  public void Editor_AddTab()
  {
    // The new index is the count before adding, e.g. 3 for a fourth tab. The same count suffixes
    // the object names, as in Tab00_BT_3.
    TabItemData t_tabdata = new TabItemData(m_TabItem.Count);


    t_tabdata.TabBTN = CoreFN.RTTIInstantiateComponent<Button>(GuideTabButton.gameObject);
    t_tabdata.TabWindowPanel = CoreFN.RTTIInstantiateComponent<RectTransform>(GuideTabWindow.gameObject);

    t_tabdata.TabBTN.name = t_tabdata.TabButtonLabel + "_BT_" + m_TabItem.Count;
    t_tabdata.TabWindowPanel.name = t_tabdata.TabButtonLabel + "_Win_" + m_TabItem.Count;

    t_tabdata.TabBTN.transform.SetParent(ParentTabButton, false);
    t_tabdata.TabBTN.transform.localScale = Vector3.one;


    t_tabdata.TabWindowPanel.transform.SetParent(ParentTabWindow, false);
    t_tabdata.TabWindowPanel.transform.localScale = Vector3.one;
    m_TabItem.Add(t_tabdata);
    t_tabdata.UpdateLabel();



    // Forced selection of tab 0 hides the new panel along with every other panel except the first.
    SelectTabIndexAt(0, true);



  }

  public void Editor_RemoveTab(int p_index)
  {
    CoreFN.EditorDestroyObj(m_TabItem[p_index].TabBTN.gameObject);
    CoreFN.EditorDestroyObj(m_TabItem[p_index].TabWindowPanel.gameObject);
    m_TabItem[p_index].TabBTN = null;
    m_TabItem[p_index].TabWindowPanel = null;
    m_TabItem.RemoveAt(p_index);

    // With tabs remaining, selection resets to tab 0 whichever tab was removed.
    if (m_TabItem.Count > 0)
    {
      SelectTabIndexAt(0, true);
    }
  }




  private void AddButtonListener(TabItemData p_data)
  {
    // The closure captures the item itself, so OnClickTabIndex finds its current position by
    // reference.
    p_data.TabBTN.onClick.AddListener(() =>
    {
      OnClickTabIndex(p_data);
    });
  }


  public void OnClickTabIndex(TabItemData p_data)
  {
    Debug.Log("OnClickTabIndex : " + p_data.TabBTN.name);
    int t_index = 0;
    // Matching is by reference. An item not in the list selects nothing.
    foreach (TabItemData t_pair in m_TabItem)
    {

      if (p_data == t_pair)
      {

        SelectTabIndexAt(t_index, true);
        Debug.Log("Index : " + TabIndex);
        break;
      }
      t_index++;
    }

  }


  public void Editor_UpdateTabLabel()
  {
    foreach (TabItemData t_pair in m_TabItem)
    {
      t_pair.TabBTN.GetComponentInChildren<Text>().text = t_pair.TabButtonLabel;
    }

  }


  public void Update_EditorTabSelect()
  {
    int t_index = TabIndex;
    // Below 0 falls back to the first tab and past the end to the last. For example, TabIndex 5
    // with 3 tabs selects index 2.
    if (TabIndex <= -1)
    {
      Debug.LogError("Tabindex Over : " + TabIndex);
      t_index = 0;
      SelectTabIndexAt(0, true);
    }
    if (TabIndex >= m_TabItem.Count)
    {
      Debug.LogError("Tabindex Over : " + TabIndex);
      t_index = m_TabItem.Count - 1;

    }
    SelectTabIndexAt(t_index, true);
  }




  public void SelectTabIndexAt(int p_index, bool p_directFlag = false)
  {
    // An out-of-range index is only logged. TabIndex is still stored and no tab matches, so every
    // panel is hidden and every button enabled.
    if (m_TabItem.Count <= p_index || p_index <= -1)
    {
      Debug.LogError(" TabIndex OverSize :  " + p_index);
    }

    // Without p_directFlag, reselecting the current index does nothing. Passing true re-applies
    // the panel states.
    if (p_directFlag == false && TabIndex == p_index)
    {
      return;
    }
    TabIndex = p_index;

    int t_tabCount = m_TabItem.Count;
    TabItemData t_item = null;
    for (int i = 0; i < t_tabCount; i++)
    {
      t_item = m_TabItem[i];

      if (i == TabIndex)
      {
        m_CurrentItem = t_item;
        t_item.TabWindowPanel.gameObject.SetActive(true);
        t_item.TabBTN.interactable = false;
      }
      else
      {
        t_item.TabWindowPanel.gameObject.SetActive(false);
        t_item.TabBTN.interactable = true;
      }
    }


  }

  public void OnCloseEvent()
  {
    Destroy(gameObject);
  }
  void InitSettings()
  {



    m_CurrentItem = null;
    m_PrevItem = null;

    foreach (TabItemData t_pair in m_TabItem)
    {
      AddButtonListener(t_pair);

    }


    SelectTabIndexAt(TabIndex, true);


  }



  void Start()
  {
    InitSettings();


  }


}
