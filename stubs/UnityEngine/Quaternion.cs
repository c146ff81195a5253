// Stand-in for UnityEngine.Quaternion: rotations as plain math (Unity's Z, X, Y Euler order).
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Quaternion : IEquatable<Quaternion>
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float p_x, float p_y, float p_z, float p_w) { x = p_x; y = p_y; z = p_z; w = p_w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion AngleAxis(float p_angle, Vector3 p_axis)
        {
            Vector3 l_n = p_axis.normalized;
            float l_h = p_angle * Mathf.Deg2Rad * 0.5f;
            float l_s = (float)Math.Sin(l_h);
            return new Quaternion(l_n.x * l_s, l_n.y * l_s, l_n.z * l_s, (float)Math.Cos(l_h));
        }

        public static Quaternion Euler(float p_x, float p_y, float p_z) =>
            AngleAxis(p_y, Vector3.up) * AngleAxis(p_x, Vector3.right) * AngleAxis(p_z, Vector3.forward);
        public static Quaternion Euler(Vector3 p_e) => Euler(p_e.x, p_e.y, p_e.z);

        public Vector3 eulerAngles
        {
            get
            {
                // Inverse of Euler: rotation matrix terms for R = Ry * Rx * Rz.
                float l_sx = 2 * (w * x - y * z);
                float l_ex, l_ey, l_ez;
                if (Math.Abs(l_sx) > 0.99999f)
                {
                    l_ex = (float)(Math.PI / 2 * Math.Sign(l_sx));
                    l_ey = (float)Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
                    l_ez = 0;
                }
                else
                {
                    l_ex = (float)Math.Asin(l_sx);
                    l_ey = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                    l_ez = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                }
                return new Vector3(Wrap(l_ex * Mathf.Rad2Deg), Wrap(l_ey * Mathf.Rad2Deg), Wrap(l_ez * Mathf.Rad2Deg));
            }
            set { this = Euler(value); }
        }

        static float Wrap(float p_a)
        {
            p_a %= 360;
            if (p_a < 0) p_a += 360;
            return p_a >= 359.9999f ? 0 : p_a;
        }

        public static Quaternion Inverse(Quaternion q) { float l_n = Dot(q, q); return l_n < 1e-12f ? identity : new Quaternion(-q.x / l_n, -q.y / l_n, -q.z / l_n, q.w / l_n); }
        public static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

        public static Quaternion LookRotation(Vector3 p_forward) => LookRotation(p_forward, Vector3.up);
        public static Quaternion LookRotation(Vector3 p_forward, Vector3 p_up)
        {
            Vector3 l_f = p_forward.normalized;
            // A zero forward gives identity here with no message; Unity also gives identity but
            // logs that the look rotation viewing vector is zero.
            if (l_f.sqrMagnitude < 1e-10f)
            {
                return identity;
            }
            Vector3 l_r = Vector3.Cross(p_up, l_f).normalized;
            if (l_r.sqrMagnitude < 1e-10f)
            {
                l_r = Vector3.Cross(Math.Abs(l_f.y) < 0.9f ? Vector3.up : Vector3.forward, l_f).normalized;
            }
            Vector3 l_u = Vector3.Cross(l_f, l_r);
            // Matrix columns r, u, f to quaternion.
            float l_t = l_r.x + l_u.y + l_f.z;
            if (l_t > 0)
            {
                float l_s = (float)Math.Sqrt(l_t + 1) * 2;
                return new Quaternion((l_u.z - l_f.y) / l_s, (l_f.x - l_r.z) / l_s, (l_r.y - l_u.x) / l_s, 0.25f * l_s);
            }
            if (l_r.x > l_u.y && l_r.x > l_f.z)
            {
                float l_s = (float)Math.Sqrt(1 + l_r.x - l_u.y - l_f.z) * 2;
                return new Quaternion(0.25f * l_s, (l_u.x + l_r.y) / l_s, (l_f.x + l_r.z) / l_s, (l_u.z - l_f.y) / l_s);
            }
            if (l_u.y > l_f.z)
            {
                float l_s = (float)Math.Sqrt(1 + l_u.y - l_r.x - l_f.z) * 2;
                return new Quaternion((l_u.x + l_r.y) / l_s, 0.25f * l_s, (l_f.y + l_u.z) / l_s, (l_f.x - l_r.z) / l_s);
            }
            float l_s2 = (float)Math.Sqrt(1 + l_f.z - l_r.x - l_u.y) * 2;
            return new Quaternion((l_f.x + l_r.z) / l_s2, (l_f.y + l_u.z) / l_s2, 0.25f * l_s2, (l_r.y - l_u.x) / l_s2);
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => LerpUnclamped(a, b, Mathf.Clamp01(t));
        public static Quaternion LerpUnclamped(Quaternion a, Quaternion b, float t)
        {
            if (Dot(a, b) < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            Quaternion l_q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
            return l_q.Normalized();
        }

        Quaternion Normalized() { float l_m = (float)Math.Sqrt(Dot(this, this)); return l_m < 1e-12f ? identity : new Quaternion(x / l_m, y / l_m, z / l_m, w / l_m); }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 l_u = new Vector3(q.x, q.y, q.z);
            Vector3 l_t = 2 * Vector3.Cross(l_u, v);
            return v + q.w * l_t + Vector3.Cross(l_u, l_t);
        }

        /// <summary>
        /// Compares the four floats exactly, as Unity's Equals does; Unity's == operator, which is
        /// not defined here, instead treats two quaternions as equal when their dot product is very
        /// close to 1.
        /// </summary>
        public bool Equals(Quaternion o) => x == o.x && y == o.y && z == o.z && w == o.w;
        public override bool Equals(object o) => o is Quaternion q && Equals(q);
        public override int GetHashCode() => HashCode.Combine(x, y, z, w);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1}, {w:F1})";
    }
}
