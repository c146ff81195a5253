// Stand-in for UnityEngine.Color and Color32: plain RGBA values.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Color : IEquatable<Color>
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float p_r, float p_g, float p_b, float p_a) { r = p_r; g = p_g; b = p_b; a = p_a; }
        public Color(float p_r, float p_g, float p_b) : this(p_r, p_g, p_b, 1) { }

        public float this[int p_i]
        {
            // Any index other than 0, 1 or 2 reads or writes a here; Unity's Color takes only 0 to
            // 3 and throws for any other index.
            get { return p_i == 0 ? r : p_i == 1 ? g : p_i == 2 ? b : a; }
            set { if (p_i == 0) r = value; else if (p_i == 1) g = value; else if (p_i == 2) b = value; else a = value; }
        }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);
        public static Color yellow => new Color(1, 0.92156863f, 0.015686275f, 1);
        public static Color cyan => new Color(0, 1, 1, 1);
        public static Color magenta => new Color(1, 0, 1, 1);

        public static Color operator +(Color x, Color y) => new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
        public static Color operator -(Color x, Color y) => new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
        public static Color operator *(Color x, float d) => new Color(x.r * d, x.g * d, x.b * d, x.a * d);
        public static Color operator /(Color x, float d) => new Color(x.r / d, x.g / d, x.b / d, x.a / d);
        public static bool operator ==(Color x, Color y) => Sq(x.r - y.r) + Sq(x.g - y.g) + Sq(x.b - y.b) + Sq(x.a - y.a) < 1e-10f;
        static float Sq(float p_v) => p_v * p_v;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);

        public bool Equals(Color o) => r == o.r && g == o.g && b == o.b && a == o.a;
        public override bool Equals(object o) => o is Color c && Equals(c);
        public override int GetHashCode() => HashCode.Combine(r, g, b, a);
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    [Serializable]
    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte p_r, byte p_g, byte p_b, byte p_a) { r = p_r; g = p_g; b = p_b; a = p_a; }

        static byte ToByte(float p_v) => (byte)Math.Round(Mathf.Clamp01(p_v) * 255);
        /// <summary>
        /// Only this direction converts here; Unity also converts Color32 to Color implicitly.
        /// </summary>
        public static implicit operator Color32(Color c) => new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }
}
