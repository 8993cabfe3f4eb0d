/*
 * Mesh effect that widens the gaps between the letters of a Text. ModifyMesh takes the triangle
 * stream, with six vertices per character, and has ModifyVertices shift each character right by
 * its position in the line times a spacing in pixels. It then rebuilds the mesh. The shift is
 * pulled back by an amount set by horizontal alignment, so centered and right-aligned lines stay
 * in place.
 */
using System.Collections.Generic;

namespace UnityEngine.UI {
    [AddComponentMenu("UI/Effects/Letter Spacing", 14)]
    public class LetterSpacing : BaseMeshEffect {
        [SerializeField] private float m_spacing;

        protected LetterSpacing() { }

        public float spacing {
            get { return m_spacing; }
            set {
                // An unchanged value skips marking the vertices dirty, so no mesh rebuild is
                // triggered.
                if (m_spacing == value)
                    return;
                m_spacing = value;
                if (this.graphic != null)
                    this.graphic.SetVerticesDirty();
            }
        }

        public void ModifyVertices(List<UIVertex> verts) {
            if (!IsActive())
                return;

            Text text = GetComponent<Text>();
            if (text == null) {
                Debug.LogWarning("LetterSpacing: Missing Text component");
                return;
            }
            
            string[] lines = text.text.Split('\n'); 
            // Spacing is a percentage of font size: spacing 10 at fontSize 40 gives 4 pixels per
            // character.
            float pixels = (spacing * text.fontSize)/100;
            float alignOffset = 0;
            int currentCharId = 0;
            Vector3 offset;

            switch(text.alignment) {
                case TextAnchor.LowerLeft:
                case TextAnchor.MiddleLeft:
                case TextAnchor.UpperLeft:
                    alignOffset = 0f;
                    break;
                case TextAnchor.LowerCenter:
                case TextAnchor.MiddleCenter:
                case TextAnchor.UpperCenter:
                    alignOffset = 0.5f;
                    break;
                case TextAnchor.LowerRight:
                case TextAnchor.MiddleRight:
                case TextAnchor.UpperRight:
                    alignOffset = 1f;
                    break;
            }

            for(int y = 0; y < lines.Length; y++) {
                string line = lines[y];
                // For a centered 5-character line at 4 pixels, 4·4·0.5 = 8, so offsets run -8, -4,
                // 0, 4, 8 and the line stays centered; right alignment keeps the last character
                // fixed.
                float alignLineOffset = (line.Length - 1) * pixels * alignOffset;
                for(int x = 0; x < line.Length; x++) {
                    int index = currentCharId * 6;
                    int index1 = currentCharId * 6 + 1;
                    int index2 = currentCharId * 6 + 2;
                    int index3 = currentCharId * 6 + 3;
                    int index4 = currentCharId * 6 + 4;
                    int index5 = currentCharId * 6 + 5;
                    // Stops as soon as the stream has fewer vertices than the characters counted,
                    // leaving the rest unshifted.
                    if(index3 > verts.Count - 1)
                        return;
                    // UIVertex is a struct, so each copy is moved and then written back into the
                    // list.
                    UIVertex v1 = verts[index];
                    UIVertex v2 = verts[index1];
                    UIVertex v3 = verts[index2];
                    UIVertex v4 = verts[index3];
                    UIVertex v5 = verts[index4];
                    UIVertex v6 = verts[index5];

                    offset = Vector3.right * (pixels * x - alignLineOffset);

                    v1.position += offset;
                    v2.position += offset;
                    v3.position += offset;
                    v4.position += offset;
                    v5.position += offset;
                    v6.position += offset;

                    verts[index] = v1;
                    verts[index1] = v2;
                    verts[index2] = v3;
                    verts[index3] = v4;
                    verts[index4] = v5;
                    verts[index5] = v6;

                    currentCharId++;
                }
                // The extra step counts the split-off newline as one six-vertex slot.
                currentCharId++;
            }
        }

        public override void ModifyMesh(VertexHelper vh) {
            if(!IsActive())
                return;
            List<UIVertex> verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);

            ModifyVertices(verts);

            vh.Clear();

            vh.AddUIVertexTriangleStream(verts);
        }
    }
}
