/// <summary>
///  培养类型
/// </summary>
public enum CultivateType {
    /// <summary>
    /// 默认
    /// </summary>
    Default = 0,
    /// <summary>
    /// 装备
    /// </summary>
    Equipment = 1,
    /// <summary>
    /// 装饰
    /// </summary>
    Decoration = 2,
    /// <summary>
    /// 道具
    /// </summary>
    Props = 3,
    /// <summary>
    /// 洗浴用品
    /// </summary>
    WashBathThings = 4,
}
