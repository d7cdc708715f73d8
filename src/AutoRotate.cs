/*
 * Turns its object every frame about a local axis by speed × frame time degrees. StartRotate sets
 * both values at once.
 */
using UnityEngine;

/// <summary>
/// 绕给定的轴匀速自转，speed 为每秒的角度。
/// </summary>
public class AutoRotate : MonoBehaviour
{
    public float speed;
    public Vector3 axis = Vector3.up;

    public void StartRotate(float speed, Vector3 axis)
    {
        this.speed = speed;
        this.axis = axis;
    }

    private void Update()
    {
        transform.localRotation *= Quaternion.AngleAxis(speed * Time.deltaTime, axis);
    }
}
