/*
 * Prop item whose name, icon, costs, maximum level and display condition come from the props
 * config row looked up by configID, which stays equal to uid. It has no scene model, so
 * GetModelPosition is zero and GetModelName is null. Unlock and Upgrade save the flag and level
 * through the base keys, pass the cost to the chapter's MinusCoin and then invoke the callback.
 * GetState follows the equipment order, but its CanShowBtn gate applies to every resulting state
 * and compares the chapter level against a single number.
 */
using UnityEngine;

using Config;
using System.Linq;
using UICultivate;
using System;

namespace Cultivate
{
    /// <summary>
    /// 道具
    /// </summary>
    [System.Serializable]
    public class ItemData_Props : ItemDataBase
    {
        /// <summary>
        /// Keeps soleID and configID equal to uid, so the data keys and config lookups share one
        /// id.
        /// </summary>
        public ItemData_Props(string uid) : base(uid)
        {

        }

        #region  对应UI显示的数据获取

        /// <summary>
        /// Leaves icon null when the row is missing, so the lookup repeats on the next read.
        /// </summary>
        public override string GetIcon
        {
            get
            {
                if (string.IsNullOrEmpty(icon))
                {
                    var obj = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateProps(configID);
                    icon = obj?.iconName;
                }
                return icon;
            }
        }

        /// <summary>
        /// Stays -1 when no row exists, which makes GetState treat any loaded level as maximal.
        /// </summary>
        public override int GetMaxLevel
        {
            get
            {
                if (maxLevel == -1)
                {
                    t_CultivateProps result = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateProps(configID);
                    if (result != null)
                    {
                        maxLevel = result.maxLevel;
                    }
                }
                return maxLevel;
            }
        }

        public override string GetUnlockNeedValue
        {
            get
            {
                if (string.IsNullOrEmpty(unlockNeedValue))
                {
                    t_CultivateProps result = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateProps(configID);
                    if (result != null)
                    {
                        unlockNeedValue = result.unlockBase.ToString();
                    }
                }
                return unlockNeedValue;
            }
        }

        /// <summary>
        /// Cost is level * upgradeNeedBase * upgradeNeedUp, e.g. level 2, base 50, up 2 gives 200.
        /// It is cached in upgradeNeedValue until Upgrade resets it.
        /// </summary>
        public override string GetUpgradeNeedValue
        {
            get
            {
                if (string.IsNullOrEmpty(upgradeNeedValue))
                {
                    t_CultivateProps result = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateProps(configID);
                    if (result != null)
                    {
                        float lastUpgradeNeedValue = this.GetLevel * result.upgradeNeedBase * result.upgradeNeedUp;
                        upgradeNeedValue = lastUpgradeNeedValue.ToString();
                    }
                }
                return upgradeNeedValue;
            }
        }

        public override string GetName
        {
            get
            {
                if (string.IsNullOrEmpty(showName))
                {
                    t_CultivateProps info = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateProps(configID);
                    if (info != null)
                    {
                        showName = SingletonTemplate<ConfigManager>.inst.GetLanguage(info.name);
                    }
                }
                return showName;
            }
        }

        /// <summary>
        /// A {0} in the localized text is replaced by GetName before the text is cached.
        /// </summary>
        public override string GetDescribe
        {
            get
            {
                if (string.IsNullOrEmpty(showDescribe))
                {
                    t_CultivateProps info = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateProps(configID);
                    if (info != null)
                    {
                        showDescribe = SingletonTemplate<ConfigManager>.inst.GetLanguage(info.describe);
                    }
                    if (showDescribe.Contains("{0}"))
                    {
                        showDescribe = string.Format(showDescribe, GetName);
                    }
                }
                return showDescribe;
            }
        }

        public override Vector3 GetModelPosition
        {
            get
            {
                return Vector3.zero;
            }
        }

        /// <summary>
        /// Unlike equipment, the final gate can turn locked, max-level and upgradable states alike
        /// into None. E.g. upgradeCondition 3 with chapter level 2 hides the entry even when it
        /// could be unlocked.
        /// </summary>
        public override UICultivate.UIItemBase.UIState GetState()
        {
            // 先检查是否解锁
            UICultivate.UIItemBase.UIState state = GetIsUnlock ? UICultivate.UIItemBase.UIState.Unlocked : UICultivate.UIItemBase.UIState.NotUnlock;

            // 没有解锁时，可以解锁则显示未解锁可以解锁状态
            if (state == UICultivate.UIItemBase.UIState.NotUnlock)
            {
                state = CanUnlock() ? UICultivate.UIItemBase.UIState.CanUnlock : UICultivate.UIItemBase.UIState.CanNotUnlock;
            }

            // 已经解锁了，显示是否可以升级，是否已经升级满了
            if (state == UICultivate.UIItemBase.UIState.Unlocked)
            {
                state = this.GetLevel >= this.GetMaxLevel ? UICultivate.UIItemBase.UIState.MaxLevel : UICultivate.UIItemBase.UIState.Unlocked;

                if (state != UICultivate.UIItemBase.UIState.MaxLevel)
                    state = CanUpgrade() ? UICultivate.UIItemBase.UIState.CanUpgrade : UICultivate.UIItemBase.UIState.CanNotUpgrade;
            }

            // 根据引导条件判断是否显示右侧的按钮
            state = CanShowBtn() ? state : UICultivate.UIItemBase.UIState.None;

            return state;
        }
        #endregion

        /// <summary>
        /// Does not check coins itself. Level 1 is saved before the cost is read, and the unlock
        /// cost does not read the level, so the order does not change the amount.
        /// </summary>
        public override bool Unlock(Handlers callBack)
        {
            isUnlock = true.ToString();
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_IsUnlock, isUnlock);

            this.level = 1;
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_Level, GetLevel.ToString());

            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.MinusCoin = GetUnlockNeedValue;

            callBack?.Invoke(null);

            return true;
        }

        /// <summary>
        /// Checks only the unlock flag and leaves coins and GetMaxLevel to the caller. addLevel is
        /// added as given, e.g. level 2 with addLevel 3 is saved as 5.
        /// </summary>
        public override bool Upgrade(Handlers callBack, int addLevel = 1)
        {
            if (!GetIsUnlock)
            {
                Debug.LogErrorFormat("还未解锁，因此不可以升级！《{0}》", GetDataKey_IsUnlock);
                return false;
            }
            Debug.LogFormat("soleID:<{0}> 进行了升级操作。", soleID);
            // The cost of the level being left is paid, then the cache is cleared for the new level.
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.MinusCoin = this.GetUpgradeNeedValue;
            upgradeNeedValue = null;

            int curLevel = this.GetLevel;
            level = curLevel + addLevel;
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_Level, GetLevel.ToString());

            callBack?.Invoke(null);

            return true;
        }

        public override string GetModelName => null;

        /// <summary>
        /// A missing config row hides the button, whereas equipment shows it in that case.
        /// Otherwise the button shows once the current chapter control's GetLevel reaches
        /// upgradeCondition, e.g. condition 3 needs level 3 or more.
        /// </summary>
        bool CanShowBtn()
        {
            var config = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateProps(this.configID);
            if (config == null) return false;
            return SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.GetLevel < config.upgradeCondition ? false : true;
        }

    }
}
