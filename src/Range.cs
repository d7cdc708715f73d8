/*
 * Holds a min and max float pair as one value.
 */
using UnityEngine;

public struct Range
{
    public float min;
    public float max;

    public Range (float min, float max)
    {
        this.min = min;
        this.max = max;
    }
}
