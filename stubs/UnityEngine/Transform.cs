// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy and plain position/rotation/scale math.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get { return m_Parent; } set { SetParent(value, true); } }
        public int childCount => m_Children.Count;
        public Transform GetChild(int p_index) => m_Children[p_index];
        public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();

        public void SetParent(Transform p_parent) => SetParent(p_parent, true);

        public void SetParent(Transform p_parent, bool p_worldPositionStays)
        {
            if (p_parent == m_Parent)
            {
                return;
            }
            bool l_was = gameObject.activeInHierarchy;
            Vector3 l_pos = position;
            Quaternion l_rot = rotation;
            Vector3 l_scale = lossyScale;
            m_Parent?.m_Children.Remove(this);
            m_Parent = p_parent;
            m_Parent?.m_Children.Add(this);
            if (p_worldPositionStays)
            {
                position = l_pos;
                rotation = l_rot;
                Vector3 l_ps = m_Parent == null ? Vector3.one : m_Parent.lossyScale;
                localScale = new Vector3(Div(l_scale.x, l_ps.x), Div(l_scale.y, l_ps.y), Div(l_scale.z, l_ps.z));
            }
            EngineHost.ActiveChanged(gameObject, l_was);
        }

        static float Div(float a, float b) => b == 0 ? a : a / b;

        // A child by name, or a path "a/b" of names below this transform.
        public Transform Find(string p_path)
        {
            Transform l_t = this;
            foreach (string l_part in p_path.Split('/'))
            {
                l_t = l_part.Length == 0 ? l_t : l_t.m_Children.Find(c => c.gameObject.m_Name == l_part);
                if (l_t == null)
                {
                    return null;
                }
            }
            return l_t;
        }

        public Transform FindChild(string p_path) => Find(p_path);

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        /// <summary>
        /// This stub multiplies the parents' scales axis by axis and ignores their rotation,
        /// whereas Unity derives lossyScale from the world matrix, which a rotated, unevenly scaled
        /// parent skews.
        /// </summary>
        public Vector3 lossyScale => m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale);

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 p_p)
        {
            Vector3 l_p = localPosition + localRotation * Vector3.Scale(localScale, p_p);
            return m_Parent == null ? l_p : m_Parent.TransformPoint(l_p);
        }


        public Vector3 InverseTransformPoint(Vector3 p_p)
        {
            Vector3 l_p = Quaternion.Inverse(localRotation) * ((m_Parent == null ? p_p : m_Parent.InverseTransformPoint(p_p)) - localPosition);
            return new Vector3(Div(l_p.x, localScale.x), Div(l_p.y, localScale.y), Div(l_p.z, localScale.z));
        }

        public Vector3 InverseTransformPoint(float x, float y, float z) => InverseTransformPoint(new Vector3(x, y, z));
        public Vector3 TransformDirection(Vector3 p_d) => rotation * p_d;
        public Vector3 TransformDirection(float x, float y, float z) => TransformDirection(new Vector3(x, y, z));

        public void LookAt(Vector3 p_point) => LookAt(p_point, Vector3.up);
        public void LookAt(Vector3 p_point, Vector3 p_up)
        {
            Vector3 l_d = p_point - position;
            if (l_d.sqrMagnitude > 1e-12f)
            {
                rotation = Quaternion.LookRotation(l_d, p_up);
            }
        }
    }

    // The UI transform. anchoredPosition is the local position's x and y (the anchor point is
    // taken at the parent's pivot); the rect's size follows sizeDelta and the anchors.
    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }

        Vector2 ParentSize => m_Parent is RectTransform l_p ? l_p.rect.size : new Vector2(Screen.width, Screen.height);

        public Rect rect
        {
            get
            {
                Vector2 l_size = sizeDelta + Vector2.Scale(ParentSize, anchorMax - anchorMin);
                return new Rect(-pivot.x * l_size.x, -pivot.y * l_size.y, l_size.x, l_size.y);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
            set
            {
                Vector2 l_o = value - offsetMin;
                sizeDelta -= l_o;
                anchoredPosition += Vector2.Scale(l_o, Vector2.one - pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
            set
            {
                Vector2 l_o = value - offsetMax;
                sizeDelta += l_o;
                anchoredPosition += Vector2.Scale(l_o, pivot);
            }
        }
    }
}
