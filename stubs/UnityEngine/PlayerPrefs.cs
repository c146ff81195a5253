// Stand-in for UnityEngine.PlayerPrefs: kept in memory, written as JSON to PlayerPrefs.json in
// Application.persistentDataPath by Save() and at quit, read at first use and at EngineHost.Reset.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Store s_Store;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Store Data
        {
            get
            {
                if (s_Store == null)
                {
                    Load();
                }
                return s_Store;
            }
        }

        internal static void Load()
        {
            s_Store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) ?? new Store() : new Store();
        }

        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));

        // A key holds one value of one kind, as in Unity.
        static void Remove(string p_key)
        {
            Data.Ints.Remove(p_key);
            Data.Floats.Remove(p_key);
            Data.Strings.Remove(p_key);
        }

        public static void SetInt(string p_key, int p_value) { Remove(p_key); Data.Ints[p_key] = p_value; }
        public static void SetString(string p_key, string p_value) { Remove(p_key); Data.Strings[p_key] = p_value ?? ""; }
        public static int GetInt(string p_key, int p_default = 0) => Data.Ints.TryGetValue(p_key, out int l_v) ? l_v : p_default;
        public static string GetString(string p_key, string p_default = "") => Data.Strings.TryGetValue(p_key, out string l_v) ? l_v : p_default;
        public static bool HasKey(string p_key) => Data.Ints.ContainsKey(p_key) || Data.Floats.ContainsKey(p_key) || Data.Strings.ContainsKey(p_key);
        public static void DeleteKey(string p_key) => Remove(p_key);
        public static void DeleteAll() => s_Store = new Store();
    }
}
