// Stand-in for UnityEngine's asset types (Texture, Texture2D, Sprite, Material, Shader, Font, AudioClip,
// TextAsset): they hold the state scripts set and read; nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        Color[] m_Pixels;

        public TextureFormat format { get; private set; }

        public Texture2D(int p_width, int p_height) : this(p_width, p_height, TextureFormat.RGBA32, true) { }

        /// <summary>
        /// p_mipmap is ignored here: only one pixel array is kept, at full size. In Unity it
        /// decides whether the texture gets a mip chain.
        /// </summary>
        public Texture2D(int p_width, int p_height, TextureFormat p_format, bool p_mipmap)
        {
            format = p_format;
            Resize(p_width, p_height);
        }

        void Resize(int p_width, int p_height)
        {
            width = p_width;
            height = p_height;
            m_Pixels = new Color[p_width * p_height];
        }

        public void SetPixel(int x, int y, Color p_color) { if (x >= 0 && y >= 0 && x < width && y < height) m_Pixels[y * width + x] = p_color; }
        /// <summary>
        /// Apply has an empty body here. In Unity it uploads the changed pixels to the GPU; in this
        /// stub the pixels set by SetPixel are already what EncodeToPNG reads.
        /// </summary>
        public void Apply() { }

        // Nothing is drawn, so the screen holds no pixels to read: the texture keeps its own.
        public void ReadPixels(Rect p_source, int p_destX, int p_destY, bool p_recalculateMipMaps = true) { }

        // An RGBA PNG of the pixels (stored, unfiltered).
        public byte[] EncodeToPNG()
        {
            MemoryStream l_raw = new MemoryStream();
            using (ZLibStream l_z = new ZLibStream(l_raw, CompressionLevel.Fastest, true))
            {
                for (int l_y = height - 1; l_y >= 0; l_y--)
                {
                    l_z.WriteByte(0);
                    for (int l_x = 0; l_x < width; l_x++)
                    {
                        Color32 l_c = m_Pixels[l_y * width + l_x];
                        l_z.Write(new[] { l_c.r, l_c.g, l_c.b, l_c.a }, 0, 4);
                    }
                }
            }
            MemoryStream l_png = new MemoryStream();
            l_png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] l_ihdr = new byte[13];
            BigEndian(l_ihdr, 0, width);
            BigEndian(l_ihdr, 4, height);
            l_ihdr[8] = 8;
            l_ihdr[9] = 6;
            Chunk(l_png, "IHDR", l_ihdr);
            Chunk(l_png, "IDAT", l_raw.ToArray());
            Chunk(l_png, "IEND", new byte[0]);
            return l_png.ToArray();
        }

        // No JPEG encoder here: the same PNG data, which LoadImage reads back as Unity's does either format.
        public byte[] EncodeToJPG(int p_quality = 75) => EncodeToPNG();

        static void BigEndian(byte[] p_b, int p_at, int p_v)
        {
            p_b[p_at] = (byte)(p_v >> 24);
            p_b[p_at + 1] = (byte)(p_v >> 16);
            p_b[p_at + 2] = (byte)(p_v >> 8);
            p_b[p_at + 3] = (byte)p_v;
        }

        static void Chunk(Stream p_s, string p_type, byte[] p_data)
        {
            byte[] l_head = new byte[8];
            BigEndian(l_head, 0, p_data.Length);
            Encoding.ASCII.GetBytes(p_type, 0, 4, l_head, 4);
            p_s.Write(l_head, 0, 8);
            p_s.Write(p_data, 0, p_data.Length);
            uint l_crc = 0xFFFFFFFF;
            for (int l_i = 4; l_i < 8 + p_data.Length; l_i++)
            {
                l_crc ^= l_i < 8 ? l_head[l_i] : p_data[l_i - 8];
                for (int l_k = 0; l_k < 8; l_k++)
                {
                    l_crc = (l_crc & 1) != 0 ? 0xEDB88320 ^ (l_crc >> 1) : l_crc >> 1;
                }
            }
            byte[] l_tail = new byte[4];
            BigEndian(l_tail, 0, (int)~l_crc);
            p_s.Write(l_tail, 0, 4);
        }

        // Takes the image size from a PNG or JPEG header; the pixels are not decoded.
        public bool LoadImage(byte[] p_data)
        {
            int l_w = 0, l_h = 0;
            if (p_data != null && p_data.Length >= 24 && p_data[0] == 137 && p_data[1] == 80)
            {
                l_w = (p_data[16] << 24) | (p_data[17] << 16) | (p_data[18] << 8) | p_data[19];
                l_h = (p_data[20] << 24) | (p_data[21] << 16) | (p_data[22] << 8) | p_data[23];
            }
            else if (p_data != null && p_data.Length > 4 && p_data[0] == 0xFF && p_data[1] == 0xD8)
            {
                for (int l_i = 2; l_i + 8 < p_data.Length; )
                {
                    int l_marker = p_data[l_i + 1];
                    if (l_marker >= 0xC0 && l_marker <= 0xC2)
                    {
                        l_h = (p_data[l_i + 5] << 8) | p_data[l_i + 6];
                        l_w = (p_data[l_i + 7] << 8) | p_data[l_i + 8];
                        break;
                    }
                    l_i += 2 + ((p_data[l_i + 2] << 8) | p_data[l_i + 3]);
                }
            }
            if (l_w <= 0 || l_h <= 0)
            {
                Resize(8, 8);
                return false;
            }
            Resize(l_w, l_h);
            return true;
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D p_texture, Rect p_rect, Vector2 p_pivot, float p_pixelsPerUnit = 100)
        {
            return new Sprite { texture = p_texture, rect = p_rect, pivot = new Vector2(p_rect.width * p_pivot.x, p_rect.height * p_pivot.y), m_Name = p_texture == null ? "" : p_texture.m_Name };
        }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        /// <summary>
        /// An unknown name never gives null in this stub: each new name is created and cached, and
        /// later calls with that name return the same Shader. Unity's Shader.Find returns null when
        /// it finds no shader by that name.
        /// </summary>
        public static Shader Find(string p_name)
        {
            if (!s_Shaders.TryGetValue(p_name, out Shader l_s))
            {
                s_Shaders[p_name] = l_s = new Shader { m_Name = p_name };
            }
            return l_s;
        }
    }

    // Named properties: textures, colors, floats, texture offsets and scales.
    public class Material : Object
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;

        public Material(Shader p_shader) { shader = p_shader; m_Name = ""; }

        public Material(Material p_source)
        {
            shader = p_source.shader;
            renderQueue = p_source.renderQueue;
            m_Name = p_source.m_Name;
            foreach (var l_kv in p_source.m_Props)
            {
                m_Props[l_kv.Key] = l_kv.Value;
            }
        }

        T Get<T>(string p_name, T p_default) => m_Props.TryGetValue(p_name, out object l_v) ? (T)l_v : p_default;

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        public void SetTexture(string p_name, Texture p_value) => m_Props[p_name] = p_value;
        public Texture GetTexture(string p_name) => Get<Texture>(p_name, null);
        public void SetColor(string p_name, Color p_value) => m_Props[p_name] = p_value;
        public Color GetColor(string p_name) => Get(p_name, Color.white);
        public void SetTextureOffset(string p_name, Vector2 p_value) => m_Props[p_name + "#offset"] = p_value;
        public Vector2 GetTextureOffset(string p_name) => Get(p_name + "#offset", Vector2.zero);
        public void SetTextureScale(string p_name, Vector2 p_value) => m_Props[p_name + "#scale"] = p_value;
        public Vector2 GetTextureScale(string p_name) => Get(p_name + "#scale", Vector2.one);
    }

    public sealed class Font : Object
    {
        Material m_Material;

        public Font() { }
        public Font(string p_name) { m_Name = p_name; }

        public Material material
        {
            get { return m_Material ?? (m_Material = new Material(Shader.Find("GUI/Text Shader")) { m_Name = m_Name }); }
            set { m_Material = value; }
        }

        /// <summary>
        /// p_size is ignored here, and the font is named p_name whether or not the machine has it.
        /// In Unity the size is the font's default size.
        /// </summary>
        public static Font CreateDynamicFontFromOSFont(string p_name, int p_size) => new Font(p_name);

        // The machine's font files (names without extension) in the usual font folders.
        public static string[] GetOSInstalledFontNames() =>
            new[] { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts", "/System/Library/Fonts" }
                .Where(Directory.Exists).SelectMany(d => Directory.GetFiles(d, "*.?tf", SearchOption.AllDirectories))
                .Select(Path.GetFileNameWithoutExtension).Distinct().OrderBy(n => n, StringComparer.Ordinal).ToArray();
    }

    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public sealed class TextAsset : Object
    {
        internal byte[] m_Bytes = new byte[0];

        public string text => Encoding.UTF8.GetString(m_Bytes).TrimStart('\uFEFF');
        public override string ToString() => text;
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14 }
}
