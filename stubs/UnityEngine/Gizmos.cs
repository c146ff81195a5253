// Stand-in for UnityEngine.Gizmos: editor drawing; nothing is drawn.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
    }
}
