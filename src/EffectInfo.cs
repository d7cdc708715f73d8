using UnityEngine;
/// <summary>
/// 代表效果的实体信息类
/// </summary>
public class EffectInfo
{
    /// <summary>
    /// 自定义信息文本值
    /// </summary>
    public string message;
    /// <summary>
    /// 展示的时间
    /// </summary>
    public float showTime;
    /// <summary>
    /// 代表的预制体名字
    /// </summary>
    public string prefabName;
    /// <summary>
    /// 目标位置信息
    /// </summary>
    public Vector3 targetPosition;
    /// <summary>
    /// 目标角度
    /// </summary>
    public Quaternion targetRotation;
}
