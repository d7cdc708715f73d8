/// <summary>
/// 游戏类型
/// </summary>
public enum GameType {
    /// <summary>
    /// 默认
    /// </summary>
    Default = 0,
    /// <summary>
    /// 主游戏
    /// </summary>
    MainGames = 1,
    /// <summary>
    /// 迷你游戏
    /// </summary>
    MiniGames = 2,
}
