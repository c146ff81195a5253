/*
 * Shows an extra panel with a countdown ring that hides the panel shortly after it is enabled, and
 * setMode chooses which title is visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class csExtraUI : MonoBehaviour {

    [Header("--- 엑스트라 볼")]
    public Text BallTitle;
    public Text BallCount;
    [Header("--- 엑스트라 타임")]
    public Text TimeTitle;
    public Text TimeCount;

    [Header("--- 시간체크")]
    public Image Check;
    private float StartTime;
    private float ChkTime = 3.0f;

    void OnEnable()
    {
        StartTime = Time.time;
        Check.fillAmount = 1f;
    }

    void Update()
    {
        if (Check.fillAmount > 0)
        {
            // Starts near 0.8 and reaches 0 after 2.4 s, since (3 − 2.4) / 3 − 0.2 = 0; fillAmount
            // clamps below 0, so the next Update deactivates the panel.
            float ft = (ChkTime - (Time.time - StartTime)) / ChkTime - 0.2f;
            Check.fillAmount = (ft);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void setMode(ExtraMode ext)
    {
        switch (ext)
        {
            case ExtraMode.Ball :
                BallTitle.gameObject.SetActive(true);
                TimeTitle.gameObject.SetActive(false);
                break;
            case ExtraMode.Time:
                BallTitle.gameObject.SetActive(false);
                TimeTitle.gameObject.SetActive(true);
                break;
        }
    }

    public void clickUse()
    {
    }

    public void clickNo()
    {
    }
}
