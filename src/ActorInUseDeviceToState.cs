/// <summary>
///  演员 - 正被用在设备 - 对应于状态
/// </summary>
public enum ActorInUseDeviceToState {
    /// <summary>
    ///  默认
    /// </summary>
    Default = 1,
    /// <summary>
    ///  等待点击
    /// </summary>
    WaitToClick = 2,
    /// <summary>
    ///  闲置
    /// </summary>
    Idel = 3,
    /// <summary>
    ///  CD
    /// </summary>
    CD = 4,
};
