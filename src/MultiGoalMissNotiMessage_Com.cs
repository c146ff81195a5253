/*
 * Pops up a goal or miss notice. The object and the chosen background are shown, and the
 * background scales from half size to full over m_Showdurationsec with an ease-in-out curve. When
 * the scale finishes, both backgrounds and the whole object are hidden again.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiGoalMissNotiMessage_Com : MonoBehaviour
{

	public Image BGGoal;
	public Image BGMiss;

	protected RectTransform m_ThisRect;
	
	protected bool m_ISInitSetting;
	private Vector3 hidescale = new Vector3(0.5f, 0.5f, 0.5f);
	private Vector3 ShowScale = new Vector3(1.0f, 1.0f, 1.0f);
	private LeanTweenType AniType = LeanTweenType.easeInOutQuad;
	[SerializeField]
	[Header("[속도조절용]")]
	protected float m_Showdurationsec = 1.3f;

	public void ShowGoalNoti()
	{
		gameObject.SetActiveSelf(true);
		BGGoal.gameObject.SetActive(true);
		// The RectTransform lookup repeats until one is found; the flag stays false when the
		// object has none.
		if(!m_ISInitSetting)
		{
			m_ThisRect = GetComponent<RectTransform>();
			if(m_ThisRect != null)
			{
				m_ISInitSetting = true;
			}
		}
		LeanTween.cancel(gameObject);
		// Reset to half scale on each call so a repeated notice restarts the pop from the same
		// size.
		BGGoal.transform.localScale = hidescale;
		LeanTween.scale(BGGoal.gameObject, ShowScale, m_Showdurationsec).setEase(AniType).setOnComplete(NotiMessageComplete);
	}

	public void ShowMissNoti()
	{
		gameObject.SetActiveSelf(true);
		BGMiss.gameObject.SetActive(true);
		if(!m_ISInitSetting)
		{
			m_ThisRect = GetComponent<RectTransform>();
			if(m_ThisRect != null)
			{
				m_ISInitSetting = true;
			}
		}
		LeanTween.cancel(gameObject);
		BGMiss.transform.localScale = hidescale;
		LeanTween.scale(BGMiss.gameObject, ShowScale , m_Showdurationsec).setEase(AniType).setOnComplete(NotiMessageComplete);
	}

	protected void NotiMessageComplete()
	{
		BGMiss.gameObject.SetActive(false);
		BGGoal.gameObject.SetActive(false);
		gameObject.SetActiveSelf(false);
	}

}
