/*
 * Shows a brief score-multiplier popup. Each call activates the panel and, on first use, records
 * the rect's position, size and label color. It then restarts a scale-up tween on the score label
 * and sets the label text. When the tween finishes, the panel deactivates itself, so every popup
 * ends hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class ScoreNotiMessagePanelUI_Com : MonoBehaviour {

	public Text ScoreLabel;


	protected RectTransform m_ThisRect;

	protected bool m_ISInitSetting = false;
	protected Vector2 m_InitPos = new Vector2 (0f, 32f);
	protected Vector2 m_InitSize = new Vector2 (625f, 100);
	protected Color m_InitBGColor = new Color (0.8f, 0.8f, 0.8f, 0.9f);
	protected Color m_InitTextLabelColor = new Color (1f, 0.9f, 0.8f, 1f);


	[SerializeField,Header("[속도조절용]")]
	protected float m_Showdurationsec = 0.2f;
	[SerializeField]
	protected float m_Delaysec = 0.5f;
	[SerializeField]
	protected float m_Hidedurationsec = 0.2f;
	[SerializeField]
	protected LeanTweenType m_ShowTweenType = LeanTweenType.easeOutBounce;

	//추가 점수 표시
	public Text PlayerAddScoreLabel;
	protected Color m_AddLabelColor = new Color (1f, 1f, 1f, 1f);
	[SerializeField]
	protected float m_AddScoreDurationSec = 0.7f;
	[SerializeField]
	protected float m_AddScoreScaleSize = 1.1f;

	public void SetChangeScoreLV(int p_lv){

		gameObject.SetActiveSelf (true);

		// The initial layout is captured only once, and only if a RectTransform exists; otherwise
		// an error is logged and the capture is retried on the next call.
		if (!m_ISInitSetting) {
			m_ThisRect = GetComponent <RectTransform> ();
			if (m_ThisRect != null) {
				m_InitPos = m_ThisRect.anchoredPosition;
				m_InitSize = m_ThisRect.sizeDelta;
			
				m_InitTextLabelColor = ScoreLabel.color;

				m_ISInitSetting = true;
			}else{
				Debug.LogErrorFormat("StartGoalKepper RectTrans Null : {0}" , gameObject.name);
			}

		} 



		// Stops any tween still running on this panel's own object before a new popup starts.
		LeanTween.cancel(gameObject);
		Vector3 v3InitSc = new Vector3 (0.1f, 0.1f, 0.1f);
		// The label restarts at 0.1 scale each time and grows to 0.7.
		ScoreLabel.transform.localScale = v3InitSc;
		// The tween lasts m_AddScoreDurationSec, 0.7 s by default, and its completion hides the
		// panel.
		LeanTween.scale (ScoreLabel.gameObject, new Vector3(0.7f, 0.7f, 0.7f), m_AddScoreDurationSec).setEase(LeanTweenType.easeInOutBack).setOnComplete(NotiMessageComplete);

		// For example, p_lv 2 shows "Score X2".
		ScoreLabel.text = string.Format( "Score X{0}" , p_lv );

	}

	protected void NotiMessageComplete(){

		gameObject.SetActiveSelf (false);

	}

	void Start () {
	
	}
}
