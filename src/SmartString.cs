namespace SmartLocalization
{
    /// <summary>
    /// string.Format over a localized format string (LanguageM.GetTextValue of the key).
    /// </summary>
    public static class SmartString
    {
        public static string Format(string p_key, params object[] p_args)
        {
            return string.Format(LanguageM.GetTextValue(p_key), p_args);
        }
    }
}
