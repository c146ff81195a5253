// Stand-in for UnityEngine.UI.Text: the label's string and font settings; preferred sizes are estimates.
using System;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = "";
        [SerializeField] Font m_Font;
        [SerializeField] int m_FontSize = 14;
        [SerializeField] float m_LineSpacing = 1;

        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
        public Font font { get => m_Font; set => m_Font = value; }
        public int fontSize { get => m_FontSize; set => m_FontSize = value; }

        // A glyph is taken as half the font size wide; rich text tags are not stripped.
        float CharWidth => m_FontSize * 0.5f;
        string[] Lines => m_Text.Split('\n');

        public float preferredWidth
        {
            get
            {
                int l_max = 0;
                foreach (string l_line in Lines) l_max = Math.Max(l_max, l_line.Length);
                return l_max * CharWidth;
            }
        }

        // Lines wrap at the rect's width.
        public float preferredHeight
        {
            get
            {
                float l_width = rectTransform.rect.width;
                int l_count = 0;
                foreach (string l_line in Lines)
                {
                    l_count += l_width > 0 ? Math.Max(1, Mathf.CeilToInt(l_line.Length * CharWidth / l_width)) : 1;
                }
                return l_count * m_FontSize * m_LineSpacing;
            }
        }
    }
}
