/*
 * Logs the vertex count of the attached mesh from the component's context menu.
 */
using UnityEngine;

public class TestMesh : MonoBehaviour {

    [ContextMenu("test")]
	void Test () {
        Mesh m = transform.GetComponent<MeshFilter>().mesh;
        Debug.Log(m.vertices.Length);
    }
}
