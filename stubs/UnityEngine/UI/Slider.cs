// Stand-in for UnityEngine.UI.Slider: a value kept within min and max; a change fires onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] float m_MinValue;
        [SerializeField] float m_MaxValue = 1;
        [SerializeField] bool m_WholeNumbers;
        [SerializeField] protected float m_Value;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

        public float minValue { get => m_MinValue; set { m_MinValue = value; Set(m_Value); } }
        public float maxValue { get => m_MaxValue; set { m_MaxValue = value; Set(m_Value); } }

        public virtual float value
        {
            get => m_WholeNumbers ? Mathf.Round(m_Value) : m_Value;
            set => Set(value);
        }

        /// <summary>
        /// Unlike Unity, no handle or fill is moved when the value changes; only the stored value
        /// and the event are updated.
        /// </summary>
        protected virtual void Set(float p_input, bool p_sendCallback = true)
        {
            float l_v = Mathf.Clamp(p_input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers) l_v = Mathf.Round(l_v);
            if (m_Value == l_v) return;
            m_Value = l_v;
            if (p_sendCallback) m_OnValueChanged.Invoke(l_v);
        }
    }
}
