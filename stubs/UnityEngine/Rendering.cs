// Stand-in for the Unity engine (UnityEngine): renderers, materials, textures, meshes, TextMesh and Canvas (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Shows an object with a material (a Component in Unity 4). Reading material gives the
    /// renderer its own copy of the shared material, once.
    /// </summary>
    public class Renderer : Component
    {
        private bool isEnabled = true;
        [System.NonSerialized]
        private Material ownMaterial;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        public Material sharedMaterial { get; set; }

        public Material material
        {
            get
            {
                if ((object)sharedMaterial == null)
                {
                    return null;
                }
                if ((object)ownMaterial != (object)sharedMaterial)
                {
                    ownMaterial = new Material(sharedMaterial);
                    ownMaterial.name = sharedMaterial.name + " (Instance)";
                    sharedMaterial = ownMaterial;
                }
                return ownMaterial;
            }
            set
            {
                sharedMaterial = value;
                ownMaterial = value;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    /// <summary>
    /// Mesh data: only the vertices.
    /// </summary>
    public class Mesh : Object
    {
        private Vector3[] verts = new Vector3[0];

        /// <summary>
        /// Get returns a copy and set stores a copy, as Unity does.
        /// </summary>
        public Vector3[] vertices
        {
            get { return (Vector3[])verts.Clone(); }
            set { verts = (Vector3[])value.Clone(); }
        }
    }

    /// <summary>
    /// A shader and its values: colour, textures, texture scale and named floats.
    /// </summary>
    public class Material : Object
    {
        private Dictionary<string, float> floats = new Dictionary<string, float>();
        private Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material(Shader shader)
        {
            this.shader = shader;
            color = Color.white;
            mainTextureScale = new Vector2(1f, 1f);
        }

        /// <summary>
        /// A copy of source with all its values.
        /// </summary>
        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            color = source.color;
            mainTextureScale = source.mainTextureScale;
            floats = new Dictionary<string, float>(source.floats);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public Shader shader { get; set; }

        public Color color { get; set; }

        public Vector2 mainTextureScale { get; set; }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public void SetFloat(string propertyName, float value)
        {
            floats[propertyName] = value;
        }

        /// <summary>
        /// 0 for a float never set.
        /// </summary>
        public float GetFloat(string propertyName)
        {
            float value;
            return floats.TryGetValue(propertyName, out value) ? value : 0f;
        }

        public void SetTexture(string propertyName, Texture texture)
        {
            textures[propertyName] = texture;
        }

        public Texture GetTexture(string propertyName)
        {
            Texture texture;
            return textures.TryGetValue(propertyName, out texture) ? texture : null;
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// A shader with that name.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }

        public int height { get; private set; }
    }

    public class Cubemap : Texture
    {
    }

    /// <summary>
    /// 3D text: its string and colour.
    /// </summary>
    public class TextMesh : Component
    {
        public TextMesh()
        {
            color = Color.white;
        }

        public string text { get; set; }

        public Color color { get; set; }
    }

    public class Canvas : Behaviour
    {
        /// <summary>
        /// No layout engine here: sizes stay as set, so this does nothing.
        /// </summary>
        public static void ForceUpdateCanvases()
        {
        }
    }
}
