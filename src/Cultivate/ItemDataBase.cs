/*
 * Base data for a cultivate item. The unlock flag, level and count start as -1 or empty and are
 * loaded lazily from DataManager under keys built from soleID. The GetDataKey_* properties build
 * and cache those keys, and GetIsUnlock, GetLevel and GetNumber read through them. InitUnlock,
 * AddNumber and Use change a field and then write it back with SaveData. CanUnlock and CanUpgrade
 * compare the current chapter's coin against cost strings that subclasses supply, and subclasses
 * also provide the config-based names, icons, state and the Unlock and Upgrade actions.
 */
using UnityEngine;

namespace Cultivate
{
    /// <summary>
    /// 由于白天的节点复杂，很多物体需要通过配置管理，
    /// 这块引用的是<see cref="ChapterData.ObjectData"/>记录的预制体，摆放在了场景上
    /// <para>21-1-5</para>
    /// </summary>
    [System.Serializable]
    public abstract class ItemDataBase
    {
        /// <summary>
        /// 解锁标记的key
        /// </summary>
        private string DataKey_IsUnlock;
        /// <summary>
        /// 记录等级
        /// </summary>
        private string DataKey_Level;
        /// <summary>
        /// 记录数量
        /// </summary>
        private string DataKey_Number;

        /// <summary>
        /// 是否解锁
        /// </summary>
        public string isUnlock;
        /// <summary>
        /// 当前等级
        /// </summary>
        public int level;
        /// <summary>
        /// 最大等级
        /// </summary>
        public int maxLevel;
        /// <summary>
        /// 当前拥有数量
        /// </summary>
        private int number;

        /// <summary>
        /// 名称已经解析过的
        /// </summary>
        public string showName;
        /// <summary>
        /// 描述已经解析过的
        /// </summary>
        public string showDescribe;
        /// <summary>
        /// 解锁所需值
        /// </summary>
        public string unlockNeedValue;
        /// <summary>
        /// 升级所需值
        /// </summary>
        public string upgradeNeedValue;
        /// <summary>
        /// icon
        /// </summary>
        public string icon;

        /// <summary>
        /// id (该物品没有名称配置)
        /// </summary>
        public string configID;
        /// <summary>
        /// 该id对应<see cref="ChapterData.ObjectData"/>的name，用来引用配置中的预制体，
        /// 即<see cref="ChapterData.ObjectData"/>中name=soleID的才会创建这个物体，引用prefabName
        /// </summary>
        public string soleID;
        /// <summary>
        /// 该名称对应Excel表
        /// </summary>
        public string name;
        /// <summary>
        /// 顺序
        /// </summary>
        public int index;

        public float outputExpValue_Base;        //打工基础产出经验

        public float outputCoinValue_Base;       //打工基础产出金币

        public float outputExpValue_Grow;        //打工产出经验增长值

        public float outputCoinValue_Grow;       //打工产出金币增长值

        #region  对应UI显示的数据获取

        /// <summary>
        /// Subclasses combine the unlock flag, level, coins and config conditions into the state
        /// shown by the item's UI entry.
        /// </summary>
        public abstract UICultivate.UIItemBase.UIState GetState();

        /// <summary>
        /// 获取最大等级
        /// </summary>
        public abstract int GetMaxLevel { get; }
        /// <summary>
        /// 解锁所需值
        /// </summary>
        public abstract string GetUnlockNeedValue { get; }
        /// <summary>
        /// 升级所需值
        /// </summary>
        public abstract string GetUpgradeNeedValue { get; }
        /// <summary>
        ///  Icon
        /// </summary>
        public abstract string GetIcon { get; }

        /// <summary>
        /// Builds the key from soleID once and caches it, e.g. soleID "A" gives
        /// "A_IsUnlock_DataKey". Changing soleID after the first read does not change the cached
        /// key.
        /// </summary>
        public string GetDataKey_IsUnlock
        {
            get
            {
                if (string.IsNullOrEmpty(DataKey_IsUnlock))
                {
                    DataKey_IsUnlock = string.Format("{0}_IsUnlock_DataKey", soleID);
                }
                return DataKey_IsUnlock;
            }
        }

        /// <summary>
        /// Same lazy caching as the unlock key, giving "A_Level_DataKey" for soleID "A".
        /// </summary>
        public string GetDataKey_Level
        {
            get
            {
                if (string.IsNullOrEmpty(DataKey_Level))
                {
                    DataKey_Level = string.Format("{0}_Level_DataKey", soleID);
                }
                return DataKey_Level;
            }
        }

        public string GetDataKey_Number
        {
            get
            {
                if (string.IsNullOrEmpty(DataKey_Number))
                {
                    DataKey_Number = string.Format("{0}_Number_DataKey", soleID);
                }
                return DataKey_Number;
            }
        }

        /// <summary>
        /// The flag is kept as a string, so an empty isUnlock means not yet loaded. When
        /// DataManager has no entry, the cache is set to "False" and false is returned, so later
        /// reads do not query again. A stored value that is not a bool string is logged, reset to
        /// "False" and read as false. bool.TryParse ignores case, so "True" and "true" both count.
        /// </summary>
        public bool GetIsUnlock
        {
            get
            {
                if (string.IsNullOrEmpty(isUnlock))
                {
                    if (!SingletonTemplate<DataManager>.inst.GetData(GetDataKey_IsUnlock, out isUnlock))
                    {
                        isUnlock = false.ToString();
                        Debug.LogFormat("get data failed ! value:<{0}>", GetDataKey_IsUnlock);
                        return false;
                    }
                }
                if (bool.TryParse(isUnlock, out bool result))
                {
                    return result;
                }
                else
                {
                    Debug.LogErrorFormat("bool.TryParse failed ! value:<{0}>", isUnlock);
                    isUnlock = false.ToString();
                }
                return false;
            }
        }

        /// <summary>
        /// -1 marks a level that is not yet loaded. A missing entry and an unparsable value both
        /// become 0, so after the first read the getter returns the field without touching
        /// DataManager.
        /// </summary>
        public int GetLevel
        {
            get
            {
                if (level == -1)
                {
                    if (!SingletonTemplate<DataManager>.inst.GetData(GetDataKey_Level, out string value))
                    {
                        level = 0;
                        return level;
                    }
                    if (!int.TryParse(value, out level))
                    {
                        level = 0;
                        Debug.LogErrorFormat("int try parse failed ! value:<{0}>", value);
                        return level;
                    }
                }
                return level;
            }
        }

        /// <summary>
        /// Same load-once pattern as GetLevel, applied to the owned count, with 0 when nothing is
        /// stored.
        /// </summary>
        public int GetNumber
        {
            get
            {
                if (number == -1)
                {
                    if (!SingletonTemplate<DataManager>.inst.GetData(GetDataKey_Number, out string value))
                    {
                        number = 0;
                        return number;
                    }
                    if (!int.TryParse(value, out number))
                    {
                        number = 0;
                        Debug.LogErrorFormat("int try parse failed ! value:<{0}>", value);
                        return number;
                    }
                }
                return number;
            }
        }
        #endregion
        /// <summary>
        /// 获取模型图片/名称<see cref="{Config.UIItemDateContent}"/>
        /// </summary>
        public abstract string GetModelName { get; }

        /// <summary>
        /// 解锁
        /// </summary>
        /// <param name="callBack"></param>
        public abstract bool Unlock(Handlers callBack);
        /// <summary>
        /// 升级
        /// </summary>
        /// <param name="callBack"></param>
        /// <param name="addLevel">升级等级</param>
        public abstract bool Upgrade(Handlers callBack, int addLevel = 1);

        /// <summary>
        /// 需要放置的模型坐标
        /// </summary>
        public abstract Vector3 GetModelPosition { get; }
        /// <summary>
        /// 名称
        /// </summary>
        public abstract string GetName { get; }
        /// <summary>
        /// 描述
        /// </summary>
        public abstract string GetDescribe { get; }

        /// <summary>
        /// Leaves level, maxLevel and number at 0 rather than -1, so GetLevel and GetNumber return
        /// 0 without reading stored data.
        /// </summary>
        public ItemDataBase()
        {

        }

        /// <summary>
        /// The -1 values mark level, maxLevel and number as not loaded, so the getters fetch them
        /// on first use. soleID and configID both start as uid, and subclasses may replace them.
        /// </summary>
        public ItemDataBase(string uid)
        {
            soleID = uid;
            configID = uid;
            level = -1;
            maxLevel = -1;
            number = -1;
        }

        /// <summary>
        /// 是否可以解锁
        /// </summary>
        /// <returns></returns>
        public bool CanUnlock()
        {
            double coin = AuHelper.ToDouble(SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.GetCoin);
            double unlockNeedValue = AuHelper.ToDouble(GetUnlockNeedValue);
            return coin >= unlockNeedValue;
        }

        /// <summary>
        /// 是否可以升级
        /// </summary>
        /// <returns></returns>
        public bool CanUpgrade()
        {
            // Same comparison, made against the upgrade cost, which subclasses may derive from the
            // current level.
            double coin = AuHelper.ToDouble(SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.GetCoin);
            double unlockNeedValue = AuHelper.ToDouble(GetUpgradeNeedValue);
            return coin >= unlockNeedValue;
        }

        /// <summary>
        /// Acts only when isDefaultUnlock is true and the item is not yet unlocked, so a saved
        /// unlock and its saved level are never overwritten. Returns true only when it wrote "True"
        /// and initLevel.
        /// </summary>
        public virtual bool InitUnlock(bool isDefaultUnlock, int initLevel)
        {
            if (isDefaultUnlock)
            {
                if (GetIsUnlock) return false;

                isUnlock = true.ToString();
                SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_IsUnlock, isUnlock);

                this.level = initLevel;
                // GetLevel returns the field just assigned, because it reloads only while the
                // field is -1.
                SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_Level, GetLevel.ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads GetNumber first so the stored count is loaded before adding, e.g. stored 3 plus
        /// addNumber 2 saves 5. There is no upper bound, the callback receives null and the result
        /// is always true.
        /// </summary>
        public virtual bool AddNumber(Handlers callBack, int addNumber = 1)
        {
            int curNumber = GetNumber;
            number = curNumber + addNumber;
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_Number, GetNumber.ToString());
            callBack?.Invoke(null);
            return true;
        }

        /// <summary>
        /// Refuses without changing anything when asked to use more than is owned, e.g. owning 2
        /// and using 3 returns false. Otherwise it subtracts, saves, invokes the callback with null
        /// and returns true.
        /// </summary>
        public virtual bool Use(Handlers callBack, int useNumber = 1)
        {
            if (useNumber > GetNumber) return false;

            int curNumber = GetNumber;
            number = curNumber - useNumber;
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_Number, GetNumber.ToString());
            callBack?.Invoke(null);
            return true;
        }
    }
}
