// Stand-in for Unity's rendering types: Camera (real projection), Canvas, CanvasGroup, Material, Shader, textures, meshes, renderers, Sprite, Gizmos.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum FilterMode { Point, Bilinear, Trilinear }

    [Flags]
    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

    public sealed class Camera : Behaviour
    {
        private float? fixedAspect;

        public float fieldOfView { get; set; } = 60;
        public float nearClipPlane { get; set; } = 0.3f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5;
        public RenderTexture targetTexture { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }

        /// <summary>The first enabled camera tagged "MainCamera", or else the first enabled camera.</summary>
        public static Camera main
        {
            get
            {
                Camera[] all = FindObjectsOfType<Camera>();
                return all.FirstOrDefault(c => c.gameObject.tag == "MainCamera") ?? all.FirstOrDefault();
            }
        }

        public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
        public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;

        /// <summary>Width / height of the target, unless set.</summary>
        public float aspect
        {
            get { return fixedAspect ?? (pixelHeight == 0 ? 1 : (float)pixelWidth / pixelHeight); }
            set { fixedAspect = value; }
        }

        float HalfHeight(float depth) => orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);

        /// <summary>Viewport (0..1 on screen) and z = distance in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(p.z);
            return new Vector3(0.5f + p.x / (2 * h * aspect), 0.5f + p.y / (2 * h), p.z);
        }
    }

    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }

        /// <summary>Rebuilds the meshes of every graphic marked dirty now, instead of at the next frame.</summary>
        public static void ForceUpdateCanvases() => UI.Graphic.RebuildDirty();
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1;
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private bool m_BlocksRaycasts = true;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public bool blocksRaycasts { get { return m_BlocksRaycasts; } set { m_BlocksRaycasts = value; } }
    }

    public class Material : Object
    {
        private Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            properties = new Dictionary<string, object>(source.properties);
        }

        public void SetFloat(string name, float value) => properties[name] = value;
        public float GetFloat(string name) => properties.TryGetValue(name, out object v) && v is float f ? f : 0;
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Texture> globalTextures = new Dictionary<string, Texture>();

        public static void SetGlobalTexture(string name, Texture value) => globalTextures[name] = value;

        /// <summary>The global texture of that name, or null if it was never set.</summary>
        public static Texture GetGlobalTexture(string name) => globalTextures.TryGetValue(name, out Texture t) ? t : null;

        internal static void ClearGlobals() => globalTextures.Clear();
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        /// <summary>Depth-buffer bits (0, 16 or 24).</summary>
        public int depth { get; set; }
    }

    /// <summary>Nothing is drawn: Blit has no pixels to copy.</summary>
    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    /// <summary>Editor debug drawing: nothing is drawn.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];

        internal Mesh Copy() => new Mesh { name = name, vertices = (Vector3[])vertices.Clone(), triangles = (int[])triangles.Clone() };
    }

    public sealed class MeshFilter : Component
    {
        [NonSerialized] private Mesh instance;

        public Mesh sharedMesh { get; set; }

        /// <summary>This filter's own copy of the shared mesh, made on first read.</summary>
        public Mesh mesh
        {
            get { return instance ?? (instance = sharedMesh != null ? sharedMesh.Copy() : new Mesh()); }
            set { instance = value; }
        }
    }

    public class Renderer : Component
    {
        [NonSerialized] private Material instance;

        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }

        /// <summary>This renderer's own copy of the shared material, made on first read.</summary>
        public Material material
        {
            get { return instance ?? (instance = sharedMaterial != null ? new Material(sharedMaterial) : new Material()); }
            set { instance = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public sealed class Sprite : Object
    {
        /// <summary>A placeholder sprite is 100 x 100 pixels.</summary>
        public Rect textureRect { get; set; } = new Rect(0, 0, 100, 100);
    }
}
