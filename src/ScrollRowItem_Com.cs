/*
 * Base row for a scroll list. InitSettingRowItemCom caches the RectTransform and records its size,
 * which RotItemComSize returns, and it stays zero until then. SetSettingRowItemCom is an empty
 * virtual hook for subclasses.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;


public class ScrollRowItem_Com : MonoBehaviour
{

    protected RectTransform m_ThisRecttransform;

    [Header("[확인용]")] [ShowOnly][SerializeField] protected Vector2 m_RotItemComSize = Vector2.zero;
    protected int m_ScrollRowIndex = -1;

    public Vector2 RotItemComSize
    {
        get { return m_RotItemComSize; }
    }

    public virtual void InitSettingRowItemCom()
    {
        m_ThisRecttransform = GetComponent<RectTransform>();
        m_RotItemComSize = m_ThisRecttransform.sizeDelta;

    }

    public virtual void SetSettingRowItemCom()
    {

    }


}
