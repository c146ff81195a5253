/*
 * Sets the parent ScrollRect to unrestricted movement so the content can move without bounds. Item
 * updates are forwarded to each row's Item child by index, but only until OnPostSetupItems has
 * run; after that, updates are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;


[RequireComponent(typeof(InfiniteScroll))]
public class ItemControllerLoop : UIBehaviour, IInfiniteScrollSetup
{
    bool isSetuped = false;

    public void OnPostSetupItems()
    {
        // setting
        GetComponentInParent<UnityEngine.UI.ScrollRect>().movementType = UnityEngine.UI.ScrollRect.MovementType.Unrestricted;

        isSetuped = true;
    }

    public void OnUpdateItem(int itemCount, GameObject obj)
    {
        //이게 없으면 나중에 SetupItem 하면서 OnUpdate로 사용됨.. 네임도 변경됨..
        if (isSetuped)
        {
            return;
        }

        // ui update
        Item itemscript = obj.GetComponentInChildren<Item>();
        itemscript.UpdateItem(itemCount);
    }
}
