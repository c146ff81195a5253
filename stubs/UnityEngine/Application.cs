// Stand-in for UnityEngine.Application, Screen, SystemInfo and QualitySettings. The platform is WindowsPlayer
// (not the editor, not a phone), so scripts take their desktop path; the data folders sit under
// EngineHost.PersistentDataPath so that everything a run writes stays in one folder.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string Folder(string p_path)
        {
            Directory.CreateDirectory(p_path);
            return p_path;
        }

        public static string persistentDataPath => Folder(EngineHost.PersistentDataPath);
        public static string dataPath => Folder(Path.Combine(EngineHost.PersistentDataPath, "Data"));
        public static string streamingAssetsPath => Path.Combine(dataPath, "StreamingAssets");
        public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
        public static bool isPlaying => true;
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;

        public static void Quit() => EngineHost.Quit();
        public static void OpenURL(string p_url) => EngineHost.OpenedUrls.Add(p_url);
    }

    // A phone held upright.
    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }

        static Screen() => Reset();

        internal static void Reset()
        {
            width = 720;
            height = 1280;
        }

        public static void SetResolution(int p_width, int p_height, bool p_fullScreen)
        {
            width = p_width;
            height = p_height;
        }
    }

    public static class SystemInfo
    {
        public static string operatingSystem => Environment.OSVersion.ToString();
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
}
