/*
 * Keeps two sets of UI graphics in step with the Toggle on the same object: when it turns on, the
 * OnGraphicArray graphics are enabled and the OffGraphicArray graphics disabled, and the reverse
 * when it turns off.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Toggle))]
[ExecuteInEditMode]
public class SettingToggle : MonoBehaviour
{
  public Graphic[] OnGraphicArray;
  public Graphic[] OffGraphicArray;

void Start()
{
  

}

void Awake()
{

  // Registered in Awake and never invoked here, so the graphics only follow later toggle changes.
  // The starting state stays as set in the scene.
  GetComponent<Toggle>().onValueChanged.AddListener((bool value) =>
  {
    OnValueChanged(value);
  });
}

void OnValueChanged(bool value)
{

  int index = OffGraphicArray.Length;
  for (int i = 0; i < index; i++)
  {
    if (OffGraphicArray[i] != null)
    {
      if (OffGraphicArray[i].enabled == value)
      {
        OffGraphicArray[i].enabled = !value;
      }
    }
  }

  index = OnGraphicArray.Length;
  for (int i = 0; i < index; i++)
  {
    if (OnGraphicArray[i] != null)
    {
      if (OnGraphicArray[i].enabled != value)
      {
        OnGraphicArray[i].enabled = value;
      }
    }
  }
}



}
