/*
 * Each frame copies field of view and near clip plane from cameraToCopy, which must be assigned,
 * onto this camera.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CopyCamera : MonoBehaviour {

    public Camera cameraToCopy;

    private Camera camera;

    void Start () {
        camera = GetComponent<Camera>();
    }
	
	void Update () {
        camera.fieldOfView = cameraToCopy.fieldOfView;
        camera.nearClipPlane = cameraToCopy.nearClipPlane;
    }
}
