/// <summary>
///  AB测试类型
/// </summary>
public enum ABTestType {
    /// <summary>
    /// ABTest-类型-A
    /// </summary>
    A = 1190,
    /// <summary>
    /// ABTest-类型-B
    /// </summary>
    B = 1191,
    /// <summary>
    /// ABTest-类型-C
    /// </summary>
    C = 1192,
};
