/*
 * Forwards InfiniteScroll item updates to the InGameScrollRowItem_Com inside each recycled object.
 * An object without that component only produces a logged error.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent (typeof (InfiniteScroll))]
public class InGameScrollItemContaner_Com : UIBehaviour, IInfiniteScrollSetup
{
  public void OnPostSetupItems ()
  {
    // GetComponentInParent also searches this object, so it finds the InfiniteScroll that
    // RequireComponent guarantees.
    GetComponentInParent<InfiniteScroll>().onUpdateItem.AddListener (OnUpdateItem);
  }

  public void OnUpdateItem (int itemCount, GameObject obj)
  {
    InGameScrollRowItem_Com t_rowitem = obj.GetComponentInChildren<InGameScrollRowItem_Com>();

    if (t_rowitem == null)
    {
      Debug.LogErrorFormat ("OnUpdate Null : {0}", itemCount);
      return;
    }

    t_rowitem.OnUpdateItem (itemCount, obj);
  }
}
