/*
 * Builds one AchievementBase for every value of CommonEnum.AchievementType the first time the
 * dictionary is read, then keeps returning those same objects. Each AchievementBase reads its
 * saved stage in its constructor, so that save read happens on this first access and not when the
 * manager starts.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Holds one AchievementBase per CommonEnum.AchievementType, built on first use.
/// </summary>
public class AchievementManager : SingletonBehaviour<AchievementManager>
{
    private Dictionary<CommonEnum.AchievementType, AchievementBase> achievementControlDic;

    public Dictionary<CommonEnum.AchievementType, AchievementBase> GetAchievementControlDic
    {
        get
        {
            if (achievementControlDic == null)
            {
                achievementControlDic = new Dictionary<CommonEnum.AchievementType, AchievementBase>();
                foreach (CommonEnum.AchievementType type in Enum.GetValues(typeof(CommonEnum.AchievementType)))
                {
                    achievementControlDic.Add(type, new AchievementBase(type));
                }
            }
            return achievementControlDic;
        }
    }
}
