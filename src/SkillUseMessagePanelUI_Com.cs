/*
 * Pops up a short skill-use message. Each call activates the panel, captures its initial rect and
 * colors once, and cancels running tweens. It then grows the panel from 0.1 to full scale, holds
 * it, and shrinks it back, deactivating it when the shrink ends. The label text is chosen by skill
 * type.
 */
using UnityEngine;
using UnityEngine.UI;


public class SkillUseMessagePanelUI_Com : MonoBehaviour {

	public Text SkillMessageLabel;
	public Image BGImage;


	protected RectTransform m_ThisRect;

	protected bool m_ISInitSetting = false;
	protected Vector2 m_InitPos = new Vector2 (0f, 32f);
	protected Vector2 m_InitSize = new Vector2 (625f, 100);
	protected Color m_InitBGColor = new Color (0.8f, 0.8f, 0.8f, 0.9f);
	protected Color m_InitTextLabelColor = new Color (1f, 0.9f, 0.8f, 1f);



	[SerializeField,Header("[속도조절용]")]
	protected float m_Showdurationsec = 0.4f;
	[SerializeField]
	protected float m_Delaysec = 0.6f;
	[SerializeField]
	protected float m_Hidedurationsec = 0.2f;
	[SerializeField]
	protected LeanTweenType m_ShowTweenType = LeanTweenType.easeOutBounce;


	public void _On_TestSkillUseLabel(int p_type){
		// Test hook: casts an int to the skill type and shows it with the value "0".
		SetUseSkillMessageLabel ((E_SkillBTNType)p_type , "0");
	}

	public void SetUseSkillMessageLabel(E_SkillBTNType p_type , string p_val ){

		gameObject.SetActiveSelf (true);

		// Captured once, when a RectTransform exists; without one, an error is logged and the
		// capture is retried on the next call.
		if (!m_ISInitSetting) {
			m_ThisRect = GetComponent <RectTransform> ();
			if (m_ThisRect != null) {
				m_InitPos = m_ThisRect.anchoredPosition;
				m_InitSize = m_ThisRect.sizeDelta;
				m_InitBGColor = BGImage.color;
				m_InitTextLabelColor = SkillMessageLabel.color;

				m_ISInitSetting = true;
			}else{
				Debug.LogErrorFormat("SetUseSkillMessageLabel RectTrans Null : {0}" , gameObject.name);
			}
		} 

		// Cancelling first stops an earlier popup's pending shrink from hiding this new one
		// partway through.
		LeanTween.cancel(gameObject);

		Vector3 v3InitSc = new Vector3 (0.1f, 0.1f, 0.1f);
		transform.localScale = v3InitSc;

		LeanTween.scale (gameObject, new Vector3 (1f, 1f, 1f), m_Showdurationsec).setEase (m_ShowTweenType);
		// The shrink waits for the grow plus the hold. With the defaults that is 0.4 + 0.6 = 1.0
		// s, after which it runs for 0.2 s, so the popup is gone about 1.2 s after the call.
		LeanTween.scale (gameObject, v3InitSc, m_Hidedurationsec).setDelay (m_Delaysec + m_Showdurationsec).setOnComplete (NotiMessageComplete);





		string p_temp = string.Empty;
		// Only the GoalAdd, TimeAdd and Score2X texts have a {0} slot for p_val. The other types
		// give fixed text, and an unlisted type leaves the label empty.
		switch (p_type) {
		case E_SkillBTNType.PowerUp:
			p_temp = SmartLocalization.SmartString.Format ("Power Up Skill" ,p_val );
			break;
		case E_SkillBTNType.GoalKepperLVDown:
			p_temp = SmartLocalization.SmartString.Format ("GoalKepper LV Down" ,p_val );
			break;
		case E_SkillBTNType.GoalAdd:
			p_temp = SmartLocalization.SmartString.Format ("Ball +{0}UP" ,p_val );
			break;
		case E_SkillBTNType.TimeAdd:
			p_temp = SmartLocalization.SmartString.Format ("Time +{0}Sec" ,p_val );
			break;
		case E_SkillBTNType.Score2X:
			p_temp = SmartLocalization.SmartString.Format ("Score X{0}" ,p_val );
			break;
		case E_SkillBTNType.CompareModeDelete:
			p_temp = SmartLocalization.SmartString.Format ("Mission Compare Clear" ,p_val );
			break;
		case E_SkillBTNType.WallHide:
			p_temp = SmartLocalization.SmartString.Format ("Wall Hide" ,p_val );
			break;
		default:
			break;
		}


		SkillMessageLabel.text = p_temp;
		
	}

	protected void NotiMessageComplete(){

		gameObject.SetActiveSelf (false);
	
	}

	void Start () {
	
	}
	
}
