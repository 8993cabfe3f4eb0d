/*
 * A UI Graphic whose mesh is always cleared, so it draws nothing.
 */
using UnityEngine.UI;

public class EmptyGraphic : Graphic {
    protected override void OnPopulateMesh(VertexHelper vh) {
        vh.Clear();
    }
}
