/// <summary>
///  AppsFlyerEvent类型
/// </summary>
public enum AppsFlyerEventType {
    /// <summary>
    /// 默认
    /// </summary>
    Default=0,
    /// <summary>
    /// lions
    /// </summary>
    Lions =1,
    /// <summary>
    /// modoo
    /// </summary>
    Modoo =2,
}
