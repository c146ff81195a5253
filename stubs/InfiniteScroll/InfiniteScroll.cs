// Stand-in for the uGUI InfiniteScroll list (with the game's added SetRectSize/SetDirectPos/UpdateDirectAllUpdate):
// copies of the item prototype whose indexes are handed to onUpdateItem; no scrolling physics.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class InfiniteScroll : UIBehaviour
{
    [Serializable]
    public class OnItemPositionChange : UnityEvent<int, GameObject>
    {
    }

    public RectTransform itemPrototype;
    public int instantiateItemCount = 9;
    public OnItemPositionChange onUpdateItem = new OnItemPositionChange();

    readonly List<RectTransform> m_Items = new List<RectTransform>();
    int m_FirstIndex;

    /// <summary>Height of one item.</summary>
    public float itemScale
    {
        get { return itemPrototype.sizeDelta.y; }
    }

    RectTransform Rect
    {
        get { return (RectTransform)transform; }
    }

    /// <summary>
    /// Makes the copies and fills them through the IInfiniteScrollSetup components here, then lets those
    /// components set up (they register on onUpdateItem, which later updates use).
    /// </summary>
    protected override void Start()
    {
        IInfiniteScrollSetup[] setups = GetComponents<IInfiniteScrollSetup>();
        itemPrototype.gameObject.SetActive(false);
        for (int i = 0; i < instantiateItemCount; i++)
        {
            RectTransform item = Instantiate(itemPrototype);
            item.SetParent(transform, false);
            item.name = itemPrototype.name + i;
            item.gameObject.SetActive(true);
            m_Items.Add(item);
            int index = Place(i);
            foreach (IInfiniteScrollSetup setup in setups)
            {
                setup.OnUpdateItem(index, item.gameObject);
            }
        }
        foreach (IInfiniteScrollSetup setup in setups)
        {
            setup.OnPostSetupItems();
        }
    }

    /// <summary>Size of the scrolled content.</summary>
    public void SetRectSize(Vector2 p_size)
    {
        Rect.sizeDelta = p_size;
    }

    /// <summary>Scrolls so that row p_row (of height p_itemSize.y) is the first one shown.</summary>
    public void SetDirectPos(int p_row, Vector2 p_itemSize)
    {
        m_FirstIndex = Mathf.Max(p_row, 0);
        Rect.anchoredPosition = new Vector2(Rect.anchoredPosition.x, m_FirstIndex * p_itemSize.y);
        UpdateDirectAllUpdate();
    }

    /// <summary>Hands the index of each item shown to onUpdateItem.</summary>
    public void UpdateDirectAllUpdate()
    {
        for (int i = 0; i < m_Items.Count; i++)
        {
            onUpdateItem.Invoke(Place(i), m_Items[i].gameObject);
        }
    }

    /// <summary>Puts item p_slot at its row and returns the row's index.</summary>
    int Place(int p_slot)
    {
        int index = m_FirstIndex + p_slot;
        m_Items[p_slot].anchoredPosition = new Vector2(0f, -index * itemScale);
        return index;
    }
}
