// Stand-in for UnityEngine.UI.Toggle and ToggleGroup: on/off state with its change event, and radio groups.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] bool m_IsOn;
        // Not serialized here: the scene loader would give each toggle a group of its own.
        [NonSerialized] ToggleGroup m_Group;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get => m_IsOn;
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                // In an active group one toggle stays on unless the group allows all off.
                if (m_Group != null && IsActive() && (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff)))
                {
                    // Reached whenever this toggle is active, whatever the group's own state;
                    // Unity also requires the group to be active and enabled before it forces a
                    // toggle on.
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }

        void SetGroup(ToggleGroup p_group, bool p_setMember)
        {
            ToggleGroup l_old = m_Group;
            if (m_Group != null) m_Group.UnregisterToggle(this);
            if (p_setMember) m_Group = p_group;
            if (p_group != null && IsActive()) p_group.RegisterToggle(this);
            if (p_group != null && p_group != l_old && m_IsOn && IsActive()) p_group.NotifyToggleOn(this);
        }

        protected override void OnEnable() => SetGroup(m_Group, false);
        protected override void OnDisable() => SetGroup(null, false);

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsActive() && IsInteractable())
            {
                isOn = !isOn;
            }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] bool m_AllowSwitchOff;
        [NonSerialized] readonly List<Toggle> m_Toggles = new List<Toggle>();

        public bool allowSwitchOff { get => m_AllowSwitchOff; set => m_AllowSwitchOff = value; }

        public void RegisterToggle(Toggle p_toggle)
        {
            if (!m_Toggles.Contains(p_toggle)) m_Toggles.Add(p_toggle);
        }

        public void UnregisterToggle(Toggle p_toggle) => m_Toggles.Remove(p_toggle);

        // Turns every other toggle of the group off.
        public void NotifyToggleOn(Toggle p_toggle)
        {
            // This stub accepts any toggle here, registered or not; Unity's ToggleGroup throws an
            // ArgumentException for a toggle that is not in the group.
            foreach (Toggle l_t in m_Toggles.ToArray())
            {
                if (l_t != p_toggle) l_t.isOn = false;
            }
        }

        public bool AnyTogglesOn() => m_Toggles.Exists(t => t.isOn);
    }
}
