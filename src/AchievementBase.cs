using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One achievement: its ConfigAchievement stages are claimed in order, and the index of the next
/// stage is saved. Progress is read from what the game already counts: wheel spins, watched ads,
/// and the unlocked tutors and disciples with their levels.
/// </summary>
public class AchievementBase
{
    public CommonEnum.AchievementType type;

    private List<ConfigAchievement> configs;
    private int progress;

    private string DataKey { get { return DataName.AchievementGetRewardProgress + type; } }

    public AchievementBase(CommonEnum.AchievementType type)
    {
        this.type = type;
        configs = ConfigAchievement.Lis(type.ToString());
        if (DataManager.inst.GetData(DataKey, out string value))
        {
            int.TryParse(value, out progress);
        }
    }

    /// <summary> All stages claimed. </summary>
    public bool IsComplete { get { return progress >= configs.Count; } }

    /// <summary> The stage being worked on; the last one once all are claimed. </summary>
    public ConfigAchievement GetCurRewardConfig { get { return configs[Mathf.Min(progress, configs.Count - 1)]; } }

    public CommonEnum.MoneyType GetRewardType
    {
        get { return (CommonEnum.MoneyType)Enum.Parse(typeof(CommonEnum.MoneyType), GetCurRewardConfig.rewardType); }
    }

    public string GetCurItemName { get { return ConfigManager.inst.GetLanguage(GetCurRewardConfig.targetID + "Name"); } }

    public int GetCurTargetValue { get { return GetCurRewardConfig.targetValue; } }

    public int GetCurValue
    {
        get
        {
            switch (type)
            {
                case CommonEnum.AchievementType.TurntableNumber:
                    return ChapterManager.inst.GetTurntableTotalNumber;
                case CommonEnum.AchievementType.WatchAdsNumber:
                    return AuAdsManager.inst.GetWatchAdsTotalNumber;
            }
            // Unlock and upgrade stages look at the target among the unlocked tutors and disciples.
            ConsumerAttribute target = ConsumerManager.inst.UnlockConsumer.Find(value => value.soleID == GetCurRewardConfig.targetID);
            if (target == null)
                return 0;
            return type == CommonEnum.AchievementType.UnlockTutor || type == CommonEnum.AchievementType.UnlockConsumer ? 1 : target.GetLevel;
        }
    }

    public bool IsCanGetReward { get { return !IsComplete && GetCurValue >= GetCurTargetValue; } }

    /// <summary>
    /// Pays the current stage and moves to the next. id is the stage key, or on failure the tip
    /// to show.
    /// </summary>
    public bool GetReward(out string id)
    {
        if (!IsCanGetReward)
        {
            id = ConfigManager.inst.GetLanguage("notGet");
            return false;
        }
        ConfigAchievement config = GetCurRewardConfig;
        id = config.key;
        if (GetRewardType == CommonEnum.MoneyType.Token)
        {
            ChapterManager.inst.AddToken(config.rewardValue, CommonEnum.MT_source_GetDiamond.Gift, config.key);
        }
        else
        {
            ChapterManager.inst.GetCurChapterControl.AddCoin = config.rewardValue;
        }
        progress++;
        DataManager.inst.SaveData(DataKey, progress.ToString());
        EventManager.inst.Dispatch("Flush_Red_Dot_UI", CommonEnum.RedDotSystemType.Achievement);
        return true;
    }
}
