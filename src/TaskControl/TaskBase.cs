/*
 * Checks task progress and pays task rewards. GetIsCanGet compares a level with the value in the
 * current task's config row. For ChapterLevel tasks the level is the chapter level; for other task
 * types it is the level of a named chapter attribute. GetReward adds coins to the current chapter,
 * while a Token reward returns success without changing anything here.
 */
using Config;
using UnityEngine;

namespace TaskControl
{
    public class TaskBase
    {
        /// <summary>
        /// The parameterless constructor leaves this at the enum's default, so the attribute path
        /// is used unless that default is ChapterLevel.
        /// </summary>
        private CommonEnum.TaskType type;

        public int GetCurLevel(string chapterAttributeKey)
        {
            var level = 0;
            // For any type other than ChapterLevel, the level comes from the named attribute, and
            // a missing key logs an error and gives 0.
            if (type != CommonEnum.TaskType.ChapterLevel)
            {
                var attributeDic = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.GetAttributeInfoDic;
                if (attributeDic.TryGetValue(chapterAttributeKey, out var config))
                {
                    level = config.level;
                }
                else
                {
                    Debug.LogError("<" + chapterAttributeKey + "> 查找 <ChapterAttribute > 失败");
                    return 0;
                }

            }
            else
            {
                var cur = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;
                // With no current chapter, the level stays 0.
                if (cur != null)
                {
                    level = cur.GetLevel;
                }
            }
            return level;
        }

        /// <summary>
        /// False once all tasks are complete, or when no config row exists for the current progress
        /// index (index 3 is looked up as "3"). For example, level 4 against a value of 5 gives
        /// false.
        /// </summary>
        public virtual bool GetIsCanGet(string chapterAttributeKey)
        {
            if (SingletonBehaviour<TaskManager>.inst.IsComplete)
            {
                return false;
            }

            var level = GetCurLevel(chapterAttributeKey);
            var key = SingletonBehaviour<TaskManager>.inst.GetCurTaskProgressIndex.ToString();
            if (!SingletonBehaviour<TaskManager>.inst.TryTaskConfig(key, out var data))
            {
                return false;
            }

            return level >= data.value;
        }

        public TaskBase()
        {
        }

        public TaskBase(CommonEnum.TaskType type)
        {
            this.type = type;
        }

        /// <summary>
        /// A null or empty amount is rejected before any reward is paid. For Coin, the string goes
        /// unchanged to the current chapter's AddCoin setter.
        /// </summary>
        public bool GetReward(CommonEnum.MoneyType curRewardType, string targetValue)
        {
            if (string.IsNullOrEmpty(targetValue))
            {
                Debug.LogError("<Type: " + curRewardType.ToString() + ">    <targetValue: " + targetValue + ">任务奖励领取失败");
                return false;
            }

            switch (curRewardType)
            {
                case CommonEnum.MoneyType.Coin:
                    SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.AddCoin = targetValue;
                    return true;
                case CommonEnum.MoneyType.Token:
                    return true;
                default:
                    Debug.LogError("<Type: " + curRewardType.ToString() + ">    <targetValue: " + targetValue + ">任务奖励领取失败");
                    return false;
            }
        }
    }
}
