/*
 * Loads a Font from Resources by name and assigns it to every Text under each Canvas found.
 * Inactive Text children are included.
 */
using UnityEngine;
using UnityEngine.UI;

public class UGUITextLabelALLChangeFont : Singleton_Mono<UGUITextLabelALLChangeFont>
{

  static public void AllFontChangeCustomProcess(string p_fontname)
  {

    Canvas[] t_canvasArr = GameObject.FindObjectsOfType<Canvas>();
    Font t_font = Resources.Load<Font>(p_fontname);
    foreach (Canvas t_item in t_canvasArr)
    {
      Text[] t_textLabelArr;
      t_textLabelArr = t_item.GetComponentsInChildren<Text>(true);
      foreach (Text l_label in t_textLabelArr)
      {
        l_label.font = t_font;
      }
    }
  }

}
