/*
 * Relays the two animation-event callbacks on this Animator's object to C# subscribers, raising
 * onEvent or onSecondEvent and skipping either when nobody subscribed.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(Animator))]
public class AnimationEventWrapper : MonoBehaviour {

    public event Action onEvent;
    public event Action onSecondEvent;


    void OnAnimationEvent() {
        if (onEvent != null)
            onEvent();
    }

    void OnAnimationSecondEvent() {
        if (onSecondEvent != null)
            onSecondEvent();
    }
}
