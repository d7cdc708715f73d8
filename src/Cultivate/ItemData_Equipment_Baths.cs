/*
 * Describes a bath-type item created for each named device, which starts unlocked at level 1 and
 * registers itself with the current chapter as a Baths device when it is constructed. Its icon,
 * cap, costs, name and description come from the "Baths" equipment config and are cached in the
 * inherited fields, while its model name is fixed and its model position is zero. Unlock and
 * Upgrade save the flag and level through DataManager and charge the chapter's shop coin. GetState
 * maps the unlock status, level and cap onto its UI states.
 */
using System;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using UICultivate;

namespace Cultivate
{
    /// <summary>
    /// 浴池类型饰品
    /// </summary>
    [Serializable]
    public class ItemData_Equipment_Baths : ItemDataBase
    {
        /// <summary>
        /// soleID is replaced by the name argument, so the device registration and the log lines
        /// use that name; uid is only passed to the base constructor.
        /// </summary>
        public ItemData_Equipment_Baths(string uid, string name) : base(uid)
        {
            this.name = name;
            soleID = name;
            configID = "Baths";
            //默认解锁
            InitUnlock(true, 1);
            // Registration runs on every construction, passes DeviceType.Baths and follows
            // InitUnlock.
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.UnlockDevice(soleID, DeviceType.Baths);
        }

        #region implement

        public override bool Unlock(Handlers callBack)
        {
            // Unlocks without running the callback; after the coin is charged, the device is
            // registered with the chapter again, this time without a device type.
            isUnlock = true.ToString();
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_IsUnlock, isUnlock);
            level = 1;
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_Level, GetLevel.ToString());

            //门店货币
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.MinusCoin = GetUnlockNeedValue;

            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.UnlockDevice(soleID);

            return true;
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

            // An unlocked item at or above GetMaxLevel reports MaxLevel; below the cap CanUpgrade
            // chooses Upgrade or CannotUpgrade, so AlreadyEquip is only an intermediate value.
            if (res == UIItemBase.UIState.Unlocked)
            {
                //装备未被装备时的状态
                res = (GetLevel >= GetMaxLevel ? UIItemBase.UIState.MaxLevel : UIItemBase.UIState.AlreadyEquip);

                //是否达成升级条件
                if (res != UIItemBase.UIState.MaxLevel)
                {
                    res = (CanUpgrade() ? UIItemBase.UIState.Upgrade : UIItemBase.UIState.CannotUpgrade);
                }
            }
            return res;
        }

        public override bool Upgrade(Handlers callBack, int addLevel = 1)
        {
            if (!GetIsUnlock)
            {
                Debug.LogErrorFormat("还未解锁，因此不可以升级！《{0}》", GetDataKey_IsUnlock);
                return false;
            }

            Debug.LogFormat("ItemData_Equipment_Baths soleID:<{0}> 进行了升级操作。", soleID);
            //门店货币
            // The cost of the level being left is paid, then the cache is cleared for the new level.
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.MinusCoin = GetUpgradeNeedValue;
            upgradeNeedValue = null;

            int tempLevel = GetLevel;
            // The new level is saved as given and reaching or passing GetMaxLevel turns GetState
            // to MaxLevel; no model swap or equipment reload follows here.
            level = tempLevel + addLevel;
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_Level, GetLevel.ToString());

            callBack?.Invoke(null);

            return true;
        }
        #endregion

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

        public override int GetMaxLevel
        {
            get
            {
                // -1 means the cap has not been read; while the config entry is missing it stays
                // -1, and the >= test in GetState then treats any level of -1 or more as MaxLevel.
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

        public override string GetUnlockNeedValue
        {
            get
            {
                if (string.IsNullOrEmpty(unlockNeedValue))
                {
                    t_CultivateEquipment outData = ConfigDataManagerRoot_Au.inst.GetCultivateEquipment(configID);
                    if (outData != null)
                    {
                        // The unlock cost is the config's unlockBase as text, cached once the
                        // entry is found.
                        unlockNeedValue = outData.unlockBase.ToString();
                    };
                }
                return unlockNeedValue;
            }
        }

        public override string GetUpgradeNeedValue
        {
            get
            {
                if (string.IsNullOrEmpty(upgradeNeedValue))
                {
                    t_CultivateEquipment outData = ConfigDataManagerRoot_Au.inst.GetCultivateEquipment(configID);
                    if (outData != null)
                    {
                        // At level 0 the cost is "0"; the value is cached until Upgrade resets it.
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
                    // The {0} placeholder is filled with the display name once, and the formatted
                    // text is what stays cached.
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

        public override string GetModelName
        {
            get
            {
                // Every level returns the same model name "A".
                return "A";
            }
        }
    }

}
