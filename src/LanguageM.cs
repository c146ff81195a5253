using UnityEngine.UI;

namespace SmartLocalization
{
    /// <summary>
    /// The game's text lookups over LanguageManager. A key with no text in the current language
    /// is shown as it is, so literal texts pass through.
    /// </summary>
    public static class LanguageM
    {
        public static string GetTextValue(string p_key)
        {
            string l_text = LanguageManager.Instance.GetTextValue(p_key);
            return string.IsNullOrEmpty(l_text) ? p_key : l_text;
        }

        public static void SetTextLabel(string p_key, Text p_label)
        {
            p_label.text = GetTextValue(p_key);
        }
    }
}
