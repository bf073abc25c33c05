using UnityEngine;
using System;

public class NotificationAnimation : MonoBehaviour {

    public float Speed = 4;

    // While enabled, the object's scale pulses 10% around its normal size.
    void Update()
    {
        float scale = 1 + 0.1f * (float)Math.Sin(Time.time * Speed);
        transform.localScale = new Vector3(scale, scale, 1);
    }
}
