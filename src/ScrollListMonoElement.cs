/*
 * A non-generic base lets one field hold any list element, and the generic subclass supplies
 * virtual no-op hooks for data setup, add, remove, change notification and events.
 */
using UnityEngine;
using SimpleJSON;

public class ScrollListBaseEle : MonoBehaviour
{

}

public class ScrollListBaseElement<dataT> : ScrollListBaseEle
{
    /// <summary>
    /// p_index is the element's position in its list; subclasses override this to fill their UI
    /// from p_data.
    /// </summary>
    public virtual void SetInitData(dataT p_data, int p_index)
    {
    }

    public virtual void AddElement(dataT p_data)
    {
    }
    public virtual void AddElement(JSONNode p_data)
    {
    }

    public virtual void RemoveElement(dataT p_data)
    {

    }

    //스크롤 어딘가에 데이터가 변경됬을시 
    public virtual void ChangeData()
    {
    }
    //자동 실행이아닌이상 메서드가 호출시에만 실행합니다.
    public virtual void OnEvent()
    {
    }
}
