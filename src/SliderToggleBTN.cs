/*
 * Another switch built on a Slider, with two input paths. The public methods OnBeginDragEvent,
 * OnDragMoveEvent, OnDragEndEvent and OnOff work on the serialized slider field and a drag flag.
 * They set isOn and write "On" or "Off" to the label. The pointer interfaces use a second flag: a
 * click with no earlier drag calls SetToggleVal, which snaps the slider to 0 or 1. Changes to the
 * component's own Slider reach SetChangeSliderVal through the listener added in Start, which
 * updates isOn without touching the label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Slider))]
[ExecuteInEditMode]
public class SliderToggleBTN : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IMoveHandler
{



  [SerializeField]
  private Text btnText;
  [SerializeField]
  private Toggle toggle;
  [SerializeField]
  private Slider slider;
  [SerializeField]
  private bool isOn;

  [SerializeField]
  protected bool m_ISDragflag;
  private Slider m_LinkSlider;


  [SerializeField]
  [Header("[확인용]")]
  private bool m_ISBeginDrag;
  public bool ISOn3;
  public void OnBeginDragEvent()
  {
    m_ISDragflag = true;
  }

  public void OnDragMoveEvent()
  {
    // This needs value 1 or more, so 0.5 reads as off. SetChangeSliderVal treats any non-zero
    // value as on.
    if (slider.value >= 1)
    {
      isOn = true;
      if (btnText)
      {
        btnText.text = "On";
      }

    }
    else
    {
      isOn = false;
      if (btnText)
      {
        btnText.text = "Off";
      }
    }
  }

  public void OnDragEndEvent()
  {
    m_ISDragflag = false;
    if (slider.value >= 1)
    {
      isOn = true;
      if (btnText)
      {
        btnText.text = "On";
      }

    }
    else
    {
      isOn = false;
      if (btnText)
      {
        btnText.text = "Off";
      }
    }
  }

  public void OnOff()
  {

    // While the flag set by OnBeginDragEvent remains, one OnOff call only clears it and returns
    // without toggling.
    if (m_ISDragflag == true)
    {
      m_ISDragflag = false;
      return;
    }
    isOn = !isOn;




    if (isOn)
    {
      if (btnText)
      {
        btnText.text = "On";
      }

      slider.value = 1;
    }
    else
    {
      if (btnText)
      {
        btnText.text = "Off";
      }
      slider.value = 0;
    }
  }

  void Start()
  {
    m_LinkSlider = GetComponent<Slider>();
    m_LinkSlider.onValueChanged.AddListener(SetChangeSliderVal);
  }


  public void OnDestroy()
  {
    m_LinkSlider.onValueChanged.RemoveListener(SetChangeSliderVal);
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

  public void OnEndDrag(PointerEventData eventData)
  {
    Debug.LogFormat("OnEndDrag : ");
    m_ISBeginDrag = false;
  }

  public void OnMove(AxisEventData eventData)
  {
    Debug.LogFormat("OnMove : ");
  }

  public void OnPointerClick(PointerEventData eventData)
  {
    Debug.LogFormat("OnPointerClick : ");
    if (m_ISBeginDrag == false)
    {
      SetToggleVal(!isOn);
    }
    // Cleared after SetToggleVal, because its slider change can set the flag again through
    // SetChangeSliderVal.
    m_ISBeginDrag = false;
  }

  protected void SetToggleVal(bool p_flag)
  {

    Debug.LogFormat("OnPointerClick : {0} ", p_flag);
    if (p_flag == true)
    {
      slider.value = 1;
      isOn = true;
    }
    else
    {
      slider.value = 0;
      isOn = false;
    }
  }

  public void SetChangeSliderVal(float p_val)
  {
    m_ISBeginDrag = true;
    Debug.LogFormat("SetChangeSliderVal : {0}", p_val);

    if (p_val == 0)
    {
      isOn = false;
    }
    else
    {
      isOn = true;
    }
  }
  public void OnValidate()
  {
    // Runs on Inspector edits and pushes isOn into the slider when the slider's zero or non-zero
    // state disagrees.
    bool t_flag = slider.value == 0 ? false : true;
    if (t_flag != isOn)
    {
      SetToggleVal(isOn);
    }
  }

  public bool ISOn2 { get; set; }

}
