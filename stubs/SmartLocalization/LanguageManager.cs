// Stand-in for SmartLocalization: language tables read through Resources.Load from Resources/Localization/.
// Localization/Languages: a JSON array of {"languageCode","englishName","nativeName"}; the first is loaded at start and for a code with no table.
// Localization/Language_<code>: a JSON object of key -> text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using UnityEngine;

namespace SmartLocalization
{
    public delegate void ChangeLanguageEventHandler(LanguageManager p_languageManager);

    public class SmartCultureInfo
    {
        public string languageCode;
        public string nativeName;
    }

    /// <summary>Created on first use on a kept object, so an engine reset drops it and its listeners.</summary>
    public class LanguageManager : MonoBehaviour
    {
        static LanguageManager s_Instance;
        List<SmartCultureInfo> m_Cultures = new List<SmartCultureInfo>();
        Dictionary<string, string> m_Texts = new Dictionary<string, string>();

        public event ChangeLanguageEventHandler OnChangeLanguage;

        public static LanguageManager Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    GameObject go = new GameObject("LanguageManager");
                    DontDestroyOnLoad(go);
                    s_Instance = go.AddComponent<LanguageManager>();
                    TextAsset list = Resources.Load<TextAsset>("Localization/Languages");
                    if (list != null)
                    {
                        s_Instance.m_Cultures = JsonSerializer.Deserialize<List<SmartCultureInfo>>(list.text, new JsonSerializerOptions { IncludeFields = true });
                        if (s_Instance.m_Cultures.Count > 0)
                        {
                            s_Instance.Load(s_Instance.m_Cultures[0].languageCode);
                        }
                    }
                }
                return s_Instance;
            }
        }

        public static bool HasInstance => s_Instance != null;

        /// <summary>Loads the table of p_code (a code with no table: the first-listed language's) and tells the listeners.</summary>
        public void ChangeLanguage(string p_code)
        {
            Load(p_code);
            if (OnChangeLanguage != null)
            {
                OnChangeLanguage(this);
            }
        }

        /// <summary>The text of p_key in the current language, or null when the table has no such key.</summary>
        public string GetTextValue(string p_key)
        {
            string text;
            return p_key != null && m_Texts.TryGetValue(p_key, out text) ? text : null;
        }

        /// <summary>The supported language matching the machine's UI culture (full name, then language part), or null.</summary>
        public SmartCultureInfo GetDeviceCultureIfSupported()
        {
            CultureInfo device = CultureInfo.CurrentUICulture;
            SmartCultureInfo found = m_Cultures.Find(p_c => string.Equals(p_c.languageCode, device.Name, StringComparison.OrdinalIgnoreCase));
            return found ?? m_Cultures.Find(p_c => string.Equals(p_c.languageCode.Split('-')[0], device.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase));
        }

        void Load(string p_code)
        {
            TextAsset table = Resources.Load<TextAsset>("Localization/Language_" + p_code);
            if (table == null)
            {
                Debug.Log("No language table for " + p_code + ": " + m_Cultures[0].languageCode);
                table = Resources.Load<TextAsset>("Localization/Language_" + m_Cultures[0].languageCode);
            }
            m_Texts = JsonSerializer.Deserialize<Dictionary<string, string>>(table.text);
        }
    }
}
