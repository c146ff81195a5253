/*
 * Fits an InfiniteScroll to a fixed number of rows. After setup it subscribes to the scroll's item
 * updates, sets the parent ScrollRect to elastic movement, and sets its own height to itemScale
 * times max. Each recycled row whose index falls outside 0 to max-1 is hidden. Any other row is
 * shown and refreshed with that index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(InfiniteScroll))]
public class ItemControllerLimited : UIBehaviour, IInfiniteScrollSetup
{
	[RangeAttribute(1, 999)]
	[SerializeField]
	int max = 30;

    public void OnPostSetupItems()
    {
        // code for your custom controll with IInfiniteScroll

        InfiniteScroll infscreoll = GetComponent<InfiniteScroll>();
        infscreoll.onUpdateItem.AddListener(OnUpdateItem);

        ScrollRect scrollrect = GetComponentInParent<ScrollRect>();
        scrollrect.movementType = ScrollRect.MovementType.Elastic;

        RectTransform recttran = GetComponent<RectTransform>();
        Vector2 size = recttran.sizeDelta;
        // The content height is one itemScale per row, so scrolling stops at the last row. For
        // example, itemScale 100 and max 30 give a height of 3000.
        size.y = infscreoll.itemScale * max;
        recttran.sizeDelta = size;
    }

    public void OnUpdateItem(int itemCount, GameObject obj)
    {
        // Negative indices and indices of max or more are hidden, so only rows 0 through max-1 are
        // ever visible.
        if (itemCount < 0 || itemCount >= max)
        {
            obj.SetActive(false);
        }
        else
        {
            obj.SetActive(true);
            Item itemscript = obj.GetComponentInChildren<Item>();
            itemscript.UpdateItem(itemCount);
        }
    }
    public void DirectUpdate()
    {
    }

}
