// Stand-in for Unity's rendering types: Camera (real projection), Canvas, CanvasGroup, Material, Shader, textures, meshes, renderers, Sprite, Gizmos.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum FilterMode { Point, Bilinear }

    [Flags]
    public enum DepthTextureMode { None = 0, Depth = 1 }

    public sealed class Camera : Behaviour
    {
        private float? fixedAspect;

        public float fieldOfView { get; set; } = 60;
        public float nearClipPlane { get; set; } = 0.3f;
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

        /// <summary>Viewport (0..1 on screen) and z = distance in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = p.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector3(0.5f + p.x / (2 * h * aspect), 0.5f + p.y / (2 * h), p.z);
        }
    }

    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> properties = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => properties[name] = value;
        public float GetFloat(string name) => properties.TryGetValue(name, out float f) ? f : 0;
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
        public int width { get; protected set; }
        public int height { get; protected set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
    }

    /// <summary>A blank picture of the given size.</summary>
    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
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
        public int depth { get; }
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
        public Vector3[] vertices { get; internal set; } = new Vector3[0];
    }

    public sealed class MeshFilter : Component
    {
        [NonSerialized] private Mesh instance;

        /// <summary>This filter's own mesh, made on first read (there is no shared mesh to copy).</summary>
        public Mesh mesh => instance ?? (instance = new Mesh());
    }

    public class Renderer : Component
    {
        [NonSerialized] private Material instance;

        public bool enabled { get; set; } = true;

        /// <summary>This renderer's own material, made on first read (there is no shared material to copy).</summary>
        public Material material => instance ?? (instance = new Material());
    }

    public class MeshRenderer : Renderer { }

    public sealed class Sprite : Object
    {
        /// <summary>A placeholder sprite is 100 x 100 pixels.</summary>
        public Rect textureRect { get; private set; } = new Rect(0, 0, 100, 100);

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { textureRect = rect };
    }
}
