// Stand-in for UnityEngine's renderers and meshes (Renderer, MeshRenderer, SkinnedMeshRenderer, SpriteRenderer,
// LineRenderer, TextMesh, MeshFilter, Mesh): the state scripts set and read; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Behaviour
    {
        [SerializeField] Material[] m_Materials = new Material[0];
        // The copies this renderer made for itself (Renderer.material), as Unity makes them.
        [NonSerialized] readonly List<Material> m_Own = new List<Material>();

        public Material sharedMaterial
        {
            get => m_Materials.Length > 0 ? m_Materials[0] : null;
            set
            {
                if (m_Materials.Length == 0) m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        public Material[] sharedMaterials { get => (Material[])m_Materials.Clone(); set => m_Materials = value ?? new Material[0]; }

        // A renderer with no material gets the default one, as a scene object carries it.
        public Material[] materials
        {
            get
            {
                if (m_Materials.Length == 0)
                {
                    m_Materials = new[] { new Material(Shader.Find("Standard")) { name = "Default-Material" } };
                }
                for (int l_i = 0; l_i < m_Materials.Length; l_i++)
                {
                    Material l_m = m_Materials[l_i];
                    if (l_m != null && !m_Own.Contains(l_m))
                    {
                        m_Materials[l_i] = l_m = new Material(l_m) { name = l_m.name + " (Instance)" };
                        m_Own.Add(l_m);
                    }
                }
                return (Material[])m_Materials.Clone();
            }
            set => sharedMaterials = value;
        }

        public Material material { get => materials[0]; set => sharedMaterial = value; }

        // Seen when its object's position is inside the view of an enabled camera (no bounds are kept).
        public bool isVisible => enabled && gameObject.activeInHierarchy && Camera.allCameras.Any(c =>
        {
            Vector3 l_v = c.WorldToViewportPoint(transform.position);
            return l_v.x >= 0 && l_v.x <= 1 && l_v.y >= 0 && l_v.y <= 1 && l_v.z >= c.nearClipPlane && l_v.z <= c.farClipPlane;
        });
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] Color m_Color = Color.white;

        public Color color { get => m_Color; set => m_Color = value; }
    }

    public sealed class LineRenderer : Renderer
    {
        [SerializeField] Vector3[] m_Positions = new Vector3[0];

        public int positionCount
        {
            get => m_Positions.Length;
            set => Array.Resize(ref m_Positions, Math.Max(0, value));
        }

        [Obsolete("Use positionCount")]
        public void SetVertexCount(int p_count) => positionCount = p_count;
        public void SetPosition(int p_index, Vector3 p_position) => m_Positions[p_index] = p_position;
        public Vector3 GetPosition(int p_index) => m_Positions[p_index];
    }

    [RequireComponent(typeof(MeshRenderer))]
    public sealed class TextMesh : Component
    {
        [SerializeField] string m_Text = "";
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] int m_FontSize;
        [SerializeField] float m_CharacterSize = 1;
        [SerializeField] Font m_Font;

        public string text { get => m_Text; set => m_Text = value; }
        public Color color { get => m_Color; set => m_Color = value; }
        public int fontSize { get => m_FontSize; set => m_FontSize = value; }
        public float characterSize { get => m_CharacterSize; set => m_CharacterSize = value; }
        public Font font { get => m_Font; set => m_Font = value; }
    }

    public sealed class Mesh : Object
    {
        /// <summary>
        /// Returns the stored array itself, so writing into its elements changes the mesh; Unity's
        /// getter returns a copy, so such edits take effect only when the array is assigned back.
        /// </summary>
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];

        internal Mesh Copy() => new Mesh { vertices = (Vector3[])vertices.Clone(), uv = (Vector2[])uv.Clone(), name = name + " Instance" };
    }

    public sealed class MeshFilter : Component
    {
        [SerializeField] Mesh m_Mesh;
        [NonSerialized] bool m_Own;

        public Mesh sharedMesh { get => m_Mesh; set { m_Mesh = value; m_Own = false; } }

        // The filter's own copy of its shared mesh, made on first use.
        public Mesh mesh
        {
            get
            {
                if (!m_Own)
                {
                    m_Mesh = m_Mesh == null ? new Mesh() : m_Mesh.Copy();
                    m_Own = true;
                }
                return m_Mesh;
            }
            set => sharedMesh = value;
        }
    }
}
