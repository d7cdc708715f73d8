/*
 * Bundles a mouse button ID with pointer and wheel sensitivity values so they can be passed around
 * as one settings value.
 */
using UnityEngine;

public struct MouseSettings
{
    public int mouseButtonID;
    public float pointerSensitivity;
    public float wheelSensitivity;

    public MouseSettings(int mouseButtonID, float pointerSensitivity, float wheelSensitivity)
    {
        this.mouseButtonID = mouseButtonID;
        this.pointerSensitivity = pointerSensitivity;
        this.wheelSensitivity = wheelSensitivity; 
    }
}
