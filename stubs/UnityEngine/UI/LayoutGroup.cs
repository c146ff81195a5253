// Stand-in for UnityEngine.UI.LayoutGroup and GridLayoutGroup: grid settings and the preferred height they
// give the active children; children are not moved.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
        protected int ActiveChildCount
        {
            get
            {
                int l_n = 0;
                foreach (Transform l_t in transform) if (l_t.gameObject.activeSelf) l_n++;
                return l_n;
            }
        }

        public abstract float preferredHeight { get; }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }

        [SerializeField] Vector2 m_CellSize = new Vector2(100, 100);
        [SerializeField] Vector2 m_Spacing = Vector2.zero;
        [SerializeField] Constraint m_Constraint;
        [SerializeField] int m_ConstraintCount = 2;

        public Vector2 cellSize { get => m_CellSize; set => m_CellSize = value; }
        public Vector2 spacing { get => m_Spacing; set => m_Spacing = value; }
        public int constraintCount { get => m_ConstraintCount; set => m_ConstraintCount = Mathf.Max(1, value); }

        public override float preferredHeight
        {
            get
            {
                int l_count = ActiveChildCount;
                int l_rows;
                if (m_Constraint == Constraint.FixedRowCount)
                {
                    l_rows = m_ConstraintCount;
                }
                else
                {
                    // Flexible: as many columns as fit the rect's width.
                    int l_cols = m_Constraint == Constraint.FixedColumnCount ? m_ConstraintCount
                        : Mathf.Max(1, Mathf.FloorToInt((((RectTransform)transform).rect.width + m_Spacing.x + 0.001f) / (m_CellSize.x + m_Spacing.x)));
                    l_rows = Mathf.CeilToInt(l_count / (float)l_cols);
                }
                // Unlike Unity's grid, this height adds no padding, and it counts children by
                // activeSelf alone, with no check for children that ignore layout.
                return Mathf.Max(0, (m_CellSize.y + m_Spacing.y) * l_rows - m_Spacing.y);
            }
        }
    }
}
