/*
 * Computes an experience reward and passes it to onReward as a string: the chapter's configured
 * outputExpValue (0 when no config is found), plus the exp of one random bath supply if it is in
 * stock and its Use call succeeds.
 */
using UnityEngine;

/// <summary>
/// 学员在设备上的互动：随机取一种洗浴用品，有库存就用掉一个；奖励的经验是章节的基础经验（outputExpValue）加上这种用品的经验。
/// </summary>
public class ConsumerInteractiveGame : MonoBehaviour
{
    public void Play(Handlers onReward)
    {
        ConfigValueBase config = ConfigValueBase.Tem("outputExpValue:" + SingletonBehaviour<ChapterManager>.inst.GetCurChapterID);
        // Example: baseValue 10 with an item worth 5 exp gives "15"; with no config and no usable
        // item the reward is "0".
        decimal exp = config != null ? (decimal)config.baseValue : 0;

        Cultivate.ItemData_WashBathThings item = SingletonBehaviour<Cultivate.CultivateManager>.inst.RandomGetWashBathThingsItemData();
        // The && chain short-circuits, so Use is only tried on a non-null item with stock, and the
        // item's exp is added only when Use returns true.
        if (item != null && item.CurNumber > 0 && item.Use(null))
        {
            exp += AuHelper.ToDecimal(item.GetExp);
        }

        if (onReward != null)
        {
            onReward(exp.ToString());
        }
    }

    public void Kill()
    {
        // Destroy(this) removes only this component, not its GameObject.
        Destroy(this);
    }
}
