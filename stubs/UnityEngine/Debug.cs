// Stand-in for UnityEngine.Debug: writes to the console and to EngineHost.LogLines.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// This is always true here; in Unity it is false in builds without the development flag.
        /// </summary>
        public static bool isDebugBuild => true;

        static void Write(string p_kind, object p_message)
        {
            string l_line = p_kind + (p_message == null ? "Null" : p_message.ToString());
            lock (EngineHost.LogLines)
            {
                EngineHost.LogLines.Add(l_line);
                Console.WriteLine(l_line);
            }
        }

        public static void Log(object p_message) => Write("", p_message);
        public static void Log(object p_message, Object p_context) => Write("", p_message);
        public static void LogFormat(string p_format, params object[] p_args) => Write("", string.Format(p_format, p_args));
        public static void LogWarning(object p_message) => Write("Warning: ", p_message);
        public static void LogError(object p_message) => Write("Error: ", p_message);
        public static void LogError(object p_message, Object p_context) => Write("Error: ", p_message);
        public static void LogErrorFormat(string p_format, params object[] p_args) => Write("Error: ", string.Format(p_format, p_args));
        public static void LogException(Exception p_e) => Write("Exception: ", p_e);
        /// <summary>
        /// This draws nothing; Unity draws the ray as a line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 p_start, Vector3 p_dir, Color p_color = default, float p_duration = 0, bool p_depthTest = true) { }
    }
}
