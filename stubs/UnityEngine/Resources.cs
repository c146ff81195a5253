// Stand-in for UnityEngine.Resources: assets from the files under EngineHost.ResourcesPath. A TextAsset from a
// text file; a Texture2D, Sprite, AudioClip, Material or Font from a placeholder file of that name (its content
// is not read). A name with no file gives null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] s_TextExt = { ".txt", ".csv", ".json", ".bytes", ".xml", ".html", ".htm", ".yaml", ".fnt" };
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        internal static void Clear() => s_Cache.Clear();

        static bool IsText(string p_file) => s_TextExt.Contains(Path.GetExtension(p_file).ToLowerInvariant());

        // The asset type a file gives when no type is asked for.
        static Type Natural(string p_file)
        {
            switch (Path.GetExtension(p_file).ToLowerInvariant())
            {
                case ".wav": case ".mp3": case ".ogg": case ".aif": case ".aiff": return typeof(AudioClip);
                case ".mat": return typeof(Material);
                case ".ttf": case ".otf": case ".fontsettings": return typeof(Font);
                default: return IsText(p_file) ? typeof(TextAsset) : typeof(Texture2D);
            }
        }

        // The asset of a file as the asked type, or null where the file cannot give that type.
        static Object Make(string p_file, Type p_type)
        {
            if (p_type == typeof(Object))
            {
                p_type = Natural(p_file);
            }
            if (IsText(p_file) != (p_type == typeof(TextAsset)))
            {
                return null;
            }
            string l_key = p_file + "|" + p_type.Name;
            if (s_Cache.TryGetValue(l_key, out Object l_o))
            {
                return l_o;
            }
            string l_name = Path.GetFileNameWithoutExtension(p_file);
            if (p_type == typeof(TextAsset))
            {
                l_o = new TextAsset { m_Bytes = File.ReadAllBytes(p_file) };
            }
            else if (p_type == typeof(Texture2D) || p_type == typeof(Texture))
            {
                l_o = new Texture2D(64, 64);
            }
            else if (p_type == typeof(Sprite))
            {
                Texture2D l_tex = (Texture2D)Make(p_file, typeof(Texture2D));
                l_o = Sprite.Create(l_tex, new Rect(0, 0, l_tex.width, l_tex.height), new Vector2(0.5f, 0.5f));
            }
            else if (p_type == typeof(AudioClip))
            {
                l_o = new AudioClip { length = 1 };
            }
            else if (p_type == typeof(Material))
            {
                l_o = new Material(Shader.Find("Standard"));
            }
            else if (p_type == typeof(Font))
            {
                l_o = new Font();
            }
            else
            {
                return null;
            }
            l_o.m_Name = l_name;
            return s_Cache[l_key] = l_o;
        }

        // Files in the folder of p_path named as its last part (any extension, any case).
        static IEnumerable<string> Files(string p_path)
        {
            string l_dir = Path.Combine(EngineHost.ResourcesPath, Path.GetDirectoryName(p_path) ?? "");
            string l_name = Path.GetFileName(p_path);
            return Directory.Exists(l_dir)
                ? Directory.GetFiles(l_dir).Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), l_name, StringComparison.OrdinalIgnoreCase)).OrderBy(f => f, StringComparer.Ordinal)
                : Enumerable.Empty<string>();
        }

        public static Object Load(string p_path) => Load(p_path, typeof(Object));
        public static T Load<T>(string p_path) where T : Object => Load(p_path, typeof(T)) as T;
        public static Object Load(string p_path, Type p_type) => Files(p_path).Select(f => Make(f, p_type)).FirstOrDefault(o => o != null);

        // Every asset in the folder p_path (or the file p_path) that can be of the type.
        public static Object[] LoadAll(string p_path, Type p_type)
        {
            string l_dir = Path.Combine(EngineHost.ResourcesPath, p_path);
            IEnumerable<string> l_files = Directory.Exists(l_dir) ? Directory.GetFiles(l_dir).OrderBy(f => f, StringComparer.Ordinal) : Files(p_path);
            Object[] l_found = l_files.Select(f => Make(f, p_type)).Where(o => o != null).ToArray();
            Array l_typed = Array.CreateInstance(p_type, l_found.Length);
            Array.Copy(l_found, l_typed, l_found.Length);
            return (Object[])l_typed;
        }

        public static T[] LoadAll<T>(string p_path) where T : Object => (T[])LoadAll(p_path, typeof(T));

        // The engine's built-in assets: a font named after the file.
        public static Object GetBuiltinResource(Type p_type, string p_path)
        {
            string l_key = "builtin|" + p_path;
            if (!s_Cache.TryGetValue(l_key, out Object l_o) && p_type == typeof(Font))
            {
                s_Cache[l_key] = l_o = new Font(Path.GetFileNameWithoutExtension(p_path));
            }
            return l_o;
        }
    }
}
