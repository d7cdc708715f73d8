/// <summary>
///  洗浴用品动画类型
/// </summary>
public enum WashBathThingsAnimType {
    /// <summary>
    ///  默认
    /// </summary>
    Default = 1,
    /// <summary>
    ///  洗浴用品_1
    /// </summary>
    WashBathThings_1 = 2,
    /// <summary>
    ///  洗浴用品_2
    /// </summary>
    WashBathThings_2 = 3,
    /// <summary>
    ///  洗浴用品_3
    /// </summary>
    WashBathThings_3 = 4,
    /// <summary>
    ///  洗浴用品_4
    /// </summary>
    WashBathThings_4 = 5,
    /// <summary>
    ///  洗浴用品_5
    /// </summary>
    WashBathThings_5 = 6,
    /// <summary>
    ///  洗浴用品_6
    /// </summary>
    WashBathThings_6 = 7,
    /// <summary>
    ///  洗浴用品_7
    /// </summary>
    WashBathThings_7 = 8,
    /// <summary>
    ///  洗浴用品_8
    /// </summary>
    WashBathThings_8 = 9,
    /// <summary>
    ///  洗浴用品_9
    /// </summary>
    WashBathThings_9 = 10,
    /// <summary>
    ///  洗浴用品_10
    /// </summary>
    WashBathThings_10 = 11,
    /// <summary>
    ///  配置缺失时的动画
    /// </summary>
    Wramblue = 12,
}
