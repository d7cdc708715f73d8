/// <summary>
///  游戏状态 
/// </summary>
public enum GameState {
    /// <summary>
    ///  默认
    /// </summary>
    Default = 0,
    /// <summary>
    ///  初始化
    /// </summary>
    Init = 1,
    /// <summary>
    ///  开始
    /// </summary>
    Play = 2,
    /// <summary>
    ///  暂停
    /// </summary>
    Pause = 3,
    /// <summary>
    ///  继续
    /// </summary>
    Continue = 4,
    /// <summary>
    ///  结束
    /// </summary>
    Stop = 5,
}
