/*
 * Plays a goalkeeper level-up notice. SetChangeGoalKepperLV activates the object and shrinks
 * BGImage to 0.1 scale. It then chains three LeanTween scale tweens: up to 1 with the configured
 * ease, slowly up to 1.1, and back down to 0.1. When the last tween completes, the object
 * deactivates itself. On the first call it records the RectTransform's anchored position and size
 * and the background color.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Goal keeper noti message panel U.i._ com.
/// 골키퍼 레벨 업 나타내주고서히 사라지는 기능
/// </summary>
public class GoalKeeperNotiMessagePanelUI_Com : MonoBehaviour
{
  public Image BGImage;

  protected RectTransform m_ThisRect;
  protected bool m_ISInitSetting = false;

  public Text PlayerAddScoreLabel;

  protected Vector2 m_InitPos = new Vector2 (0.0f, 32.0f);
  protected Vector2 m_InitSize = new Vector2 (625.0f, 100.0f);
  protected Color m_InitBGColor = new Color (0.8f, 0.8f, 0.8f, 0.9f);
  protected Color m_InitTextLabelColor = new Color (1.0f, 0.9f, 0.8f, 1.0f);

  /// <summary>
  /// With the defaults, the pop-in runs from 0 to 0.2 s, the slow growth from 0.2 to 0.7 s, and the
  /// shrink from 0.7 to 0.9 s.
  /// </summary>
  [SerializeField]
  [Header ("[속도조절용]")]
  protected float m_Showdurationsec = 0.2f;
  [SerializeField]
  protected float m_Delaysec = 0.5f;
  [SerializeField]
  protected float m_Hidedurationsec = 0.2f;
  [SerializeField]
  protected LeanTweenType m_ShowTweenType = LeanTweenType.easeOutBounce;

  protected Color m_AddLabelColor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
  [SerializeField]
  protected float m_AddScoreDurationSec = 0.7f;
  [SerializeField]
  protected float m_AddScoreScaleSize = 1.1f;

  public void SetChangeGoalKepperLV (int p_lv)
  {
    gameObject.SetActiveSelf (true);

    /// 초기 설정
    if (m_ISInitSetting == false)
    {
      // Recorded only on the first successful call. If the RectTransform is missing, an error is
      // logged and the flag stays false, so the next call tries again.
      m_ThisRect = GetComponent<RectTransform> ();
      if (m_ThisRect != null)
      {
        m_InitPos = m_ThisRect.anchoredPosition;
        m_InitSize = m_ThisRect.sizeDelta;
        m_InitBGColor = BGImage.color;

        m_ISInitSetting = true;
      }
      else
      {
        Debug.LogErrorFormat ("StartGoalKepper RectTrans Null : {0}", name);
      }
    }

    /// 기본적으로 광창 효과
    LeanTween.cancel (gameObject);

    // This same 0.1 vector is both the start scale and the final scale of the hide tween.
    Vector3 t_scale = new Vector3 (0.10f, 0.10f, 0.10f);
    BGImage.transform.localScale = t_scale;

    LeanTween.scale (BGImage.gameObject, new Vector3 (1.0f, 1.0f, 1.0f), m_Showdurationsec).setEase (m_ShowTweenType);
    LeanTween.scale (BGImage.gameObject, new Vector3 (1.1f, 1.1f, 1.1f), m_Delaysec).setEase (LeanTweenType.linear).setDelay (m_Showdurationsec);
    // Its delay equals the show time plus the slow-growth time, so the hide tween starts when the
    // growth ends; on completion it deactivates the panel.
    LeanTween.scale (BGImage.gameObject,  t_scale, m_Hidedurationsec).setDelay(m_Delaysec + m_Showdurationsec).setOnComplete (NotiMessageComplete);

    NewSoundManager.share.OnClick_ButtonType (E_ButtonSoundType.GK_LevelUp, name); //경고 : 하나 삭제시 모든 숫자 변경
  }

  protected void NotiMessageComplete ()
  {
    gameObject.SetActiveSelf (false);
  }

  // Use this for initialization
  void Start ()
  {
  }
}
