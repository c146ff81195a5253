/*
 * Base class for UI elements tagged with an enum value set in the inspector. Awake caches
 * whichever Button or Toggle sits on the same object, and ISCurrentClickEvent uses that cache to
 * decide whether an interaction counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElementSceneBaseBTN<TEnum> : MonoBehaviour 
{
    [SerializeField]
    protected TEnum m_EnumType;

    protected Button m_LinkBTN;
    protected Toggle m_LinkTlg;

    public virtual TEnum EnumType
    {
        get
        {
            return m_EnumType;
        }
    }
    public Button LinkBTN
    {
        get
        {
            return m_LinkBTN;
        }
    }

    public Toggle LinkTlg
    {
        get
        {
            return m_LinkTlg;
        }
    }

    protected virtual void Awake()
    {
        m_LinkBTN = GetComponent<Button>();
        m_LinkTlg = GetComponent<Toggle>();
    }


    /// <summary>
    /// A Button always counts and a Toggle counts only while it is on, so switching a toggle off
    /// reads false. With neither component, or before Awake has run, it is false.
    /// </summary>
    public virtual bool ISCurrentClickEvent
    {
        get
        {
            if (m_LinkBTN != null)
                return true;

            if (m_LinkTlg != null)
                return m_LinkTlg.isOn;

            return false;

        }
    }



}
