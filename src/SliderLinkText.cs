/*
 * Shows a Slider's value in a Text label in one of two ways. The first is the number with a set
 * count of decimals plus a unit. The second is a format string that can also receive the slider's
 * bounds. OnEnable picks the handler by ISStringFormat, subscribes it and writes the label at
 * once.
 */
using UnityEngine;
using UnityEngine.UI;


[ExecuteInEditMode]
public class SliderLinkText : MonoBehaviour
{
  protected Slider slider;
  public Text text;

  public string unit;
  public bool ISStringFormat;
  public bool ISMaxValUse;
  public bool ISMinValUse;
  public byte decimals = 2;
  public string FormatString = string.Empty;

  void OnEnable()
  {
    if (slider == null)
    {
      slider = GetComponent<Slider>();
    }
    if (ISStringFormat)
    {

      // Removing first keeps repeated enables from registering the same handler twice.
      slider.onValueChanged.RemoveListener(ChangeFormatVal);
      slider.onValueChanged.AddListener(ChangeFormatVal);
      ChangeFormatVal(slider.value);

    }
    else
    {
      slider.onValueChanged.RemoveListener(ChangeValue);
      slider.onValueChanged.AddListener(ChangeValue);
      ChangeValue(slider.value);
    }
  }

  void OnDisable()
  {
    // Drops only this component's listeners from the slider.
    slider.onValueChanged.RemoveListener(ChangeFormatVal);
    slider.onValueChanged.RemoveListener(ChangeValue);
  }

  void ChangeValue(float value)
  {

    // With decimals 2, value 3.14159 and unit "m" this gives "3.14 m". Separators follow the
    // current culture.
    text.text = value.ToString("n" + decimals) + " " + unit;
  }

  void ChangeFormatVal(float value)
  {
    if (ISMaxValUse && ISMinValUse)
    {
      // Here {0} is min, {1} is value and {2} is max. With one bound, {0} is the value and {1} is
      // the bound.
      text.text = string.Format(FormatString, slider.minValue, value, slider.maxValue);

    }
    else if (ISMaxValUse)
    {
      text.text = string.Format(FormatString, value, slider.maxValue);
    }
    else if (ISMinValUse)
    {
      text.text = string.Format(FormatString, value, slider.minValue);
    }
    else
    {
      text.text = string.Format(FormatString, value);
    }


  }



}
