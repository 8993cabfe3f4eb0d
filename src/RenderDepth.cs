using UnityEngine;

public class RenderDepth : MonoBehaviour {
    private void OnEnable() {
        // Set in OnEnable so each re-enable turns the depth texture back on for shaders.
        GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
    }

    void Start() {

    }

    void Update() {

    }
}
