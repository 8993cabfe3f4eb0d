/*
 * Drives the material float _SomeFloat: Space sets it to 1, and it then falls by Speed per second
 * to zero, so Speed 2 reaches zero in half a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWaterRipples : MonoBehaviour {
    public float _SomeFloat = 0;
    public float Speed = 0;
    public Renderer rend;

    void Start() {
        rend = GetComponent<Renderer>();
    }

    void Update() {
        if (_SomeFloat>0) {
            _SomeFloat -= Time.deltaTime*Speed;
        }
        else if (_SomeFloat < 0) {
            // Clears any overshoot below zero left by the previous frame's subtraction.
            _SomeFloat = 0;
        }
        if (Input.GetKey(KeyCode.Space)) {
            _SomeFloat = 1;
        }
        rend.material.SetFloat("_SomeFloat", _SomeFloat);
    }
}
