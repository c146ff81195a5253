// Stand-in for UnityEngine.Input: the touch, mouse and key state that EngineHost sets for each frame
// (PressKey, Swipe, Tap). The mouse follows the first touch, as on a phone.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        internal static Touch? s_Touch;
        static Touch[] s_Touches = new Touch[0];
        static bool s_MouseDown, s_MouseUp;

        public static Vector3 mousePosition { get; private set; }
        public static DeviceOrientation deviceOrientation => DeviceOrientation.Portrait;
        public static int touchCount => s_Touches.Length;
        public static Touch[] touches => (Touch[])s_Touches.Clone();
        public static Touch GetTouch(int p_index) => s_Touches[p_index];

        public static bool GetKeyDown(KeyCode p_key) => s_Down.Contains(p_key);
        public static bool GetKeyUp(KeyCode p_key) => s_Up.Contains(p_key);
        public static bool GetMouseButtonDown(int p_button) => p_button == 0 && s_MouseDown;
        public static bool GetMouseButtonUp(int p_button) => p_button == 0 && s_MouseUp;

        internal static void Clear()
        {
            s_PendingKeys.Clear();
            s_Down.Clear();
            s_Up.Clear();
            s_Touch = null;
            s_Touches = new Touch[0];
            s_MouseDown = s_MouseUp = false;
            mousePosition = Vector3.zero;
        }

        // The host's touch for the coming frame.
        internal static void SetTouch(Vector2 p_position, TouchPhase p_phase)
        {
            s_Touch = new Touch { position = p_position, phase = p_phase };
        }

        // Called at the start of each frame: a pressed key is down for one frame, then up the next.
        internal static void NextFrame()
        {
            s_Up = s_Down;
            s_Down = new HashSet<KeyCode>(s_PendingKeys);
            s_Up.ExceptWith(s_Down);
            s_PendingKeys.Clear();
            s_Touches = s_Touch.HasValue ? new[] { s_Touch.Value } : new Touch[0];
            TouchPhase l_phase = s_Touch.HasValue ? s_Touch.Value.phase : TouchPhase.Canceled;
            s_MouseDown = s_Touch.HasValue && l_phase == TouchPhase.Began;
            s_MouseUp = s_Touch.HasValue && l_phase == TouchPhase.Ended;
            if (s_Touch.HasValue)
            {
                mousePosition = s_Touch.Value.position;
            }
        }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
}
