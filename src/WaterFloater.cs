using UnityEngine;
using UnityEngine.UI;

public class WaterFloater : MonoBehaviour {
    public float test;
    public float _Frq = 1.0f;
    public float _Speed = 1.0f;
    public float _Amp = 1f;
    public float lTime = 0;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {
        lTime += Time.deltaTime;
       // _Frq acts as a phase offset; one cycle takes 2π/_Speed seconds, about 6.3 at speed 1.
       // Only the change of the offset is added, so the height bobs by _Amp around where it started.
       float lastTest = test;
       test= _Amp * Mathf.Sin(_Frq + lTime * _Speed);
        transform.position += new Vector3(0, test - lastTest, 0);
    }
}
