// Stand-in for UnityEngine.Gizmos: editor drawing; nothing is drawn.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 p_from, Vector3 p_to) { }
    }
}
