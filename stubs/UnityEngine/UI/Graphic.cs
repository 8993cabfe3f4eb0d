// Stand-in for Unity's UI graphics: Graphic with its mesh rebuild and mesh effects, Image, Text, VertexHelper, UIVertex.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// A UI element with a mesh. A dirty graphic is rebuilt after the frame's Update (or by
    /// Canvas.ForceUpdateCanvases): OnPopulateMesh fills a VertexHelper, then every active BaseMeshEffect on the
    /// object modifies it, and the result is kept in mesh.
    /// </summary>
    public abstract class Graphic : UIBehaviour
    {
        static readonly HashSet<Graphic> dirty = new HashSet<Graphic>(ReferenceEqualityComparer.Instance);

        [SerializeField] private Color m_Color = Color.white;

        static Graphic() { Frames.EngineTick += _ => RebuildDirty(); }

        public Color color { get { return m_Color; } set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); } }
        public RectTransform rectTransform => transform as RectTransform;

        /// <summary>Stand-in only: the mesh of the last rebuild (null before the first).</summary>
        [field: System.NonSerialized] public Mesh mesh { get; private set; }

        public virtual void SetVerticesDirty() => dirty.Add(this);

        protected override void OnEnable() => SetVerticesDirty();

        /// <summary>By default one quad of the element's rectangle.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            Rect r = rectTransform != null ? rectTransform.rect : new Rect(0, 0, 0, 0);
            vh.AddQuad(r.x, r.y, r.width, r.height);
        }

        static void RebuildDirty()
        {
            foreach (Graphic g in dirty.ToArray())
            {
                dirty.Remove(g);
                if (g != null && g.IsActive()) g.Rebuild();
            }
        }

        void Rebuild()
        {
            var vh = new VertexHelper();
            OnPopulateMesh(vh);
            foreach (Component c in gameObject.components.ToArray())
                if (c is BaseMeshEffect effect && effect.IsActive()) effect.ModifyMesh(vh);
            mesh = new Mesh { vertices = vh.Positions() };
        }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        [SerializeField] private Sprite m_Sprite;

        public Sprite sprite { get { return m_Sprite; } set { if (m_Sprite == value) return; m_Sprite = value; SetVerticesDirty(); } }

        /// <summary>Sizes the element to the sprite's pixel size.</summary>
        public void SetNativeSize()
        {
            if (sprite == null || rectTransform == null) return;
            rectTransform.sizeDelta = new Vector2(sprite.textureRect.width, sprite.textureRect.height);
            SetVerticesDirty();
        }
    }

    /// <summary>Text laid out in fixed cells: each character (newlines too) is a quad fontSize/2 wide, lines fontSize apart.</summary>
    public class Text : MaskableGraphic
    {
        [SerializeField] private string m_Text = "";
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;

        public virtual string text { get { return m_Text; } set { if (m_Text == (value ?? "")) return; m_Text = value ?? ""; SetVerticesDirty(); } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; SetVerticesDirty(); } }
        public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; SetVerticesDirty(); } }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            float w = fontSize * 0.5f, align = (int)alignment % 3 * 0.5f;
            string[] lines = text.Split('\n');
            for (int y = 0; y < lines.Length; y++)
            {
                float x0 = -lines[y].Length * w * align, top = -y * fontSize;
                for (int x = 0; x < lines[y].Length; x++) vh.AddQuad(x0 + x * w, top - fontSize, w, fontSize);
                if (y < lines.Length - 1) vh.AddQuad(x0 + lines[y].Length * w, top - fontSize, 0, fontSize);
            }
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        protected BaseMeshEffect() { }

        /// <summary>The Graphic on the same object, or null.</summary>
        protected Graphic graphic => GetComponent<Graphic>();

        protected override void OnEnable() { if (graphic != null) graphic.SetVerticesDirty(); }
        protected override void OnDisable() { if (graphic != null) graphic.SetVerticesDirty(); }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    /// <summary>Vertices and triangle indices of a UI mesh being built.</summary>
    public class VertexHelper
    {
        readonly List<UIVertex> verts = new List<UIVertex>();
        readonly List<int> indices = new List<int>();

        public void Clear() { verts.Clear(); indices.Clear(); }

        /// <summary>Four corners (bottom-left, top-left, top-right, bottom-right) as two triangles.</summary>
        internal void AddQuad(float x, float y, float width, float height)
        {
            int start = verts.Count;
            foreach (Vector2 p in new[] { new Vector2(x, y), new Vector2(x, y + height), new Vector2(x + width, y + height), new Vector2(x + width, y) })
                verts.Add(new UIVertex { position = p });
            indices.AddRange(new[] { start, start + 1, start + 2, start + 2, start + 3, start });
        }

        /// <summary>The triangle stream: three vertices per triangle.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in indices) stream.Add(verts[i]);
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            foreach (UIVertex v in verts) { indices.Add(this.verts.Count); this.verts.Add(v); }
        }

        internal Vector3[] Positions() => verts.Select(v => v.position).ToArray();
    }
}
