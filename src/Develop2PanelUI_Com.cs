/*
 * Developer panel for tuning how the camera follows the ball and how it damps and eases. OnEnable
 * copies the current CameraManager values into the sliders, and each slider callback writes its
 * value straight back. Closing hides the panel and calls ShootAI.UpdateCalculateFactors after the
 * edits.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class Develop2PanelUI_Com : MonoBehaviour
{

    [Header("[공따라가는위치]")]
    public Slider BallFloowDivSlider = null;
    public Slider BallFloowHeightSlider = null;

    [Header("[회전시의값]")]
    public Slider MinDampingSlider = null;
    public Slider MaxDampingSlider = null;

    [Header("[공따라가는위치]")]
    public Slider BreakTweenSecSlider = null;
    public Slider BreakTweenDivSlider = null;




    private void OnEnable()
    {
        SetVisiblePanel();
    }

    public void _On_CloseDevPanel()
    {
        this.gameObject.SetActiveSelf( false );
        ShootAI.shareAI.UpdateCalculateFactors();
    }

    public void SetVisiblePanel()
    {
        if ( null != csStatic.instance )
        {
        }

        if ( null != ShootAI.shareAI )
        {
        }

        // The sliders are filled only when a CameraManager exists, but the change callbacks use
        // CameraManager.share without a check.
        if ( null != CameraManager.share )
        {
            BallFloowDivSlider.value        = CameraManager.share.CameraFloowXZDivVal;
            BallFloowHeightSlider.value    = CameraManager.share.CameraFloowYVal;

            MinDampingSlider.value        = CameraManager.share.CameraSmoothDampingMinVal;
            MaxDampingSlider.value        = CameraManager.share.CameraSmoothDampingMaxVal;


            BreakTweenSecSlider.value      = CameraManager.share.BreakTweenSec;
            BreakTweenDivSlider.value      = CameraManager.share.BreakTweenDivVal;
        }
    }

    /// <summary>
    /// The follow value goes through SetXYVal, while the damping and break values are assigned to
    /// fields directly.
    /// </summary>
    public void _On_BallFloowSliderChangeVal(float p_val)
    {
        CameraManager.share.SetXYVal(p_val);
    }

    public void _On_BallFloowHeightSliderChangeVal(float p_val)
    {
        CameraManager.share.SetCameraMoveHeightVal( p_val );
    }

    public void _On_MinDampingChangeVal(float p_val)
    {
        CameraManager.share.CameraSmoothDampingMinVal = p_val;
    }

    public void _On_MaxDampingChangeVal(float p_val)
    {
        CameraManager.share.CameraSmoothDampingMaxVal = p_val;
    }

    public void _On_BreakSecChangeVal(float p_val)
    {
        CameraManager.share.BreakTweenSec = p_val;
    }
    public void _On_BreakDivChangeVal(float p_val)
    {
        CameraManager.share.BreakTweenDivVal = p_val;
    }

    void Start()
    {
    
    }
 
}
