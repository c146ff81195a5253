/*
 * Shows a colored, pulsing overlay on a target mesh. A start call picks a texture by mission color
 * (none hides the object instead) and sets its tiling. It then runs an endless DOTween yoyo
 * between the material's original color and ToColor. A stop call kills that tween and hides the
 * object. The material is fetched once, on the first start, and reused afterward.
 */
using UnityEngine;
using DG.Tweening;

public class TargetShootBlink_Com : MonoBehaviour {

    public float BlinkDurationSec = 0.5f;
    public Color ToColor = Color.white;

    public Ease BlinkEaseType = Ease.Linear;
    
     public MeshRenderer LinkMeshRenderer;
     public Texture  BlueOnlyTexture;
     public Texture  YellowOnlyTexture;
     public Texture  RedOnlyTexture;
     public Texture  AlphaTexture;

    protected Color    m_InitMaterialColor = Color.white;
    protected Material m_LinkMaterial;

    protected  Tween m_BlinkTween;

    private bool m_ISInit;

    /// <summary>
    /// Kills the running pulse so a new start or a stop never leaves two tweens driving _Color at
    /// once.
    /// </summary>
    protected void StopBlinkTweenAni()
    {
        if (m_BlinkTween != null)
        {
            m_BlinkTween.Kill();
            m_BlinkTween = null;
        }
    }

    public void SetLinkTargetUpdateMoveVal( Vector2 p_offsetuv)
    {
        if (!gameObject.activeSelf){ return;}

        m_LinkMaterial.SetTextureOffset("_MainTex", p_offsetuv);
    }

    public void StopTargetColorBlink()
    {
        StopBlinkTweenAni();
        gameObject.SetActiveSelf(false);
    }

    public void StartTargetColorBlinkDuration( eColorInMission p_colortype , float p_scale )
    {
        // Initialisation comes first so the material exists before anything touches it. Resetting
        // _Color to the captured original makes each pulse begin from the same color, even when
        // the previous one was killed midway.
        InitSettingBlink();
        StopBlinkTweenAni();

        if (p_colortype == eColorInMission.none)
        {
            gameObject.SetActiveSelf(false);
            return;
        }
        else
        {
            gameObject.SetActiveSelf(true);
        }

        m_LinkMaterial.SetTextureScale("_MainTex", new Vector2( p_scale , p_scale));
        m_LinkMaterial.SetColor("_Color", m_InitMaterialColor);

        if (p_colortype == eColorInMission.blue)
        {
            m_LinkMaterial.SetTexture("_MainTex", BlueOnlyTexture);
        }
        else if (p_colortype == eColorInMission.yellow)
        {
            m_LinkMaterial.SetTexture("_MainTex", YellowOnlyTexture);
        }
        else if (p_colortype == eColorInMission.red )
        {
            m_LinkMaterial.SetTexture("_MainTex", RedOnlyTexture);
        }
        else
        {
            m_LinkMaterial.SetTexture("_MainTex", AlphaTexture);
        }

        // Loops of -1 repeat forever and Yoyo goes back and forth. With 0.5 s, the color moves
        // from the original to ToColor in 0.5 s and back in the next 0.5 s, until it is killed.
        m_BlinkTween = m_LinkMaterial.DOColor(ToColor, "_Color", BlinkDurationSec).SetEase(BlinkEaseType).SetLoops(-1, LoopType.Yoyo);
    }

    private void InitSettingBlink()
    {
        if (m_ISInit)
        { return; }

        // Renderer.materials returns per-renderer material instances, so later changes affect only
        // this renderer.
        m_LinkMaterial          = LinkMeshRenderer.materials[0];
        m_InitMaterialColor     = m_LinkMaterial.color;

        m_ISInit = true;
    }

    void Start () {
	
	}

}
