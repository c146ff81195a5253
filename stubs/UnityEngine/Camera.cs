// Stand-in for UnityEngine.Camera and RectTransformUtility: camera settings and the point conversions as plain perspective or orthographic
// math from its transform and the screen size; nothing is rendered.
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        [SerializeField] float m_FieldOfView = 60;
        /// <summary>
        /// Unity's Camera exposes orthographic, depth and rect as settable properties; here no
        /// property reaches this field, m_Depth or m_Rect, so scripts cannot change the projection,
        /// the depth order or the viewport.
        /// </summary>
        [SerializeField] bool m_Orthographic;
        [SerializeField] float m_OrthographicSize = 5;
        [SerializeField] float m_NearClipPlane = 0.3f;
        [SerializeField] float m_FarClipPlane = 1000;
        [SerializeField] float m_Depth;
        [SerializeField] Rect m_Rect = new Rect(0, 0, 1, 1);
        [SerializeField] float m_Aspect = -1;

        public float fieldOfView { get => m_FieldOfView; set => m_FieldOfView = value; }
        public float orthographicSize { get => m_OrthographicSize; set => m_OrthographicSize = value; }
        public float nearClipPlane { get => m_NearClipPlane; set => m_NearClipPlane = value; }
        public float farClipPlane { get => m_FarClipPlane; set => m_FarClipPlane = value; }
        public int pixelWidth => Mathf.RoundToInt(m_Rect.width * Screen.width);
        public int pixelHeight => Mathf.RoundToInt(m_Rect.height * Screen.height);

        // The viewport's width over height unless a script has set it.
        public float aspect
        {
            get => m_Aspect > 0 ? m_Aspect : pixelHeight == 0 ? 1 : (float)pixelWidth / pixelHeight;
            set => m_Aspect = value;
        }

        // Enabled cameras on active objects, by depth.
        public static Camera[] allCameras => FindObjectsOfType<Camera>().Where(c => c.enabled).OrderBy(c => c.m_Depth).ToArray();
        public static int allCamerasCount => allCameras.Length;

        public static int GetAllCameras(Camera[] p_cameras)
        {
            Camera[] l_all = allCameras;
            int l_n = System.Math.Min(l_all.Length, p_cameras.Length);
            System.Array.Copy(l_all, p_cameras, l_n);
            return l_n;
        }

        // The first enabled camera tagged MainCamera.
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

        // Half the view's height and width at distance 1 (perspective) or in world units (orthographic).
        Vector2 HalfExtent
        {
            get
            {
                float l_h = m_Orthographic ? m_OrthographicSize : Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
                return new Vector2(l_h * aspect, l_h);
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 p_world)
        {
            Vector3 l_local = Quaternion.Inverse(transform.rotation) * (p_world - transform.position);
            Vector2 l_half = HalfExtent;
            float l_div = m_Orthographic || l_local.z == 0 ? 1 : l_local.z;
            return new Vector3(0.5f + 0.5f * l_local.x / (l_div * l_half.x), 0.5f + 0.5f * l_local.y / (l_div * l_half.y), l_local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p_viewport)
        {
            Vector2 l_half = HalfExtent;
            float l_mul = m_Orthographic ? 1 : p_viewport.z;
            Vector3 l_local = new Vector3((p_viewport.x * 2 - 1) * l_half.x * l_mul, (p_viewport.y * 2 - 1) * l_half.y * l_mul, p_viewport.z);
            return transform.position + transform.rotation * l_local;
        }

        public Vector3 ViewportToScreenPoint(Vector3 p_v) => new Vector3((m_Rect.x + p_v.x * m_Rect.width) * Screen.width, (m_Rect.y + p_v.y * m_Rect.height) * Screen.height, p_v.z);
        public Vector3 ScreenToViewportPoint(Vector3 p_s) => new Vector3((p_s.x / Screen.width - m_Rect.x) / m_Rect.width, (p_s.y / Screen.height - m_Rect.y) / m_Rect.height, p_s.z);
        public Vector3 WorldToScreenPoint(Vector3 p_world) => ViewportToScreenPoint(WorldToViewportPoint(p_world));
        public Vector3 ScreenToWorldPoint(Vector3 p_screen) => ViewportToWorldPoint(ScreenToViewportPoint(p_screen));

        // From the near plane, away from the camera (along its forward when orthographic).
        public Ray ViewportPointToRay(Vector3 p_viewport)
        {
            Vector3 l_origin = ViewportToWorldPoint(new Vector3(p_viewport.x, p_viewport.y, m_NearClipPlane));
            return new Ray(l_origin, m_Orthographic ? transform.forward : l_origin - transform.position);
        }

        public Ray ScreenPointToRay(Vector3 p_screen) => ViewportPointToRay(ScreenToViewportPoint(p_screen));
    }

    public static class RectTransformUtility
    {
        // Where the screen point's ray meets the rect's plane; false when it does not meet it in front.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform p_rect, Vector2 p_screen, Camera p_cam, out Vector3 p_world)
        {
            Ray l_ray = p_cam != null ? p_cam.ScreenPointToRay(p_screen) : new Ray(new Vector3(p_screen.x, p_screen.y, -100), Vector3.forward);
            Vector3 l_normal = p_rect.rotation * Vector3.back;
            float l_den = Vector3.Dot(l_ray.direction, l_normal);
            float l_dist = Mathf.Abs(l_den) < 1e-6f ? -1 : Vector3.Dot(p_rect.position - l_ray.origin, l_normal) / l_den;
            p_world = l_dist > 0 ? l_ray.GetPoint(l_dist) : Vector3.zero;
            return l_dist > 0;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform p_rect, Vector2 p_screen, Camera p_cam, out Vector2 p_local)
        {
            bool l_hit = ScreenPointToWorldPointInRectangle(p_rect, p_screen, p_cam, out Vector3 l_world);
            p_local = l_hit ? (Vector2)p_rect.InverseTransformPoint(l_world) : Vector2.zero;
            return l_hit;
        }
    }
}
