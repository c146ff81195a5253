// Stand-in for UnityEngine's physics types (Collider, BoxCollider, SphereCollider, Collision, RaycastHit,
// Physics): plain holders and a geometric raycast against the enabled colliders of active objects; no simulation.
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        // Distance along the (unit) ray to where it enters the collider, with the surface normal; none from inside.
        internal virtual bool Raycast(Ray p_ray, out float p_distance, out Vector3 p_normal)
        {
            p_distance = 0;
            p_normal = Vector3.zero;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size = Vector3.one;

        public Vector3 size { get => m_Size; set => m_Size = value; }

        // A slab test in the box's frame (its transform's rotation, size scaled by lossyScale).
        internal override bool Raycast(Ray p_ray, out float p_distance, out Vector3 p_normal)
        {
            p_distance = 0;
            p_normal = Vector3.zero;
            Quaternion l_inv = Quaternion.Inverse(transform.rotation);
            Vector3 l_o = l_inv * (p_ray.origin - transform.TransformPoint(m_Center));
            Vector3 l_d = l_inv * p_ray.direction;
            Vector3 l_half = Vector3.Scale(m_Size, transform.lossyScale) * 0.5f;
            float l_enter = float.NegativeInfinity, l_exit = float.PositiveInfinity;
            int l_axis = -1;
            for (int l_i = 0; l_i < 3; l_i++)
            {
                float l_h = Mathf.Abs(l_half[l_i]);
                if (Mathf.Abs(l_d[l_i]) < 1e-9f)
                {
                    if (Mathf.Abs(l_o[l_i]) > l_h) return false;
                    continue;
                }
                float l_t1 = (-l_h - l_o[l_i]) / l_d[l_i], l_t2 = (l_h - l_o[l_i]) / l_d[l_i];
                if (l_t1 > l_t2) (l_t1, l_t2) = (l_t2, l_t1);
                if (l_t1 > l_enter) { l_enter = l_t1; l_axis = l_i; }
                l_exit = Mathf.Min(l_exit, l_t2);
            }
            if (l_axis < 0 || l_enter < 0 || l_enter > l_exit) return false;
            Vector3 l_n = Vector3.zero;
            l_n[l_axis] = -Mathf.Sign(l_d[l_axis]);
            p_distance = l_enter;
            p_normal = transform.rotation * l_n;
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] float m_Radius = 0.5f;

        public float radius { get => m_Radius; set => m_Radius = value; }

        // The radius is scaled by the largest axis of lossyScale, as Unity does.
        internal override bool Raycast(Ray p_ray, out float p_distance, out Vector3 p_normal)
        {
            p_distance = 0;
            p_normal = Vector3.zero;
            Vector3 l_s = transform.lossyScale;
            float l_r = m_Radius * Mathf.Max(Mathf.Abs(l_s.x), Mathf.Abs(l_s.y), Mathf.Abs(l_s.z));
            Vector3 l_c = transform.TransformPoint(m_Center);
            Vector3 l_oc = p_ray.origin - l_c;
            float l_b = Vector3.Dot(l_oc, p_ray.direction);
            float l_disc = l_b * l_b - (l_oc.sqrMagnitude - l_r * l_r);
            if (l_oc.sqrMagnitude <= l_r * l_r || l_disc < 0) return false;
            float l_t = -l_b - Mathf.Sqrt(l_disc);
            if (l_t < 0) return false;
            p_distance = l_t;
            p_normal = (p_ray.GetPoint(l_t) - l_c).normalized;
            return true;
        }
    }

    // Nothing simulates contacts: a host or the game's own code makes one for the object hit.
    public class Collision
    {
        public Collision(GameObject p_other) { gameObject = p_other; }

        public GameObject gameObject { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        // The nearest collider the ray enters within p_maxDistance (layers in p_layerMask; triggers count, as by default).
        public static bool Raycast(Ray p_ray, out RaycastHit p_hit, float p_maxDistance = Mathf.Infinity, int p_layerMask = DefaultRaycastLayers)
        {
            p_hit = default;
            bool l_found = false;
            foreach (Collider l_c in Object.FindObjectsOfType<Collider>().Where(c => c.enabled && (p_layerMask & (1 << c.gameObject.layer)) != 0))
            {
                if (l_c.Raycast(p_ray, out float l_d, out Vector3 l_n) && l_d <= p_maxDistance && (!l_found || l_d < p_hit.distance))
                {
                    p_hit = new RaycastHit { point = p_ray.GetPoint(l_d), normal = l_n, distance = l_d, collider = l_c };
                    l_found = true;
                }
            }
            return l_found;
        }
    }
}
