/*
 * Renders this camera into a render texture sized down from the main camera's pixel size, and
 * publishes it as the global shader texture named by _globalTextureName.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraImageToShader : MonoBehaviour
{
    private Camera _camera;
    public Camera _mainCamera;
    public int _downResFactor=1;
    public string _globalTextureName = "_GlobalReflectionTex";
    private int height;
    private int widith;

    private void Start()
    {
        _camera=GetComponent<Camera>();
        GenerateTex();
    }

    void GenerateTex()
    {
        // Each step of _downResFactor halves the size: with the default of 1, a 1920x1080 main
        // camera gives a 960x540 texture.
        height = _mainCamera.pixelHeight >> _downResFactor;
        widith = _mainCamera.pixelWidth >> _downResFactor;
        _camera.targetTexture = new RenderTexture(widith, height, 16);
        _camera.targetTexture.filterMode = FilterMode.Bilinear;
        Shader.SetGlobalTexture(_globalTextureName, _camera.targetTexture);
    }
}
