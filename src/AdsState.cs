/// <summary>
///  广告状态 
/// </summary>
public enum AdsState {
    /// <summary>
    ///  默认
    /// </summary>
    Default = 0,
    /// <summary>
    ///  开始
    /// </summary>
    Start = 1,
    /// <summary>
    ///  显示
    /// </summary>
    Show = 2,
    /// <summary>
    ///  激活
    /// </summary>
    Active = 3,
    /// <summary>
    ///  CD
    /// </summary>
    CD = 4,
    /// <summary>
    ///  等待中
    /// </summary>
    Waiting = 5,
}
