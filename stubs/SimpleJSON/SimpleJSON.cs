// Stand-in for SimpleJSON (the old JSONClass API): a JSON tree whose text is parsed and written by System.Text.Json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace SimpleJSON
{
    internal enum JSONKind
    {
        String,
        Number,
        Bool,
        Null
    }

    /// <summary>
    /// A node. A missing key or index reads as a placeholder that == null, has Value "", and turns
    /// into a real node in its parent when something is assigned to it.
    /// </summary>
    public abstract class JSONNode
    {
        internal static readonly CultureInfo s_Inv = CultureInfo.InvariantCulture;

        public virtual JSONNode this[string p_key]
        {
            get { return new JSONLazyCreator(this, p_key); }
            set { }
        }

        /// <summary>Index -1 (or any index past the end), when assigned, appends.</summary>
        public virtual JSONNode this[int p_index]
        {
            get { return new JSONLazyCreator(this, null); }
            set { }
        }

        public virtual int Count
        {
            get { return 0; }
        }

        public virtual string Value
        {
            get { return ""; }
            set { }
        }

        public int AsInt
        {
            get { int v; return int.TryParse(Value, NumberStyles.Integer, s_Inv, out v) ? v : 0; }
            set { SetData(value.ToString(s_Inv), JSONKind.Number); }
        }

        public float AsFloat
        {
            get { float v; return float.TryParse(Value, NumberStyles.Float, s_Inv, out v) ? v : 0f; }
            set { SetData(value.ToString(s_Inv), JSONKind.Number); }
        }

        public double AsDouble
        {
            get { double v; return double.TryParse(Value, NumberStyles.Float, s_Inv, out v) ? v : 0.0; }
            set { SetData(value.ToString(s_Inv), JSONKind.Number); }
        }

        public bool AsBool
        {
            // Only "true" or "false" (in any case) can give true here; any other text gives false.
            // The old SimpleJSON falls back to true for any other non-empty Value, so "1" or "yes"
            // read differently there.
            get { bool v; return bool.TryParse(Value, out v) && v; }
            set { SetData(value ? "true" : "false", JSONKind.Bool); }
        }

        /// <summary>This node as an array, or null when it is not one.</summary>
        public JSONArray AsArray
        {
            get { return this as JSONArray; }
        }

        /// <summary>A missing-key placeholder or a JSON null.</summary>
        internal virtual bool IsNull
        {
            get { return false; }
        }

        /// <summary>Adds a child; a null key appends (arrays).</summary>
        internal virtual void Add(string p_key, JSONNode p_item)
        {
        }

        internal virtual void SetData(string p_text, JSONKind p_kind)
        {
        }

        internal abstract void WriteTo(Utf8JsonWriter p_writer);

        /// <summary>Compact JSON.</summary>
        public override string ToString()
        {
            return Write(false);
        }

        /// <summary>Indented JSON, each line starting with p_prefix.</summary>
        public string ToString(string p_prefix)
        {
            return p_prefix + Write(true).Replace("\n", "\n" + p_prefix);
        }

        string Write(bool p_indented)
        {
            MemoryStream ms = new MemoryStream();
            JsonWriterOptions options = new JsonWriterOptions { Indented = p_indented, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            using (Utf8JsonWriter writer = new Utf8JsonWriter(ms, options))
            {
                WriteTo(writer);
            }
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        internal static void WriteNode(Utf8JsonWriter p_writer, JSONNode p_node)
        {
            if (p_node is null)
            {
                p_writer.WriteNullValue();
            }
            else
            {
                p_node.WriteTo(p_writer);
            }
        }

        public static JSONNode Parse(string p_json)
        {
            using (JsonDocument doc = JsonDocument.Parse(p_json))
            {
                return FromElement(doc.RootElement);
            }
        }

        static JSONNode FromElement(JsonElement p_e)
        {
            switch (p_e.ValueKind)
            {
                case JsonValueKind.Object:
                    JSONClass obj = new JSONClass();
                    foreach (JsonProperty prop in p_e.EnumerateObject())
                    {
                        obj.Add(prop.Name, FromElement(prop.Value));
                    }
                    return obj;
                case JsonValueKind.Array:
                    JSONArray arr = new JSONArray();
                    foreach (JsonElement item in p_e.EnumerateArray())
                    {
                        arr.Add(null, FromElement(item));
                    }
                    return arr;
                case JsonValueKind.String:
                    return new JSONData(p_e.GetString(), JSONKind.String);
                case JsonValueKind.Number:
                    return new JSONData(p_e.GetRawText(), JSONKind.Number);
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return new JSONData(p_e.GetRawText(), JSONKind.Bool);
                default:
                    return new JSONData(null, JSONKind.Null);
            }
        }

        /// <summary>Base64 of the JSON text.</summary>
        public string SaveToBase64()
        {
            // The old SimpleJSON's SaveToBase64 encodes its own binary node format, not JSON text.
            // A string made by that library cannot be read by LoadFromBase64 here, and the reverse
            // also fails.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(ToString()));
        }

        public static JSONNode LoadFromBase64(string p_base64)
        {
            return Parse(Encoding.UTF8.GetString(Convert.FromBase64String(p_base64)));
        }

        /// <summary>Base64 of the deflated JSON text.</summary>
        public string SaveToCompressedBase64()
        {
            // Compression here is Deflate from System.IO.Compression. The old SimpleJSON's
            // compressed forms need SharpZipLib and use BZip2, so data from one cannot be loaded
            // by the other.
            return Convert.ToBase64String(Compress());
        }

        public static JSONNode LoadFromCompressedBase64(string p_base64)
        {
            return Decompress(Convert.FromBase64String(p_base64));
        }

        public void SaveToCompressedFile(string p_path)
        {
            File.WriteAllBytes(p_path, Compress());
        }

        public static JSONNode LoadFromCompressedFile(string p_path)
        {
            return Decompress(File.ReadAllBytes(p_path));
        }

        byte[] Compress()
        {
            MemoryStream ms = new MemoryStream();
            byte[] text = Encoding.UTF8.GetBytes(ToString());
            using (DeflateStream deflate = new DeflateStream(ms, CompressionLevel.Optimal))
            {
                deflate.Write(text, 0, text.Length);
            }
            return ms.ToArray();
        }

        static JSONNode Decompress(byte[] p_data)
        {
            using (StreamReader reader = new StreamReader(new DeflateStream(new MemoryStream(p_data), CompressionMode.Decompress), Encoding.UTF8))
            {
                return Parse(reader.ReadToEnd());
            }
        }

        public static implicit operator JSONNode(string p_value)
        {
            return new JSONData(p_value, p_value == null ? JSONKind.Null : JSONKind.String);
        }

        /// <summary>The Value, or null for a missing key or JSON null.</summary>
        public static implicit operator string(JSONNode p_node)
        {
            return p_node == null ? null : p_node.Value;
        }

        /// <summary>Equal to null when missing or JSON null; to a string when the Value matches.</summary>
        public static bool operator ==(JSONNode p_a, object p_b)
        {
            if (p_b is null)
            {
                return p_a is null || p_a.IsNull;
            }
            if (p_a is null)
            {
                JSONNode other = p_b as JSONNode;
                return !(other is null) && other.IsNull;
            }
            // A string is matched against Value, so node == "abc" is true for a string node
            // holding abc, and a missing key never equals "". The old SimpleJSON compares
            // references here, which is false for any node against a string.
            string text = p_b as string;
            return text != null ? p_a.Value == text : ReferenceEquals(p_a, p_b);
        }

        public static bool operator !=(JSONNode p_a, object p_b)
        {
            return !(p_a == p_b);
        }

        public override bool Equals(object p_other)
        {
            return this == p_other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>A JSON object; keys keep their insertion order.</summary>
    public class JSONClass : JSONNode
    {
        readonly List<string> m_Keys = new List<string>();
        readonly Dictionary<string, JSONNode> m_Items = new Dictionary<string, JSONNode>();

        /// <summary>
        /// JSONClass has no index access here. obj[i] reads as a missing placeholder, and assigning
        /// through it adds a child under the key "". The old SimpleJSON returns the i-th value of
        /// an object.
        /// </summary>
        public override JSONNode this[string p_key]
        {
            get
            {
                JSONNode item;
                return m_Items.TryGetValue(p_key, out item) ? item : new JSONLazyCreator(this, p_key);
            }
            set { Add(p_key, value); }
        }

        public override int Count
        {
            get { return m_Keys.Count; }
        }

        internal override void Add(string p_key, JSONNode p_item)
        {
            // A null key is stored as "", so two keyless adds keep only the second. The old
            // SimpleJSON's Add files an item with an empty key under a new random key instead.
            p_key = p_key ?? "";
            if (!m_Items.ContainsKey(p_key))
            {
                m_Keys.Add(p_key);
            }
            m_Items[p_key] = p_item;
        }

        internal override void WriteTo(Utf8JsonWriter p_writer)
        {
            p_writer.WriteStartObject();
            foreach (string key in m_Keys)
            {
                p_writer.WritePropertyName(key);
                WriteNode(p_writer, m_Items[key]);
            }
            p_writer.WriteEndObject();
        }
    }

    public class JSONArray : JSONNode
    {
        readonly List<JSONNode> m_List = new List<JSONNode>();

        public override JSONNode this[int p_index]
        {
            get { return p_index >= 0 && p_index < m_List.Count ? m_List[p_index] : new JSONLazyCreator(this, null); }
            set
            {
                if (p_index >= 0 && p_index < m_List.Count)
                {
                    m_List[p_index] = value;
                }
                else
                {
                    m_List.Add(value);
                }
            }
        }

        public override int Count
        {
            get { return m_List.Count; }
        }

        internal override void Add(string p_key, JSONNode p_item)
        {
            m_List.Add(p_item);
        }

        internal override void WriteTo(Utf8JsonWriter p_writer)
        {
            p_writer.WriteStartArray();
            foreach (JSONNode item in m_List)
            {
                WriteNode(p_writer, item);
            }
            p_writer.WriteEndArray();
        }
    }

    /// <summary>A value kept as its text: a string, a number, true/false or null.</summary>
    internal class JSONData : JSONNode
    {
        string m_Text;
        JSONKind m_Kind;

        internal JSONData(string p_text, JSONKind p_kind)
        {
            m_Text = p_text;
            m_Kind = p_kind;
        }

        public override string Value
        {
            get { return m_Text ?? ""; }
            set { SetData(value, value == null ? JSONKind.Null : JSONKind.String); }
        }

        internal override bool IsNull
        {
            get { return m_Kind == JSONKind.Null; }
        }

        internal override void SetData(string p_text, JSONKind p_kind)
        {
            m_Text = p_text;
            m_Kind = p_kind;
        }

        internal override void WriteTo(Utf8JsonWriter p_writer)
        {
            // Numbers and booleans are written bare, as in 12 or true. The old SimpleJSON writes
            // every value as a quoted string, so the JSON text differs from what that library
            // gives for the same tree.
            switch (m_Kind)
            {
                case JSONKind.String:
                    p_writer.WriteStringValue(m_Text);
                    break;
                case JSONKind.Number:
                    decimal number;
                    if (decimal.TryParse(m_Text, NumberStyles.Float, s_Inv, out number))
                    {
                        p_writer.WriteNumberValue(number);
                    }
                    else
                    {
                        p_writer.WriteNumberValue(double.Parse(m_Text, NumberStyles.Float, s_Inv));
                    }
                    break;
                case JSONKind.Bool:
                    p_writer.WriteBooleanValue(m_Text == "true");
                    break;
                default:
                    p_writer.WriteNullValue();
                    break;
            }
        }
    }

    /// <summary>Placeholder for a missing key or index; the first assignment creates the node in the parent.</summary>
    internal class JSONLazyCreator : JSONNode
    {
        readonly JSONNode m_Parent;
        readonly string m_Key;     // null: append to an array
        JSONNode m_Made;

        internal JSONLazyCreator(JSONNode p_parent, string p_key)
        {
            m_Parent = p_parent;
            m_Key = p_key;
        }

        JSONNode Make(JSONNode p_node)
        {
            if (m_Made is null)
            {
                m_Made = p_node;
                m_Parent.Add(m_Key, p_node);
            }
            return m_Made;
        }

        public override JSONNode this[string p_key]
        {
            get { return new JSONLazyCreator(this, p_key); }
            set { Make(new JSONClass())[p_key] = value; }
        }

        public override JSONNode this[int p_index]
        {
            get { return new JSONLazyCreator(this, null); }
            set { Make(new JSONArray())[p_index] = value; }
        }

        public override string Value
        {
            get { return ""; }
            set { SetData(value, value == null ? JSONKind.Null : JSONKind.String); }
        }

        internal override bool IsNull
        {
            get { return true; }
        }

        internal override void Add(string p_key, JSONNode p_item)
        {
            Make(p_key == null ? (JSONNode)new JSONArray() : new JSONClass()).Add(p_key, p_item);
        }

        internal override void SetData(string p_text, JSONKind p_kind)
        {
            Make(new JSONData(p_text, p_kind)).SetData(p_text, p_kind);
        }

        public override string ToString()
        {
            return "";
        }

        internal override void WriteTo(Utf8JsonWriter p_writer)
        {
            p_writer.WriteNullValue();
        }
    }
}
