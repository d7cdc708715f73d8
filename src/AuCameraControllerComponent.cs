/*
 * Pans this camera inside its own view plane so that a world point lies on its line of sight, and
 * sets the orthographic size to focusSize. RefreshPosition restores the local position and size
 * captured in Awake, so Awake must run before either call. Size changes only when a Camera
 * component is present.
 */
using UnityEngine;

/// <summary>
/// 游戏相机（GameCamera 的 GameObject/Camera）：选中养成物品时相机平移到正对它并拉近，RefreshPosition 回到初始的位置和大小。
/// </summary>
public class AuCameraControllerComponent : MonoBehaviour
{
    /// <summary> 拉近后的大小，同 TouchCamera 的最小值 </summary>
    public float focusSize = 6;

    private Camera curCamera;
    private Vector3 initLocalPosition;
    private float initSize;

    private void Awake()
    {
        curCamera = GetComponent<Camera>();
        initLocalPosition = transform.localPosition;
        if (curCamera)
        {
            initSize = curCamera.orthographicSize;
        }
    }

    /// <summary>
    /// 在相机自己的平面里平移，让目标点落在视线中心
    /// </summary>
    public void SetPositionAndScale(Vector3 targetPosition)
    {
        Vector3 offset = targetPosition - transform.position;
        // The part of the offset along forward is removed, so only the in-plane move is applied.
        // For example, forward (0,0,1) and offset (3,2,10) move the camera by (3,2,0).
        transform.position += offset - transform.forward * Vector3.Dot(offset, transform.forward);
        if (curCamera)
        {
            curCamera.orthographicSize = focusSize;
        }
    }

    public void RefreshPosition()
    {
        transform.localPosition = initLocalPosition;
        if (curCamera)
        {
            curCamera.orthographicSize = initSize;
        }
    }
}
