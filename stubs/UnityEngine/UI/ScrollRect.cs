// Stand-in for UnityEngine.UI.ScrollRect: the content, its scroll settings and normalized position; no drag
// simulation. Like Unity, it fires its value-changed event in LateUpdate when the content has moved.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] bool m_Inertia = true;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        [NonSerialized] Vector2 m_PrevPosition;

        public MovementType movementType { get => m_MovementType; set => m_MovementType = value; }
        public bool inertia { get => m_Inertia; set => m_Inertia = value; }

        public Vector2 normalizedPosition
        {
            get => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
            set { SetNormalized(value.x, 0); SetNormalized(value.y, 1); }
        }

        public float horizontalNormalizedPosition { get => GetNormalized(0); set => SetNormalized(value, 0); }
        public float verticalNormalizedPosition { get => GetNormalized(1); set => SetNormalized(value, 1); }

        // The content's rect in this object's space (the content taken as a direct child, unscaled).
        Rect ContentRect
        {
            get
            {
                Rect l_r = m_Content.rect;
                l_r.position += m_Content.anchoredPosition;
                return l_r;
            }
        }

        float GetNormalized(int p_axis)
        {
            if (m_Content == null) return 0;
            Rect l_view = ((RectTransform)transform).rect;
            Rect l_content = ContentRect;
            float l_hidden = l_content.size[p_axis] - l_view.size[p_axis];
            if (l_hidden <= 0) return l_view.min[p_axis] > l_content.min[p_axis] ? 1 : 0;
            return (l_view.min[p_axis] - l_content.min[p_axis]) / l_hidden;
        }

        void SetNormalized(float p_value, int p_axis)
        {
            if (m_Content == null) return;
            Rect l_view = ((RectTransform)transform).rect;
            Rect l_content = ContentRect;
            float l_hidden = l_content.size[p_axis] - l_view.size[p_axis];
            float l_min = l_view.min[p_axis] - p_value * l_hidden;
            Vector2 l_pos = m_Content.anchoredPosition;
            l_pos[p_axis] += l_min - l_content.min[p_axis];
            m_Content.anchoredPosition = l_pos;
        }

        protected override void OnEnable()
        {
            if (m_Content != null) m_PrevPosition = m_Content.anchoredPosition;
        }

        /// <summary>
        /// Unlike Unity, no elastic pull-back, clamping or inertia moves the content here, so
        /// movementType and inertia are only stored; only the change check and the event remain.
        /// </summary>
        protected virtual void LateUpdate()
        {
            if (m_Content == null || m_Content.anchoredPosition == m_PrevPosition) return;
            m_PrevPosition = m_Content.anchoredPosition;
            m_OnValueChanged.Invoke(normalizedPosition);
        }
    }
}
