// Stand-in for UnityEngine.Ray and LayerMask.
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }

        public Ray(Vector3 p_origin, Vector3 p_direction)
        {
            origin = p_origin;
            direction = p_direction.normalized;
        }

        public Vector3 GetPoint(float p_distance) => origin + direction * p_distance;
    }

    // Unity's built-in layer names; GetMask gives no bit for any other name.
    public struct LayerMask
    {
        static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

        public static int GetMask(params string[] p_names) => p_names.Select(n => n == null ? -1 : System.Array.IndexOf(s_Names, n)).Where(l => l >= 0).Aggregate(0, (m, l) => m | (1 << l));
    }
}
