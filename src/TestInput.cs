/*
 * Draws two debug lines along the object's forward direction every frame: a yellow ray scaled by
 * multi and a blue line of length multi.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TestInput : MonoBehaviour {

    public float multi = 1;

    private void Update() {
        Test();
    }

    void Test() {
        Debug.DrawRay(transform.position, transform.forward*multi , Color.yellow);
        Debug.DrawLine(transform.position, transform.position + transform.forward.normalized*multi, Color.blue);
    }
}
