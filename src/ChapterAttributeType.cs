/// <summary>
///  章节属性类型
/// </summary>
public enum ChapterAttributeType
{
    /// <summary>
    /// No values are given, so the members count up from 0 in this order.
    /// </summary>
    Training,
    Coursewere,
    VendingOutput,
    ReduceConsumeTime,
    WakeUpTime,
    ExpandArea,
}
