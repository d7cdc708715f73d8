/// <summary>
///  广告类型
/// </summary>
public enum AdsType {
    /// <summary>
    ///  默认
    /// </summary>
    Default = 0,
    /// <summary>
    ///  免广告大礼包
    /// </summary>
    GiftBag = 1,
    /// <summary>
    ///  直接获取硬币或token
    /// </summary>
    DirectGetCoinOrToken = 2,
    /// <summary>
    ///  加速
    /// </summary>
    SpeedUp = 3,
    /// <summary>
    ///  经验翻倍
    /// </summary>
    ExpUp = 4,
}
