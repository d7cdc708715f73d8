/// <summary>
///  过渡 
/// </summary>
public enum Transition {
    /// <summary>
    ///  空转换
    /// </summary>
    NullTransition = 0,

    /// <summary>
    ///  看见玩家
    /// </summary>
    SawPlayer = 1,

    /// <summary>
    ///  遗失玩家
    /// </summary>
    LostPlayer = 2,
}
