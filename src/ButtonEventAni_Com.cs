using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Grows the button to m_ScaleSizeMulti times its starting scale on pointer down.
/// </summary>
public class ButtonEventAni_Com : MonoBehaviour, IPointerClickHandler, IEventSystemHandler, IPointerDownHandler, IPointerUpHandler
{
    #region Variable...

    [ShowOnly]
    [Header("[확인용]")]
    [SerializeField]
    protected Button m_LinkButton = null;

    protected RectTransform m_ThisRectTrans = null;

    [Header("[세팅용]")]
    public float m_DurationSec = 0.4f;

    public float m_ScaleSizeMulti = 1.3f;

    public LeanTweenType m_EaseType = LeanTweenType.easeInOutBounce;

    Vector3 m_InitButtonScale = Vector3.one;

    #endregion

    #region Function...

    /// <summary>
    /// Running tweens are cancelled and the scale is reset before the new tween starts, so rapid
    /// presses always start from the starting scale instead of stacking growth.
    /// </summary>
    public void SetClickButtonAni()
    {
        if (!enabled)
            return;

        LeanTween.cancel(gameObject);

        //사이즈고정해주기...
        m_ThisRectTrans.localScale = m_InitButtonScale;

        //흔들타입...
        Vector3 tempendscale = this.m_InitButtonScale * this.m_ScaleSizeMulti;

        LeanTween.scale(gameObject, tempendscale, m_DurationSec).setEase(this.m_EaseType);
    }

    #endregion

    // Start is called before the first frame update
    void Start()
    {
        m_LinkButton = GetComponent<Button>();

        m_ThisRectTrans = GetComponent<RectTransform>();

        // The starting scale is read once in Start, so a press before Start runs would use the
        // default of one and a null transform.
        m_InitButtonScale = m_ThisRectTrans.localScale;
    }

	public void OnPointerClick(PointerEventData eventData)
	{
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		Debug.LogFormat("Down Clicke : {0}", this.name);

		SetClickButtonAni();
	}

	public void OnPointerUp(PointerEventData eventData)
	{
	}

}
