using UnityEngine;

public class resetRotation : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        // Reapplied every frame, which cancels any rotation coming from parents or animations.
        transform.rotation = Quaternion.identity;
    }
}
