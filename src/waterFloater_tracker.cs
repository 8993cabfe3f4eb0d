using UnityEngine;
using UnityEngine.UI;

public class waterFloater_tracker : MonoBehaviour {
    public Transform LineTarget;
    public Vector3 targetDir;
    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        // TransformPoint(Vector3.zero) is the target's world position.
        targetDir = LineTarget.TransformPoint(Vector3.zero) - transform.position;
        transform.rotation = Quaternion.LookRotation(targetDir);
    }
}
