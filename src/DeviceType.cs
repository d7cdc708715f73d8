/// <summary>
///  设备类型
/// </summary>
public enum DeviceType {
    /// <summary>
    /// 默认
    /// </summary>
    Default = 0,
    /// <summary>
    /// 淋浴 
    /// </summary>
    Shower = 1,
    /// <summary>
    /// 浴缸
    /// </summary>
    Baths = 2,
}
