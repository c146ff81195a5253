// Stand-in for UnityEngine.UI.InputField and Dropdown: the end-edit event, options and value that scripts set and read.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();

        public SubmitEvent onEndEdit { get => m_OnEndEdit; set => m_OnEndEdit = value; }
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] string m_Text;

            public OptionData() { }
            public OptionData(string p_text) { m_Text = p_text; }
        }

        [SerializeField] List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] int m_Value;

        public List<OptionData> options { get => m_Options; set => m_Options = value; }

        // Kept within the options, as Unity does.
        public int value { get => m_Value; set => m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1); }
    }
}
