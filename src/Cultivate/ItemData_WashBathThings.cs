/*
 * Consumable wash-bath item counted by CurNumber, which is stored under its own data key and
 * clamped between 0 and the config maxNumber. A normal item is bought one at a time through OnGet
 * and OnCommonGet for the config buyNeedBase price, which GetUpgradeNeedValue returns. The item
 * whose uid is "washbaththings:ads" instead hands OnGet to CultivateManager, and OnAdsGet adds a
 * given count without cost. Use lowers the count, and changes are reported through
 * AuHelper.MtTrack, with gets also dispatching an event carrying soleID. GetState reports get and
 * capacity states rather than unlock and upgrade states.
 */
using System;
using Config;
using UICultivate;
using UnityEngine;

namespace Cultivate
{
    /// <summary>
    /// 沐浴用品
    /// </summary>
    [System.Serializable]
    public class ItemData_WashBathThings : ItemDataBase
    {
        /// <summary>
        /// 是否是看广告购买的
        /// </summary>
        public bool isAdsGet;
        /// <summary>
        /// -1 marks the count as not loaded, and CurNumber fills it from DataManager on first read.
        /// </summary>
        private int curNumber;

        /// <summary>
        /// Stays -1 until GetMaxNumber reads it from config.
        /// </summary>
        private int maxNumber;  // 最大储存数量

        /// <summary>
        /// Cached text of the config's outputExpBase, filled by GetExp.
        /// </summary>
        private string outputExpBase;//产出的经验的基础

        /// <summary>
        /// isAdsGet is true only for that exact uid, and any other uid is a coin-bought item.
        /// </summary>
        public ItemData_WashBathThings(string uid) : base(uid)
        {
            curNumber = -1;
            maxNumber = -1;
            isAdsGet = uid == "washbaththings:ads";
        }

        #region  对应UI显示的数据获取

        public override string GetIcon
        {
            get
            {
                if (string.IsNullOrEmpty(icon))
                {
                    var obj = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateWashBathThings(configID);
                    icon = obj?.iconName;
                }
                return icon;
            }
        }

        /// <summary>
        /// Returns the base field without a config lookup, so after the uid constructor it stays -1
        /// unless something assigns it.
        /// </summary>
        public override int GetMaxLevel
        {
            get
            {
                return maxLevel;
            }
        }

        /// <summary>
        /// Returns the base field as it is. No config value is loaded, so it is null after the uid
        /// constructor until assigned.
        /// </summary>
        public override string GetUnlockNeedValue
        {
            get
            {
                return unlockNeedValue;
            }
        }

        /// <summary>
        /// Reads buyNeedBase from config on every call and does not depend on level. It is the
        /// purchase price used by CanGetNumber, CanUpgrade and OnCommonGet, and a missing row
        /// returns whatever upgradeNeedValue held before.
        /// </summary>
        public override string GetUpgradeNeedValue
        {
            get
            {
                t_CultivateWashBathThings result = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateWashBathThings(configID);
                if (result != null)
                {
                    upgradeNeedValue = result.buyNeedBase.ToString();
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
                    t_CultivateWashBathThings result = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateWashBathThings(configID);
                    if (result != null)
                    {
                        showName = SingletonTemplate<ConfigManager>.inst.GetLanguage(result.name);
                    }
                }
                return showName;
            }
        }

        /// <summary>
        /// For the ad item, the {0} placeholder receives
        /// CultivateManager.watchAdsGetWashBathThingNumber, and for the others it receives the
        /// item's name.
        /// </summary>
        public override string GetDescribe
        {
            get
            {
                if (string.IsNullOrEmpty(showDescribe))
                {
                    t_CultivateWashBathThings info = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateWashBathThings(configID);
                    if (info != null)
                    {
                        showDescribe = SingletonTemplate<ConfigManager>.inst.GetLanguage(info.describe);
                    }
                    if (showDescribe.Contains("{0}"))
                    {
                        showDescribe = string.Format(showDescribe, isAdsGet? CultivateManager.watchAdsGetWashBathThingNumber.ToString(): GetName);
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
        /// The ad item is always CanGet. A full item is MaxNumber without the CanShowBtn gate.
        /// Otherwise coins choose CanGet or CanNotGet, and a failed gate gives NotShow. E.g. max 5
        /// and count 5 gives MaxNumber, while count 2 with 80 coins against price 100 gives
        /// CanNotGet.
        /// </summary>
        public override UICultivate.UIItemBase.UIState GetState()
        {
            if (isAdsGet) return UIItemBase.UIState.CanGet;

            bool isMaxNumber = this.IsMaxNumber;
            UICultivate.UIItemBase.UIState state = isMaxNumber ? UIItemBase.UIState.MaxNumber : UIItemBase.UIState.CanGet;

            if (!isMaxNumber)
            {
                state = this.CanGetNumber ? UICultivate.UIItemBase.UIState.CanGet : UICultivate.UIItemBase.UIState.CanNotGet;
                state = CanShowBtn() ? state : UICultivate.UIItemBase.UIState.NotShow;
            }
            return state;
        }

        #endregion

        /// <summary>
        /// Saves the flag and level 1, then passes GetUnlockNeedValue, the raw base field, to
        /// MinusCoin.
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
        /// Saves the raised level before paying. The order does not change the amount, because the
        /// price read here ignores level.
        /// </summary>
        public override bool Upgrade(Handlers callBack, int addLevel = 1)
        {
            if (!GetIsUnlock)
            {
                Debug.LogErrorFormat("还未解锁，因此不可以升级！《{0}》", GetDataKey_IsUnlock);
                return false;
            }
            Debug.LogFormat("soleID:<{0}> 进行了升级操作。", soleID);
            int curLevel = this.GetLevel;
            level = curLevel + addLevel;
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_Level, GetLevel.ToString());

            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.MinusCoin = GetUpgradeNeedValue;

            callBack?.Invoke(null);
            return true;
        }

        /// <summary>
        /// Does not check the count first, and the CurNumber setter clamps at 0, e.g. 1 used by 3
        /// is saved as 0. The tracked value is the clamped count. It does not invoke callBack or
        /// touch the base number field.
        /// </summary>
        public override bool Use(Handlers callBack, int useNumber = 1)
        {
            CurNumber -= useNumber;
            AuHelper.MtTrack("useToiletry", soleID, CurNumber.ToString());
            return true;
        }
        public override string GetModelName => null;

        /// <summary>
        /// "ItemData_WashBathThings" is joined directly to soleID. This key is separate from the
        /// base Number key, so base GetNumber and AddNumber do not see this count.
        /// </summary>
        string GetCurNumber_DataKey => string.Format("ItemData_WashBathThings{0}", soleID);

        public int CurNumber
        {
            get
            {
                // Loads once: a missing entry gives 0, and an unparsable one is logged and left at
                // 0 by int.TryParse.
                if (curNumber == -1)
                {
                    if (SingletonTemplate<DataManager>.inst.GetData(GetCurNumber_DataKey, out string value))
                    {
                        if (!int.TryParse(value, out curNumber))
                        {
                            Debug.LogErrorFormat("int.TryParse failed ! value:<{0}> soleID<{1}>", value, soleID);
                        }
                    }
                    else
                    {
                        curNumber = 0;
                    }
                }
                return curNumber;
            }
            set
            {
                // Every write is clamped to the range 0 to GetMaxNumber before saving, e.g. 4 plus
                // 3 with max 5 saves 5.
                curNumber = Mathf.Clamp(value, 0, GetMaxNumber);
                SingletonTemplate<DataManager>.inst.SaveData(GetCurNumber_DataKey, curNumber.ToString());
                Debug.LogFormat("增加洗浴用品数量 ! curNumber:<{0}> soleID<{1}> GetCurNumber_DataKey<{2}>", curNumber, soleID, GetCurNumber_DataKey);
            }
        }

        public int GetMaxNumber
        {
            get
            {
                // Stays -1 and logs when the row is missing, so the lookup is retried on each
                // read.
                if (maxNumber == -1)
                {
                    t_CultivateWashBathThings result = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateWashBathThings(configID);
                    if (result != null)
                    {
                        maxNumber = result.maxNumber;
                    }
                    else
                    {
                        Debug.LogErrorFormat("GetMaxNumber failed ! configID:<{0}> soleID<{1}>", configID, soleID);
                    }
                }
                return maxNumber;
            }
        }

        bool IsMaxNumber
        {
            get
            {
                return CurNumber >= GetMaxNumber;
            }
        }

        /// <summary>
        /// Same test as the base CanUpgrade: coins must be at least the purchase price, equality
        /// included.
        /// </summary>
        bool CanGetNumber
        {
            get
            {
                double curCoin = AuHelper.ToDouble(SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.GetCoin);
                double upNeedCoin = AuHelper.ToDouble(GetUpgradeNeedValue);
                return curCoin >= upNeedCoin;
            }
        }

        public string GetExp
        {
            get
            {
                if (string.IsNullOrEmpty(outputExpBase))
                {
                    t_CultivateWashBathThings result = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateWashBathThings(configID);
                    if (result != null)
                    {
                        outputExpBase = result.outputExpBase;
                    }
                }
                return outputExpBase;
            }
        }

        /// <summary>
        /// animationType must be a member name of WashBathThingsAnimType, because Enum.Parse throws
        /// ArgumentException otherwise. A missing row returns Wramblue. The value is not cached, so
        /// each read looks up the config.
        /// </summary>
        public int GetAnimaType
        {
            get
            {
                t_CultivateWashBathThings result = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateWashBathThings(configID);
                if (result != null)
                {
                    return (int)(WashBathThingsAnimType)Enum.Parse(typeof(WashBathThingsAnimType), result.animationType);
                }
                return (int)WashBathThingsAnimType.Wramblue;
            }
        }

        /// <summary>
        /// The ad item hands off to CultivateManager.WatchAdsGetWashBathThing and adds nothing
        /// itself.
        /// </summary>
        public void OnGet()
        {
            if (isAdsGet)
            {
                SingletonBehaviour<CultivateManager>.inst.WatchAdsGetWashBathThing();
                return;
            }
            OnCommonGet();
        }

        /// <summary>
        /// Uses the base CanUpgrade as the affordability test. When it passes, the price goes to
        /// MinusCoin before the count rises by one, then the gain is tracked and dispatched as an
        /// event. When coins are short, nothing happens and nothing is reported.
        /// </summary>
        void OnCommonGet()
        {
            bool result = CanUpgrade();
            if (result)
            {
                SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.MinusCoin = GetUpgradeNeedValue;
                CurNumber = CurNumber + 1;

                AuHelper.MtTrack("getToiletry", soleID, 1, CurNumber.ToString());
                SingletonTemplate<EventManager>.inst.Dispatch("ShowGetWashBathThingsNumberEffect_UI", soleID);
            }
        }

        /// <summary>
        /// No coin check and no cost: addNumber is added and clamped to the maximum, e.g. count 4
        /// plus 3 with max 5 gives 5.
        /// </summary>
        public void OnAdsGet(int addNumber)
        {
            CurNumber = CurNumber + addNumber;
            AuHelper.MtTrack("getToiletry", soleID , 2, CurNumber.ToString());
            SingletonTemplate<EventManager>.inst.Dispatch("ShowGetWashBathThingsNumberEffect_UI", soleID);
        }

        /// <summary>
        /// Same chapter gate as props: a missing row hides the entry, otherwise it shows once the
        /// chapter control's GetLevel reaches upgradeCondition.
        /// </summary>
        bool CanShowBtn()
        {
            var config = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateWashBathThings(this.configID);
            if (config == null) return false;
            return SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.GetLevel < config.upgradeCondition ? false : true;
        }
    }
}
