/*
 * Shows a short notification banner: SetNotiMessage sets the text, slides the panel in from the
 * left, holds it, slides it back and then deactivates it, playing a sound for each message.
 */
using UnityEngine;
using UnityEngine.UI;
using BasicTools.ButtonInspector;

public class NotiMessagePanelUI_Com : MonoBehaviour
{
	public Text NotiMsgLabel;
	public Image BGImage;
	[SerializeField]
	[Header("[속도조절용]")]
	protected float m_Showdurationsec = 0.4f;
	[SerializeField]
	protected float m_Delaysec = 0.6f;
	[SerializeField]
	protected float m_Hidedurationsec = 0.2f;

	[SerializeField]
	protected LeanTweenType m_ShowTweenType = LeanTweenType.easeInBack;

	protected RectTransform m_ThisRect;

	protected bool m_ISInitSetting = false;

	protected Vector2 m_InitPos = new Vector2(0, 32.0f);
	protected Vector2 m_InitSize = new Vector2(625, 100);
	protected Color m_InitBGColor = new Color(0.8f, 0.8f, 0.8f, 0.9f);
	protected Color m_InitTextLabelColor = new Color(1, 0.9f, 0.8f, 1);

	private Vector3 StartPosition = new Vector3(-1030,190,0);
	private Vector3 EndPosition = new Vector3(-110,190,0);

	public void SetNotiMessage(string p_msg)
	{
		gameObject.SetActiveSelf(true);
		// The first call that finds a RectTransform caches its position, size and colors; if none
		// is found, the error is logged and caching is retried on the next call.
		if (m_ISInitSetting == false)
		{
			m_ThisRect = this.GetComponent<RectTransform>();
			if (m_ThisRect != null)
			{
				m_InitPos = m_ThisRect.anchoredPosition;
				m_InitSize = m_ThisRect.sizeDelta;
				m_InitBGColor = BGImage.color;
				m_InitTextLabelColor = NotiMsgLabel.color;
				m_ISInitSetting = true;
			}
			else
			{
				Debug.LogErrorFormat("StartGoalKepper RectTrans Null : {0}", name);
			}
		}

		// Cancelling first lets a new message restart the sequence instead of overlapping the
		// previous one.
		LeanTween.cancel(gameObject);
		transform.localPosition = StartPosition;
		// Three chained tweens, with the defaults: slide in over 0.4 s, a 0.6 s hold that moves to
		// the same end point, then slide back over 0.2 s starting at 1.0 s; the last one hides the
		// panel, so a message lasts 1.2 s.
		LeanTween.moveLocal(gameObject, this.EndPosition , m_Showdurationsec).setEase(m_ShowTweenType);
		LeanTween.moveLocal(gameObject, this.EndPosition , m_Delaysec).setEase( LeanTweenType.linear).setDelay(m_Showdurationsec);
		LeanTween.moveLocal(gameObject, this.StartPosition , m_Hidedurationsec).setDelay(m_Delaysec + m_Showdurationsec).setOnComplete(NotiMessageComplete);

		NotiMsgLabel.text = p_msg;
		NewSoundManager.share.OnClick_ButtonType(E_ButtonSoundType.Combo, name);
	}

	protected void NotiMessageComplete()
	{
		gameObject.SetActiveSelf(false);
	}

	private void Start()
	{
	}
}
