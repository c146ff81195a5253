using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's extension calls; the finders and the instantiate hand on to csUtil and CoreFN.
/// </summary>
public static class ShortcutExtensions
{
    // Sets the active state only when it differs.
    public static void SetActiveSelf(this GameObject p_go, bool p_active)
    {
        if (p_go.activeSelf != p_active)
        {
            p_go.SetActive(p_active);
        }
    }

    // Sets the text of the button's label (its child Text).
    public static void SetLabel(this Button p_btn, string p_label)
    {
        p_btn.GetComponentInChildren<Text>().text = p_label;
    }

    public static T RTTIInstantiateComponent<T>(this GameObject p_obj) where T : Object
    {
        return CoreFN.RTTIInstantiateComponent<T>(p_obj);
    }

    public static GameObject FindChildByName2(this GameObject p_go, string p_name)
    {
        return csUtil.FindChildByName2(p_go, p_name);
    }

    public static T FindChildType1ByComponent<T>(this GameObject p_go) where T : Component
    {
        return csUtil.FindChildType1ByComponent<T>(p_go);
    }
}
