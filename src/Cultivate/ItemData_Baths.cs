/*
 * Describes the bath equipment item for the cultivate screens. It reads its icon, level cap, name,
 * description and upgrade cost from the equipment config entry "Baths" and caches each in the
 * inherited fields. It also picks a model name for the current level from a range table in that
 * entry. GetState turns the unlock status, level and cap into a UI state. Unlock and Upgrade save
 * the new level through DataManager, charge the chapter's shop coin through MinusCoin and send a
 * tracking event, and Upgrade also swaps the chapter model and reloads the bath and shower
 * equipment after the new level is saved.
 */
using System;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using UICultivate;

namespace Cultivate
{
    /// <summary>
    /// 浴缸
    /// </summary>
    [Serializable]
    public class ItemData_Baths : ItemDataBase
    {
        /// <summary>
        /// Caches one level's model name: key holds the level as text and value holds the model
        /// chosen for it, so GetModelName rebuilds it only when the level changes.
        /// </summary>
        [Serializable]
        private class Value
        {
            public string key;
            public string value;

            public Value() { }

            /// <summary>
            /// Parses upgradeModel as segments split by ';', each shaped "min-max,model"; the first
            /// segment whose inclusive range holds the level supplies the model. For example, with
            /// "1-3,Bath_1;4-6,Bath_2" and level 5 the first range fails and value becomes
            /// "Bath_2". A segment with no '-' gives equal min and max, so "7,Bath_3" matches only
            /// level 7. If nothing matches, value keeps the whole config string and an error is
            /// logged.
            /// </summary>
            public Value(int level)
            {
                string tempID = "Baths";
                key = level.ToString();
                value = ConfigDataManagerRoot_Au.inst.GetCultivateEquipment(tempID)?.upgradeModel;
                string[] vs = value.Split(';');
                if (vs != null)
                {
                    foreach (var v in vs)
                    {
                        var temp = v.Split(',');
                        var range = temp.First().Split('-');
                        if (int.TryParse(range.First(), out int min) && int.TryParse(range.Last(), out int max))
                        {
                            if (level >= min && level <= max)
                            {
                                value = temp.Last();
                                return;
                            }
                        }
                    }
                }
                Debug.LogErrorFormat("等级超出限制<{0}>  <{1}>", level, value);
            }
        }

        Value modelName;

        /// <summary>
        /// The empty Value has a null key, so the first read always builds a real one; later reads
        /// reuse it until GetLevel no longer equals key.
        /// </summary>
        public override string GetModelName
        {
            get
            {
                if (modelName == null)
                {
                    modelName = new Value();
                }
                if (modelName.key != GetLevel.ToString())
                {
                    modelName = new Value(GetLevel);
                }
                return modelName.value;
            }
        }

        public ItemData_Baths(string uid) : base(uid)
        {
            configID = "Baths";
            InitUnlock(true, 1);
        }

        #region implement

        public override string GetIcon
        {
            get
            {
                if (string.IsNullOrEmpty(icon))
                {
                    icon = ConfigDataManagerRoot_Au.inst.GetCultivateEquipment(configID)?.iconName;
                }
                return icon;
            }
        }

        /// <summary>
        /// -1 marks a cap that has not been read yet; if the config entry is missing it stays -1
        /// and the lookup repeats on each read.
        /// </summary>
        public override int GetMaxLevel
        {
            get
            {
                if (maxLevel == -1)
                {
                    t_CultivateEquipment outData = ConfigDataManagerRoot_Au.inst.GetCultivateEquipment(configID);
                    if (outData != null)
                    {
                        maxLevel = outData.maxLevel;
                    };
                }
                return maxLevel;
            }
        }

        /// <summary>
        /// The unlock cost of this item is the fixed text "500" and is not read from config.
        /// </summary>
        public override string GetUnlockNeedValue
        {
            get
            {
                if (string.IsNullOrEmpty(unlockNeedValue))
                {
                    unlockNeedValue = "500";
                }
                return unlockNeedValue;
            }
        }

        public override string GetUpgradeNeedValue
        {
            get
            {
                // The cost is computed for the current level and cached until Upgrade resets it.
                if (string.IsNullOrEmpty(upgradeNeedValue))
                {
                    t_CultivateEquipment outData = ConfigDataManagerRoot_Au.inst.GetCultivateEquipment(configID);
                    if (outData != null)
                    {
                        // Example: level 3 with upgradeNeedBase 100 and upgradeNeedUp 1.5 gives
                        // 450, cached as "450"; at level 0 the product is 0.
                        float val = GetLevel * outData.upgradeNeedBase * outData.upgradeNeedUp;
                        upgradeNeedValue = val.ToString();
                    };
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
                    t_CultivateEquipment outData = ConfigDataManagerRoot_Au.inst.GetCultivateEquipment(configID);
                    if (outData != null)
                    {
                        showName = ConfigManager.inst.GetLanguage(outData.name);
                    };
                }
                return showName;
            }
        }

        public override string GetDescribe
        {
            get
            {
                if (string.IsNullOrEmpty(showDescribe))
                {
                    t_CultivateEquipment outData = ConfigDataManagerRoot_Au.inst.GetCultivateEquipment(configID);
                    if (outData != null)
                    {
                        showDescribe = ConfigManager.inst.GetLanguage(outData.describe);
                    };
                    // A description holding the {0} placeholder gets the display name filled in
                    // once, and the formatted text is what stays cached.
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

        public override UIItemBase.UIState GetState()
        {
            UIItemBase.UIState res = (GetIsUnlock ? UIItemBase.UIState.Unlocked : UIItemBase.UIState.NotUnlock);
            //解锁状态
            if (res == UIItemBase.UIState.NotUnlock)
            {
                //是否解锁
                res = (CanUnlock() ? UIItemBase.UIState.CanUnlock : UIItemBase.UIState.NotUnlock);
            }

            // An unlocked item reports MaxLevel at the cap; otherwise it reports CanUpgrade or
            // CanNotUpgrade, so AlreadyEquip is never returned.
            if (res == UIItemBase.UIState.Unlocked)
            {
                //装备未被装备时的状态
                res = (GetLevel >= GetMaxLevel ? UIItemBase.UIState.MaxLevel : UIItemBase.UIState.AlreadyEquip);

                //是否达成升级条件
                if (res != UIItemBase.UIState.MaxLevel)
                {
                    res = (CanUpgrade() ? UIItemBase.UIState.CanUpgrade : UIItemBase.UIState.CanNotUpgrade);
                }
            }
            return res;
        }

        public override bool Unlock(Handlers callBack)
        {
            Debug.LogFormat("ItemData_Baths soleID:<{0}> 进行了解锁操作。", soleID);
            // The flag is stored as the text "True", and level is set to 1 before being saved, so
            // unlocking again puts the level back to 1.
            isUnlock = true.ToString();
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_IsUnlock, isUnlock);
            level = 1;
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_Level, GetLevel.ToString());

            //门店货币
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.MinusCoin = GetUnlockNeedValue;

            callBack?.Invoke(null);

            AuHelper.MtTrack("equipment", soleID, GetLevel.ToString());

            return true;
        }

        public override bool Upgrade(Handlers callBack, int addLevel = 1)
        {
            if (!GetIsUnlock)
            {
                Debug.LogErrorFormat("还未解锁，因此不可以升级！《{0}》", GetDataKey_IsUnlock);
                return false;
            }

            Debug.LogFormat("ItemData_Baths soleID:<{0}> 进行了升级操作。", soleID);
            //门店货币
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.MinusCoin = GetUpgradeNeedValue;
            // The charge above read the cost cached for the level being left; clearing it here
            // makes the next read compute the cost at the raised level.
            upgradeNeedValue = null;

            int tempLevel = GetLevel;
            // The sum is saved as given; GetState compares it with GetMaxLevel using >=, so a
            // level past the cap still reads as MaxLevel.
            level = tempLevel + addLevel;
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_Level, GetLevel.ToString());

            callBack?.Invoke(null);

            //升级固定匹配如下模型类  _1  _2 _3...
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.UpgradeChapterModel(GetModelName);

            // GetModelName was read after the new level was saved, so its Value cache had already
            // rebuilt for that level before the chapter model was swapped; the bath and shower
            // equipment are then reloaded and consumer states reset.
            SingletonBehaviour<CultivateManager>.inst.LoadBathsEquipment();
            SingletonBehaviour<CultivateManager>.inst.LoadShowerEquipment();

            SingletonBehaviour<ConsumerManager>.inst.ResetAllControlState();

            AuHelper.MtTrack("equipment", soleID, GetLevel.ToString());

            return true;
        }
        #endregion

    }

}
