/*
 * Makes a Slider act as an on/off switch, where slider value 0 is off and any other value is on. A
 * click not preceded by a drag flips the state by moving the slider to 0 or 1. The slider's change
 * event then reaches SetChangeSliderVal, which stores the state and writes OnLabelVal or
 * OffLabelVal to the label. Start caches the slider, subscribes and applies the serialized m_IsOn.
 * Until then, setting the state only records it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Slider))]
[ExecuteInEditMode]
public class SliderSwitchToggle : MonoBehaviour, IPointerClickHandler, IBeginDragHandler
{
  [SerializeField]
  private bool m_IsOn;
  protected Slider m_LinkSlider;
  public UnityEngine.UI.Text SwitchLabel;
  [SerializeField]
  [Header("[확인용]")]
  private bool m_ISBeginDrag;
public string OffLabelVal="Off";
public string OnLabelVal="On";

  public bool IsOn
  {
    set
    {
      SetToggleVal(value);
    }
    get
    {
      // Reads the slider rather than m_IsOn, so it depends on m_LinkSlider from Start.
      return m_LinkSlider.value == 0 ? false : true;
    }
  }




  public void OnBeginDrag(PointerEventData eventData)
  {
    m_ISBeginDrag = true;
    Debug.LogFormat("OnBeginDrag : ");
  }

  public void OnDrag(PointerEventData eventData)
  {
    Debug.LogFormat("OnDrag : ");
  }

  public void OnPointerClick(PointerEventData eventData)
  {
    Debug.LogFormat("OnPointerClick : ");
    // A drag, or any slider change reaching SetChangeSliderVal, sets the flag. The next click is
    // then consumed without flipping.
    if (m_ISBeginDrag == false)
    {
      SetToggleVal(!IsOn);
    }
    m_ISBeginDrag = false;
  }

  protected void SetToggleVal(bool p_flag)
  {


    if (m_LinkSlider == null)
    {
      m_IsOn = p_flag;
      return;
    }

    if (p_flag)
    {
      m_LinkSlider.value = 1;
      m_IsOn = true;
    }
    else
    {
      m_LinkSlider.value = 0;
      m_IsOn = false;
    }
    // Changing the slider above fires SetChangeSliderVal, which sets the flag. Clearing it
    // afterwards keeps the next click from being ignored.
    m_ISBeginDrag = false;
  }

  public void SetChangeSliderVal(float p_val)
  {
    m_ISBeginDrag = true;
    Debug.LogFormat("SetChangeSliderVal : {0}", p_val);

    if (p_val == 0)
    {
      m_IsOn = false;
      if (SwitchLabel)
      {
        SwitchLabel.text = OffLabelVal;
      }
    }
    else
    {
      m_IsOn = true;
      if (SwitchLabel)
      {
        SwitchLabel.text = OnLabelVal;
      }
    }
  }

  public void SettingOnNOffLabel(string p_onlabel, string p_offlabel)
  {
    OnLabelVal = p_onlabel;
    OffLabelVal = p_offlabel;
  }

  // Use this for initialization
  void Start()
  {
    m_LinkSlider = GetComponent<Slider>();
    m_LinkSlider.onValueChanged.AddListener(SetChangeSliderVal);
    SetToggleVal(m_IsOn);
  }


  public void OnDestroy()
  {
    m_LinkSlider.onValueChanged.RemoveListener(SetChangeSliderVal);
  }


  /// <summary>
  /// After an Inspector edit, this pushes m_IsOn into the slider when their states disagree. It
  /// does nothing before Start caches the slider.
  /// </summary>
  public void OnValidate()
  {
    if (m_LinkSlider == null)
    {
      return;
    }
    bool t_flag = m_LinkSlider.value == 0 ? false : true;
    if (t_flag != m_IsOn)
    {
      SetToggleVal(m_IsOn);
    }

  }

}
