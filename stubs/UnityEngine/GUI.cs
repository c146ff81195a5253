// Stand-in for UnityEngine's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUISkin, Event): nothing is drawn; a button
// is clicked only when the host asks (EngineHost.ClickGUI); only the state scripts set is kept. The host's one OnGUI
// pass a frame is its repaint.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public sealed class GUISkin : Object
    {
        public Font font { get; set; }
    }

    public enum EventType { Repaint = 7 }

    public sealed class Event
    {
        public static Event current { get; } = new Event();
        public EventType type => EventType.Repaint;
    }

    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();
        public static int depth { get; set; }
        internal static string s_Click;     // the label the host clicks in this OnGUI pass

        public static void Label(Rect p_position, Texture p_image, GUIStyle p_style) { }
        public static bool Button(Rect p_position, string p_text) => p_text == s_Click;
    }

    public static class GUILayout
    {
        public static Vector2 BeginScrollView(Vector2 p_scrollPosition) => p_scrollPosition;
        public static void EndScrollView() { }
        public static bool Button(string p_text) => p_text == GUI.s_Click;
    }
}
