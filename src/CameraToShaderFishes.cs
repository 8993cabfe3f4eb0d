/*
 * Renders this camera into a render texture the size of the main camera and publishes it as the
 * global shader texture _GlobalFishTex, reusing that texture if it already exists.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraToShaderFishes : MonoBehaviour
{

    private Camera _camera;
    private string _globalTextureName = "_GlobalFishTex";
    public int _downResFactor = 0;
    public Camera _mainCamera;
    private int height;
    private int width;

    private void Start()
    {
        _camera = GetComponent<Camera>();

        // If the global texture is already set, it becomes this camera's target instead of a new
        // one being made; the as cast yields null when it is not a RenderTexture.
        Texture tex = Shader.GetGlobalTexture(_globalTextureName);
        if (tex == null)
        {
            GenerateTex();
        }
        else
        {
            _camera.targetTexture = tex as RenderTexture;
        }
    }

    void GenerateTex()
    {
        height = _mainCamera.pixelHeight;
        width = _mainCamera.pixelWidth;
        _camera.targetTexture = new RenderTexture(width, height, 24);
        // Point filtering samples texels without blending neighbours.
        _camera.targetTexture.filterMode = FilterMode.Point;
        Shader.SetGlobalTexture(_globalTextureName, _camera.targetTexture);
    }
}
