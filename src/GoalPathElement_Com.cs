/*
 * Manages one target on a goal path: SetResetPath shows it and restores its starting look,
 * SetUnUse hides it, and OnTriggerEnter marks it hit and plays a hit animation. InitSetting runs
 * once, on the first reset, to capture the sprite's starting color and scale. The path owner reads
 * ISCollision to count hits. Because m_ISParticleUse starts true and nothing here changes it, the
 * sprites are hidden and effects cloned from EffectManager are shown instead.
 */
using UnityEngine;

[SelectionBase]
public class GoalPathElement_Com : MonoBehaviour
{

    public SpriteRenderer ChildSpriteRenderer;
    public SpriteRenderer ChildLineSpriteRenderer;    

    [SerializeField]
    protected bool m_ISUse    = false;

    private bool m_ISParticleUse = true;

    protected bool m_ISCollision = false;
    protected bool m_ISInitSetting = false;

    [ShowOnly] [SerializeField] private Transform m_LinkDefaultLineEffect;
    [ShowOnly] [SerializeField] private Transform m_LinkHitLineEffect;

    [SerializeField]
    protected float m_AniSec        = 0.5f;
    [SerializeField]
    protected Color m_AniColor      = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    [SerializeField]
    protected Vector3 m_AniSize     = new Vector3(1.5f, 1.5f, 1.5f);

    protected float m_AniSizeMulti  = 1.5f;

    protected Color m_InitColor     = Color.white;
    protected Vector3 m_InitSize    = Vector3.one;



    /// <summary>
    /// Any collider entering this trigger counts as a hit, because the other collider is never
    /// checked. m_ISCollision then stays true until SetResetPath or SetUnUse clears it.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {        
        Debug.LogFormat("OnTriggerEnter : {0}", name);

        if (m_LinkHitLineEffect != null)
        {
            m_LinkHitLineEffect.gameObject.SetActiveSelf(true);
        }       

        // Both tweens run for m_AniSec seconds. The scale target is the value InitSetting
        // computed, not the serialized default, once a reset has run.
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
    /// The guard makes the starting color and scale get recorded only once. Later resets, which may
    /// follow a hit tween, therefore restore the true starting values. Example: a starting scale of
    /// (2,2,2) gives a hit size of (3,3,3).
    /// </summary>
    protected void InitSetting()
    {
        if (m_ISInitSetting == true)
        {
            return;
        }

        m_InitColor     = ChildSpriteRenderer.color;
        m_InitSize      = ChildSpriteRenderer.transform.localScale;

        m_AniSize       = m_InitSize * m_AniSizeMulti;


        // With particles in use, the else branch hides both sprites.
        if (m_ISParticleUse == false)
        {
            ChildSpriteRenderer.gameObject.SetActiveSelf(true);
            ChildLineSpriteRenderer.gameObject.SetActiveSelf(true);
        }
        else
        {
            ChildSpriteRenderer.gameObject.SetActiveSelf(false);
            ChildLineSpriteRenderer.gameObject.SetActiveSelf(false);
        }      

        m_ISInitSetting = true;
    }


    public void SetResetPath()
    {
        InitSetting();
        gameObject.SetActiveSelf(true);

        ChildSpriteRenderer.color                       = m_InitColor;
        ChildSpriteRenderer.transform.localScale        = m_InitSize;

        m_ISUse         = true;
        m_ISCollision   = false;


        // Each reset clones a new default effect and a new hit effect, passing this transform to
        // EffectManager. Only the default effect is shown now; the hit effect waits for
        // OnTriggerEnter.
        if (m_ISParticleUse == true)
        {
            m_LinkDefaultLineEffect = Singleton_Mono<EffectManager>.GetI.CloneGoalPathLineEffect(transform);
            m_LinkHitLineEffect = Singleton_Mono<EffectManager>.GetI.CloneGoalPathLineHitEffect(transform);

            m_LinkDefaultLineEffect.gameObject.SetActiveSelf(true);
        }
    }

    /// <summary>
    /// The effect references are dropped, not destroyed, here.
    /// </summary>
    public void SetUnUse()
    {
        gameObject.SetActiveSelf(false);
        m_ISUse         = false;
        m_ISCollision   = false;

        m_LinkDefaultLineEffect = null;
        m_LinkHitLineEffect = null;
    }

    public bool ISUse
    {
        get
        {
            return m_ISUse;
        }
    }

    /// <summary>
    /// Does nothing unless a GoalPathDrawLine_Com is found on this object or a parent. When one is
    /// found, it rebuilds that owner's spline and line.
    /// </summary>
    [ContextMenu("[에디터 적용]")]
    protected void Editor_SetGoalPath()
    {
        GoalPathDrawLine_Com NewParentCom = GetComponentInParent<GoalPathDrawLine_Com>();

        if (NewParentCom == null)
        {
            return;
        }

        NewParentCom.Editor_SetChildTransformList();
    }


	void Start ()
	{
	}
}
