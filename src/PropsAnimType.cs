/// <summary>
///  道具动画类型
/// </summary>
public enum PropsAnimType {
    /// <summary>
    ///  默认
    /// </summary>
    Default = 1,
    /// <summary>
    ///  道具_1
    /// </summary>
    Props_1 = 2,
    /// <summary>
    ///  道具_2
    /// </summary>
    Props_2 = 3,
    /// <summary>
    ///  道具_3
    /// </summary>
    Props_3 = 4,
    /// <summary>
    ///  道具_4
    /// </summary>
    Props_4 = 5,
    /// <summary>
    ///  道具_5
    /// </summary>
    Props_5 = 6,
    /// <summary>
    ///  道具_6
    /// </summary>
    Props_6 = 7,
    /// <summary>
    ///  道具_7
    /// </summary>
    Props_7 = 8,
    /// <summary>
    ///  道具_8
    /// </summary>
    Props_8 = 9,
    /// <summary>
    ///  道具_9
    /// </summary>
    Props_9 = 10,
    /// <summary>
    ///  道具_10
    /// </summary>
    Props_10 = 11,
}
