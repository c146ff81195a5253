/*
 * A vertical scroll list keeps its elements in m_ContentList and a template to clone in
 * CloneContentElement. Apart from clearing, the add, remove and resize operations are virtual
 * no-ops for subclasses to implement.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ScrollList_Vertical<elementT, dataT> : MonoBehaviour
{
    public ScrollListBaseEle CloneContentElement;
    //Data
    public List<elementT> m_ContentList = new List<elementT>();

    /// <summary>
    /// Empties only the list of references; it does not destroy any element objects.
    /// </summary>
    public virtual void ClearContent()
    {
        m_ContentList.Clear();
    }

    //컨텐츠추가
    public virtual void AddContent(dataT p_data, bool p_autoresize = false)
    {

    }
    public virtual void RemoveContent(dataT p_data)
    {
    }

    public virtual void RemoveContentAT(int p_count)
    {
    }
    //-------------------------------------------------

    //컨텐츠갱신
    public virtual void ResizeContent()
    {
    }
}
