/// <summary>
///  寻路类型
/// </summary>
public enum PathfindingType {
    /// <summary>
    ///  默认
    /// </summary>
    Default = 0,
    /// <summary>
    ///  类型1
    /// </summary>
    Type1 = 1,
    /// <summary>
    ///  类型2
    /// </summary>
    Type2 = 2,
    /// <summary>
    ///  类型3
    /// </summary>
    Type3 = 3,
    /// <summary>
    ///  类型4
    /// </summary>
    Type4 = 4,
}
