/*
 * Adds a click listener to the Button on the same GameObject during Awake. The listener asks
 * NewSoundManager.share to play ButtonSoundType, passing this object's name. The listener is
 * removed in OnDestroy, and nothing is registered when there is no Button.
 */
using UnityEngine;

using UnityEngine.UI;

public class UGUIButtonSound_Com : MonoBehaviour
{
    private Button m_LinkButton;
    /// <summary>
    /// Left at Max unless a type is set in the inspector.
    /// </summary>
    public E_ButtonSoundType ButtonSoundType = E_ButtonSoundType.Max;

    private void Awake()
    {
        m_LinkButton = this.GetComponent<Button>();

        if(m_LinkButton != null)
        {
            m_LinkButton.onClick.AddListener(_On_LinkButtonClickEvent);
        }
    }
    private void OnDestroy()
    {
        if (m_LinkButton != null)
        {
            m_LinkButton.onClick.RemoveListener(_On_LinkButtonClickEvent);
            m_LinkButton = null;
        }
    }
    private void _On_LinkButtonClickEvent()
    {
        NewSoundManager.share.OnClick_ButtonType(ButtonSoundType, this.name);
    }
    // Use this for initialization
    void Start () {
	
	}
}
