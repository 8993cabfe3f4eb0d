/*
 * Holds a UnityEvent for the Inspector, then removes this component on Awake.
 */
using UnityEngine;
using UnityEngine.Events;

public class MethodCaller : MonoBehaviour {

    public UnityEvent call;

    private void Awake() {
        Destroy(this);
    }
}
