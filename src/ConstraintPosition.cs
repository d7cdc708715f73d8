/*
 * Keeps the object at targetPosition by rewriting its world or local position in LateUpdate, which
 * runs after the frame's Update and animation, so anything that moved it earlier in the frame is
 * undone. Action stores both fields and applies them at once instead of waiting for the frame end.
 */
using UnityEngine;

/// <summary>
/// 把所在物体钉在一个位置上（世界坐标 Position 或本地坐标 LocalPosition），每帧动画之后再放回去。
/// </summary>
public class ConstraintPosition : MonoBehaviour
{
    public enum ConstraintType
    {
        LocalPosition,
        Position,
    }

    public ConstraintType constraintType = ConstraintType.LocalPosition;
    public Vector3 targetPosition;

    public void Action(ConstraintType constraintType, Vector3 targetPosition)
    {
        this.constraintType = constraintType;
        this.targetPosition = targetPosition;
        LateUpdate();
    }

    public void Action(ConstraintType constraintType, ChapterData.CommonPointData pointData)
    {
        // Takes pointData.position_Root as the target, so pointData must not be null.
        Action(constraintType, pointData.position_Root);
    }

    private void LateUpdate()
    {
        if (constraintType == ConstraintType.Position)
        {
            transform.position = targetPosition;
        }
        else
        {
            transform.localPosition = targetPosition;
        }
    }
}
