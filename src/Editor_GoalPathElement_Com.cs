/* ==============================================================================================================

[파일명 ] : Editor_GoalPathElement_Com.cs
[기능 설명] : 골 경로 표시 지점, 공이 닿으면 색과 크기 연출

============================================================================================================== */

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Marks one point on a goal path. When a collider enters its trigger, its child sprite tweens to a
/// highlight colour and an enlarged scale, and the point records the hit. SetResetPath restores the
/// rest colour and scale and marks the point in use; SetUnUse hides it and clears both flags.
/// </summary>
[SelectionBase]
public class Editor_GoalPathElement_Com : MonoBehaviour
{
    public SpriteRenderer ChildSpriteRenderer;
    protected bool m_ISCollision = false;
    protected bool m_ISInitSetting = false;
    protected bool m_ISUse = false;
    [SerializeField]
    protected float m_AniSec = 0.3f;
    [SerializeField]
    protected Color m_AniColor = new Color(1f, 1f, 1f, 1f);
    [SerializeField]
    protected Vector3 m_AniSize = new Vector3(1.5f, 1.5f, 1.5f);
    protected float m_AniSizeMulti = 1.5f;

    protected Color m_InitColor = Color.white;
    protected Vector3 m_InitSize = Vector3.one;

    public void OnTriggerEnter(Collider other)
    {
        Debug.LogFormat("OnTriggerEnter : {0}", name);
        // LeanTween runs the colour and scale changes over m_AniSec seconds; the hit flag is set
        // at once, not when the tween ends.
        LeanTween.color(ChildSpriteRenderer.gameObject, m_AniColor, m_AniSec);
        LeanTween.scale(ChildSpriteRenderer.gameObject, m_AniSize, m_AniSec).setEase(LeanTweenType.easeOutQuad);
        m_ISCollision = true;
    }

    public bool ISCollision
    {
        get
        {
            return m_ISCollision;
        }
    }

    /// <summary>
    /// Runs only once and captures the sprite's rest colour and scale for later resets. It must run
    /// before the first hit tween, or the captured values would be the tweened ones.
    /// </summary>
    protected void InitSetting()
    {
        if (m_ISInitSetting)
        {
            return;
        }
        m_InitColor = ChildSpriteRenderer.color;
        m_InitSize = ChildSpriteRenderer.transform.localScale;
        // Replaces the serialized m_AniSize with the rest scale times m_AniSizeMulti; for example,
        // a rest scale of 0.2 gives 0.3 on each axis. Hits before the first reset use the
        // serialized size.
        m_AniSize = m_InitSize * m_AniSizeMulti;
        m_ISInitSetting = true;
    }

    public void SetResetPath()
    {
        InitSetting();
        gameObject.SetActiveSelf(true);
        ChildSpriteRenderer.color = m_InitColor;
        ChildSpriteRenderer.transform.localScale = m_InitSize;
        m_ISUse = true;
        m_ISCollision = false;
    }
    public void SetUnUse()
    {
        gameObject.SetActiveSelf(false);
        m_ISUse = false;
        m_ISCollision = false;
    }

    public bool ISUse
    {
        get
        {
            return m_ISUse;
        }
    }

    [ContextMenu("[에디터 적용]")]
    protected void Editor_SetGoalPath()
    {
        // Context-menu helper that asks the nearest GoalPathDrawLine_Com on this object or a
        // parent to rebuild its child list, and does nothing when none is found.
        GoalPathDrawLine_Com _Goalpathdrawline_Com = GetComponentInParent<GoalPathDrawLine_Com>();
        if (_Goalpathdrawline_Com == null)
        {
            return;
        }

        _Goalpathdrawline_Com.Editor_SetChildTransformList();
    }

    void Start()
    {
    }
}
