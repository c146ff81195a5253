/*
 * Drives one toggle in the language list. SetLangCheckDatas writes the language's own-script name
 * into the label, sets the toggle state and stores the language index. Both handlers report that
 * stored index to the parent option panel through SetChangeContryType. SetDirectCheck only changes
 * the toggle state.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;



// 옵션 하나의 체크박스에 대한 컨트롤..
public  class LangCheckElementUI_Com : MonoBehaviour
{  
    public Text LangLabel; 
    public Toggle ThisToggle; 
    public OptionPanelUI_Com m_ParentOptionUICom;
    /// <summary>
    /// Stays -1 until SetLangCheckDatas runs, so a handler firing before then passes -1 to the
    /// parent panel.
    /// </summary>
    protected int m_LangIndex = -1;
    
    /// <summary>
    /// p_langlabel is not read; the label text comes only from the switch on p_langindex.
    /// </summary>
    public void SetLangCheckDatas(string p_langlabel, bool p_isselect, int p_langindex)
    {
        switch((E_ContryType)p_langindex)
        {
            case E_ContryType.English:
                LangLabel.text = "English";
                break;
            case E_ContryType.Korea:
                LangLabel.text = "한국어";
                break;
            case E_ContryType.Japan:
                LangLabel.text = "日本語";
                break;
            case E_ContryType.Chinese:
                LangLabel.text = "中文(简体)";
                break;
            case E_ContryType.Chinese_chs:
                LangLabel.text = "中文(繁體)";
                break;
            case E_ContryType.French:
                LangLabel.text = "Français";
                break;
            case E_ContryType.German:
                LangLabel.text = "Deutsch";
                break;
            case E_ContryType.Russian:
                LangLabel.text = "Русский";
                break;
            case E_ContryType.Thai:
                LangLabel.text = "ไทย";
                break;
            case E_ContryType.Vietnamese:
                LangLabel.text = "Tiếng Việt";
                break;
            case E_ContryType.Italian:
                LangLabel.text = "Italiano";
                break;
            case E_ContryType.Portugal:
                LangLabel.text = "Português";
                break;
            case E_ContryType.Spanish:
                LangLabel.text = "Español";
                break;
            case E_ContryType.Indonesia:
                LangLabel.text = "Bahasa Indonesia";
                break;
            // Max and any index without a case show "English", yet m_LangIndex below still stores
            // the raw index that was passed.
            case E_ContryType.Max:
            default:
                {
                    LangLabel.text = "English";
                }
                break;
        }

        // The toggle is set before the index is stored.
        ThisToggle.isOn = p_isselect;
        m_LangIndex = p_langindex;
    }

    public void SetDirectCheck(bool p_flag)
    {
        ThisToggle.isOn = p_flag;
    }

    public void _On_SelectLang()
    {
        // Without a parent panel the click does nothing.
        if (m_ParentOptionUICom != null)
        {
            m_ParentOptionUICom.SetChangeContryType(m_LangIndex);
        }
    }

    public void _On_ChangeSelect(bool p_flag)
    {
        // Only the turn-on event reports, so a toggle switching off does not send its index.
        if (m_ParentOptionUICom != null && p_flag == true)
        {
            m_ParentOptionUICom.SetChangeContryType(m_LangIndex);
        }

    }
	// Use this for initialization
	void Start () {
        
	}
	
}
