// Stand-in for UnityEngine.Mathf: float math helpers.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;
        public const float Infinity = float.PositiveInfinity;
        public static readonly float Epsilon = float.Epsilon;

        public static float Abs(float f) => Math.Abs(f);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Tan(float f) => (float)Math.Tan(f);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
        public static float Sign(float f) => f >= 0 ? 1 : -1;
        public static float Min(float a, float b) => a < b ? a : b;
        public static int Min(int a, int b) => a < b ? a : b;
        public static float Max(float a, float b) => a > b ? a : b;
        public static int Max(int a, int b) => a > b ? a : b;
        public static float Max(params float[] v) { float l_m = v.Length > 0 ? v[0] : 0; foreach (float l_f in v) l_m = Math.Max(l_m, l_f); return l_m; }
        public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
        public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static float InverseLerp(float a, float b, float v) => a != b ? Clamp01((v - a) / (b - a)) : 0;

        /// <summary>
        /// The values here differ from Unity's PerlinNoise for the same x and y, since Unity uses
        /// gradient noise; only the range and the smooth change between points are alike.
        /// </summary>
        public static float PerlinNoise(float x, float y)
        {
            // Value noise with smooth interpolation, in [0, 1].
            int l_x0 = FloorToInt(x), l_y0 = FloorToInt(y);
            float l_fx = x - l_x0, l_fy = y - l_y0;
            float l_u = l_fx * l_fx * (3 - 2 * l_fx), l_v = l_fy * l_fy * (3 - 2 * l_fy);
            float l_a = Lerp(Hash(l_x0, l_y0), Hash(l_x0 + 1, l_y0), l_u);
            float l_b = Lerp(Hash(l_x0, l_y0 + 1), Hash(l_x0 + 1, l_y0 + 1), l_u);
            return Lerp(l_a, l_b, l_v);
        }

        static float Hash(int x, int y)
        {
            uint l_h = (uint)(x * 374761393 + y * 668265263);
            l_h = (l_h ^ (l_h >> 13)) * 1274126177;
            return (l_h ^ (l_h >> 16)) / (float)uint.MaxValue;
        }
    }
}
