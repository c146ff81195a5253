// Stand-in for UnityEngine.Rect: an axis-aligned rectangle.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float p_x, float p_y, float p_w, float p_h) { x = p_x; y = p_y; width = p_w; height = p_h; }

        public Vector2 position { get { return new Vector2(x, y); } set { x = value.x; y = value.y; } }
        public Vector2 size { get { return new Vector2(width, height); } set { width = value.x; height = value.y; } }
        public Vector2 min => new Vector2(xMin, yMin);
        /// <summary>
        /// Read-only here; Unity's xMin also has a setter that moves the left edge and keeps xMax.
        /// </summary>
        public float xMin => x;
        public float yMin => y;

        public static bool operator ==(Rect a, Rect b) => a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
        public static bool operator !=(Rect a, Rect b) => !(a == b);
        public override bool Equals(object o) => o is Rect r && r == this;
        public override int GetHashCode() => HashCode.Combine(x, y, width, height);
        public override string ToString() => $"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})";
    }
}
