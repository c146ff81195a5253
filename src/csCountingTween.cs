using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts a number label up, or runs a gauge's fill, over DurationSec with LeanTween.
/// LeanTweenDesc is the running tween, so callers can hook its end.
/// </summary>
public class csCountingTween : MonoBehaviour
{
    public Text CountLabel;
    public Image CountGauge;
    public float DurationSec = 1.0f;

    [System.NonSerialized]
    public LTDescr LeanTweenDesc;

    public void ResetIntVal(int p_val)
    {
        StopTween();
        CountLabel.text = p_val.ToString();
    }

    public void tweenInt(int p_val)
    {
        CountTo(p_val, "{0}");
    }

    // Shown as "N%".
    public void tweenIntAddPercent(int p_val)
    {
        CountTo(p_val, "{0}%");
    }

    // Shown as "+N".
    public void tweenIntAddPlus(int p_val)
    {
        CountTo(p_val, "+{0}");
    }

    // Counts p_addval up from the shown number, ending no lower than p_lastval (the caller's total).
    public void tweenIntAdd(int p_addval, int p_lastval)
    {
        CountTo(Mathf.Max(ShownVal() + p_addval, p_lastval), "{0}");
    }

    // Runs the gauge to p_fill; the success screen's drained gauge then shows the success panel.
    public void tweenGauge(float p_fill)
    {
        StopTween();
        LeanTweenDesc = LeanTween.value(gameObject, (float p_val) => { CountGauge.fillAmount = p_val; }, CountGauge.fillAmount, p_fill, DurationSec)
            .setOnComplete(csStatic.instance.ui._MissionSuccessCom.SetVisiblePanelDelay);
    }

    protected void CountTo(int p_to, string p_format)
    {
        int l_from = ShownVal();
        StopTween();
        LeanTweenDesc = LeanTween.value(gameObject, (float p_val) => { CountLabel.text = string.Format(p_format, Mathf.RoundToInt(p_val)); }, l_from, p_to, DurationSec);
    }

    // The number the label shows, without its "+" or "%".
    protected int ShownVal()
    {
        int l_val;
        return int.TryParse(CountLabel.text.Trim('+', '%'), out l_val) ? l_val : 0;
    }

    protected void StopTween()
    {
        if (LeanTweenDesc != null)
        {
            LeanTween.cancel(LeanTweenDesc.uniqueId);
            LeanTweenDesc = null;
        }
    }
}
