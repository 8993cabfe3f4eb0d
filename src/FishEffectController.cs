/*
 * Drives two float properties on the object's material each frame. Space (only when idle) or
 * StartAnimate sets animate to 1, and _TimeD then rises as 1 - animate while animate drains at 0.6
 * per second, about 1.7 s; _EffectLerp decays from 1 to 0 over 2 s after StartLerp.
 */
using UnityEngine;
using DG.Tweening;

public class FishEffectController: MonoBehaviour
{
    float animate = 0;
    float lerp = 1;
    Renderer rend;

    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Space) && animate == 0)
        {
            animate++;
        }

        if (animate > 0)
        {
            rend.material.SetFloat("_TimeD", 1 - animate);
            animate -= Time.deltaTime *0.6f;
        }
        else
        {
            // Clamps the overshoot below zero so the exact == 0 test for Space can pass again.
            animate = 0;
        }

        if (lerp > 0)
        {
            lerp -= Time.deltaTime * 0.5f;
        }
        else
        {
            lerp = 0;
        }
        rend.material.SetFloat("_EffectLerp", lerp);
    }

    public void StartAnimate()
    {
        animate = 1;
    }
    
    public void StartLerp()
    {
        lerp = 1;
    }
}
