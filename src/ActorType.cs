/// <summary>
/// 演员类型
/// </summary>
public enum ActorType {
    /// <summary>
    /// 默认
    /// </summary>
    Default = 1,
    /// <summary>
    /// 普通
    /// </summary>
    Common = 2,
    /// <summary>
    /// NPC
    /// </summary>
    Npc = 3,
}
