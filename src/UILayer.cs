/// <summary>
///  UI层级
/// </summary>
public enum UILayer {
    /// <summary>
    ///  默认
    /// </summary>
    Default = 0,

    /// <summary>
    ///  底部层-100
    /// </summary>
    Bottom = 100,
    /// <summary>
    ///  中间层-200
    /// </summary>
    Centre = 200,
    /// <summary>
    ///  顶部层-300
    /// </summary>
    Top = 300,
    /// <summary>
    ///  指导层-400
    /// </summary>
    Guide = 400,
    /// <summary>
    ///  网络未能接入层-500
    /// </summary>
    NetworkNotReachable = 500,
    /// <summary>
    ///  加载层-600
    /// </summary>
    Loading = 600,
    /// <summary>
    ///  系统层-700
    /// </summary>
    System = 700,
}
