/*
 * Abstract base for modal dialogs. It holds the title and message texts, the panel RectTransform,
 * the finish and destroy callbacks, size limits and an assigned instance ID. Its Close runs the
 * destroy callback once and destroys the object immediately. DefaultCloseEvent and
 * IgnoreCallFNClose simply call Close unless overridden.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public abstract class ModalBox : MonoBehaviour
{
    public Text Title;
    public Text Message;
    protected RectTransform DialogRect;
    protected Action<DialogResult> m_FinishCallFN;
    protected Action<ModalBox> m_DestroyCallFN;

    public float WidthSize = 450;
    /// <summary>
    /// The cap MessageBox applies to the message text height; the panel's non-text height is added
    /// on top of it.
    /// </summary>
    public float MaxHeightSize = 450;

    // 현재 Modle Box 생성시킨 ID
    protected int m_CurrentBoxInstancID = -1;

    #region DestroyCallFN
    public virtual void DestroyCallFN( Action<ModalBox> p_callfn )
    {
        m_DestroyCallFN = p_callfn;
    }
    #endregion DestroyCallFN

    #region Awake 
    void Awake()
    {
        // 다이얼로그 의 RectTransform 객체 을 반환받음.
        DialogRect = this.transform as RectTransform;
    }
    #endregion Awake 

    public virtual void Close()
    {
        Debug.LogError(" Modal Box Close : " + this.gameObject);

        // Cleared after the call so a repeated Close does not run it twice.
        if ( null != m_DestroyCallFN )
        {
            m_DestroyCallFN(this);
            m_DestroyCallFN = null;
        }

        GameObject.Destroy(this.gameObject);
    }

    public virtual void DefaultCloseEvent()
    {
        Close();
    }

    public virtual void IgnoreCallFNClose()
    {
        Close();
    }

    public virtual void SetMessage(string p_msg, string p_title)
    {
        // Null or empty strings keep the text already on the component.
        if (null != p_title && !string.IsNullOrEmpty(p_title))
        {
            Title.text = p_title;
        }

        if (null != p_msg && !string.IsNullOrEmpty(p_msg))
        {
            Message.text = p_msg;
        }
    }

    public int CurrentBoxInstancID
    {
        get{ return m_CurrentBoxInstancID; }
    }

    public void SetBoxInstanceID( int p_instance )
    {
        m_CurrentBoxInstancID = p_instance;
    }
}
