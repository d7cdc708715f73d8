/// <summary>
///  配置语言类型
/// </summary>
public enum ConfigLanguageType {
    /// <summary>
    /// 默认
    /// </summary>
    Default =0,
    /// <summary>
    /// 中文
    /// </summary>
    Chinese =1,
    /// <summary>
    /// 英文
    /// </summary>
    English =2,
}
