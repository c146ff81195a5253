/*
 * Hooks this object's InfiniteScroll: for each recycled object, the Item child is hidden when the
 * index is negative; otherwise it is shown and updated with that index.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent (typeof (InfiniteScroll))]
public class ItemControllerInfinite : UIBehaviour, IInfiniteScrollSetup
{
  public void OnPostSetupItems ()
  {
    GetComponent<InfiniteScroll>().onUpdateItem.AddListener (OnUpdateItem);

    // Setup also switches the parent ScrollRect to unrestricted movement, so content can move
    // without edge limits.
    GetComponentInParent<ScrollRect>().movementType = ScrollRect.MovementType.Unrestricted;
  }

  public void OnUpdateItem (int itemCount, GameObject obj)
  {
    Item t_item = obj.GetComponentInChildren<Item>();
    // A negative index means no item at that position, so its Item is hidden.
    if (itemCount < 0)
    {
      t_item.gameObject.SetActive (false);

      return;
    }

    t_item.gameObject.SetActive (true);

    t_item.UpdateItem (itemCount);
  }

  public void DirectUpdate ()
  {
  }
}
