/*
 * Developer panel for tuning the goalkeeper toggle, camera follow and ShootAI ball-control values.
 * OnEnable loads the current values into the toggles and sliders, and each callback writes its
 * value back to csStatic, CameraManager or ShootAI. Closing hides the panel and calls
 * ShootAI.UpdateCalculateFactors.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class DevelopPanelUI_Com : MonoBehaviour
{
    [Header("[골키퍼, 공따라가기]")]
    public Toggle VisibleGKTlg = null;
    public Slider BallFloowSlider = null;

    public Slider BallDragControlSlider = null;
    public Slider ControlSlider = null;

    public Slider BallControlDistance = null;
    public Slider GrivateControl = null;

    public Toggle OldControlType = null;


    public void _On_CloseDevPanel()
    {
        this.gameObject.SetActiveSelf( false );
        ShootAI.shareAI.UpdateCalculateFactors();
    }

    public void _On_BallFloowSliderChangeVal(float p_val)
    {
        CameraManager.share.SetXYVal(p_val);
    }

    public void _On_SetGKVisible(bool p_flag)
    {
        csStatic.instance.ISOldGoalKepperUse = p_flag;
    }

    private void OnEnable()
    {
        SetVisiblePanel();
    }

    public void SetVisiblePanel()
    {
        if ( null != csStatic.instance )
        {
            VisibleGKTlg.isOn = csStatic.instance.ISOldGoalKepperUse;
            // Read inside the csStatic check, with no check on CameraManager.share itself.
            BallFloowSlider.value = CameraManager.share.CameraFloowXZDivVal;
        }

        if ( null != ShootAI.shareAI )
        {
            BallControlDistance.value       = ShootAI.shareAI._ballControlLimit;
            // The slider shows the negated y: GrivateVal2.y of -9.8 shows as 9.8, and
            // _On_GrivateControlChange writes -p_val back.
            GrivateControl.value            = -ShootAI.shareAI.GrivateVal2.y;

            // The toggle is inverted: on means the old control, so ISNewControl is stored as its
            // negation in _On_OldControlChange.
            OldControlType.isOn             = !ShootAI.shareAI.ISNewControl ;
            BallDragControlSlider.value     = ShootAI.shareAI.BallDragMinScreenDistance;
            ControlSlider.value             = ShootAI.shareAI.BallControlSenceVal;
        }
    }

    public void _On_BallControlDistanceChange(float p_val)
    {
        ShootAI.shareAI._ballControlLimit = p_val;
    }

    public void _On_OldControlChange(bool p_flag)
    {
        ShootAI.shareAI.ISNewControl = !p_flag;
    }

    public void _On_GrivateControlChange(float p_val)
    {
        // Vector3 is a struct returned by value, so it is copied, changed and assigned back;
        // setting .y on the member directly would not change it.
        Vector3 pVector = ShootAI.shareAI.GrivateVal2;
        pVector.y = -p_val;
        ShootAI.shareAI.GrivateVal2 = pVector;
    }

    public void _On_DragShootVal(float p_val)
    {
        ShootAI.shareAI.BallDragMinScreenDistance = p_val;
    }

    public void _On_ShootDragMoveSense(float p_val)
    {
        ShootAI.shareAI.BallControlSenceVal = p_val;
    }
    void Start()
    {
    
    }
 
}
