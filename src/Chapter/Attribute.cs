/*
 * Models upgradable attributes for one chapter. Each instance gets its level and unlocked state in
 * Init, from the saved record if one exists and otherwise from config. From config tables it
 * derives an upgrade cost and an effect value, and it writes the level back on unlock and upgrade.
 * Costs and effects are cached in Value objects tagged with the level they were computed for, so
 * they are recomputed only after the level changes. Each Item subclass sets its uid and config id
 * in its constructor and then calls Init, which the config lookups depend on. After the base
 * Upgrade, each subclass calls OnUpgrade and may add its own side effects.
 */
using System;
using Chapter;
using UnityEngine;

namespace Chapter
{
    [Serializable]
    public class AttributeBase
    {
        /// <summary>
        /// Numeric id of the attribute. Init expects it to start at 1, and it is part of both the
        /// save key and the icon lookup key.
        /// </summary>
        public int uid;
        public string chapterID;
        /// <summary>
        /// Row prefix for the main config row; GetConfig joins it with chapterID as
        /// "configID:chapterID".
        /// </summary>
        string configID;
        /// <summary>
        /// Stays -1 when no config row exists, which makes GetCanUnlock true for any level of -1 or
        /// above.
        /// </summary>
        public int unlockNeedLevel;
        public int level;
        /// <summary>
        /// Init sets this from whether a save record exists for GetDataKey; Unlock is what writes
        /// that record.
        /// </summary>
        public bool isUnlock;
        /// <summary>
        /// Cache for GetUpgradeNeed, valid only while its level matches GetLevel.
        /// </summary>
        public Value upgradeNeed;
        /// <summary>
        /// 图标名字
        /// </summary>
        public string iconName;
        /// <summary>
        /// 属性增益
        /// </summary>
        public Value otherValue;

        public CommonEnum.MT_StatusRecordType mT_StatusRecordType;

        /// <summary>
        /// The Item subclasses call this after an upgrade with a "uid,value" string; the base
        /// Upgrade does not call it.
        /// </summary>
        public Handler OnUpgrade;

        /// <summary>
        /// configID and chapterID are assigned before the first GetConfig read, because GetConfig
        /// builds its key from them and caches the row it finds. A uid below 1 only logs an error
        /// and initialization continues.
        /// </summary>
        public void Init(int uid, string chapterID, string configID, Handler OnUpgrade)
        {
            if (uid < 1)
            {
                Debug.LogError("uid 必须从1 开始 !");
            }
            this.chapterID = chapterID;
            this.configID = configID;
            this.uid = uid;
            unlockNeedLevel = -1;
            this.OnUpgrade = OnUpgrade;
            string key = null;
            string value;
            // This first GetConfig access caches the row for every later getter; it may be null,
            // and each use below checks for that.
            ConfigValueBase config = GetConfig;
            // A save record means Unlock ran earlier, and its text holds the saved level.
            if (SingletonTemplate<DataManager>.inst.GetData(GetDataKey, out value))
            {
                isUnlock = true;
                // On a parse failure, TryParse leaves level at 0 and only an error is logged.
                if (!int.TryParse(value, out level))
                {
                    Debug.LogError("存档的数据 转化格式失败！");
                }
            }
            else
            {
                isUnlock = false;
                if (config != null)
                {
                    // With no config row and no save record, level keeps its current value.
                    level = config.intiLevel;
                }
            }
            if (config != null)
            {
                unlockNeedLevel = config.unlockLevel;
            }
            string strValue;
            if (SingletonTemplate<ConfigManager>.inst.GetChapterAttributeIconName(chapterID, uid, out strValue))
            {
                // The icon config text is searched for the entry keyed "uid:", for example "3:"
                // for uid 3.
                key = string.Format("{0}:", uid);
                // An icon name that is already set is kept, and the config text is not read.
                if (String.IsNullOrEmpty(iconName))
                {
                    string targetValue;
                    if (AuHelper.GetValue(strValue, key, out targetValue))
                    {
                        iconName = targetValue;
                        return;
                    }
                    else
                    {
                        Debug.LogError(string.Format(" <{0} -- {1}> 配置表内容出错 ！", chapterID, uid));
                    }
                }
            }
        }

        /// <summary>
        /// Lazily loaded rows keyed by a prefix plus chapterID. A null lookup result is not cached,
        /// so the lookup is retried on the next access.
        /// </summary>
        ConfigValueBase mainNeedConfig;
        public ConfigValueBase GetMainNeed
        {
            get
            {
                if (mainNeedConfig == null)
                {
                    mainNeedConfig = ConfigValueBase.Tem("mainNeed:" + chapterID);
                }
                return mainNeedConfig;
            }
        }

        ConfigValueBase auxiliaryNeedConfig;
        public ConfigValueBase GetAuxiliaryNeed
        {
            get
            {
                if (auxiliaryNeedConfig == null)
                {
                    auxiliaryNeedConfig = ConfigValueBase.Tem("auxiliaryNeed:" + chapterID);
                }
                return auxiliaryNeedConfig;
            }
        }

        ConfigValueBase upgradeRewardConfig;
        public ConfigValueBase GetUpgradeReward
        {
            get
            {
                if (upgradeRewardConfig == null)
                {
                    upgradeRewardConfig = ConfigValueBase.Tem("upgradeReward:" + chapterID);
                }
                return upgradeRewardConfig;
            }
        }

        ConfigValueBase configValueBase;
        public ConfigValueBase GetConfig
        {
            get
            {
                if (configValueBase == null)
                {
                    // For example, configID "item1" with chapterID "2" gives the key "item1:2".
                    string id = configID + ":" + chapterID;
                    configValueBase = ConfigValueBase.Tem(id);
                }
                return configValueBase;
            }
        }

        /// <summary>
        /// Gives the cost of the next upgrade as text, compounded level by level. The starting cost
        /// is needValue times the auxiliary-need base, and each level after intiLevel multiplies it
        /// by one plus that level's growth rate, then rounds. Example: needValue 100, auxiliary
        /// base 2, intiLevel 1, growth 0.1 per row, level 3 gives 200, then 220, then 242.
        /// </summary>
        public virtual Value GetUpgradeNeed
        {
            get
            {
                if (upgradeNeed == null)
                {
                    upgradeNeed = new Value();
                }
                // Value starts at level -1, so the first read always computes; later reads
                // recompute only after the level changes.
                if (upgradeNeed.level != GetLevel)
                {
                    upgradeNeed.level = GetLevel;
                    float baseValue = 0;
                    int intiLevel = 0;
                    if (GetConfig != null)
                    {
                        baseValue = GetConfig.needValue;
                        intiLevel = GetConfig.intiLevel;
                    }
                    float _a = 0;
                    float needValueBase = 0;
                    double resultValue = 0;
                    // If level is below intiLevel, the loop does not run and the cost is "0".
                    for (int index = intiLevel; index <= GetLevel; index++)
                    {
                        // Growth rows are read by offset from intiLevel here, whereas the
                        // overrides in Item101, Item102 and Item103 read them by absolute level.
                        // The returned number is the growth rate; the out value is the
                        // auxiliary-need multiplier.
                        needValueBase = GetUpgradeNeedGrowthFactor(index - intiLevel, out _a);
                        if (index <= intiLevel)
                        {
                            resultValue = _a * baseValue;
                        }
                        else
                        {
                            resultValue *= (1 + needValueBase);
                            // Math.Round defaults to banker's rounding, so a midpoint such as
                            // 242.5 becomes 242.
                            resultValue = Math.Round(resultValue);
                        }
                    }
                    // Fixed-point text: the default one turns to exponent notation from 1E+15 on, which
                    // the decimal parse in GetCanUpgrade and the coin sums reject.
                    upgradeNeed.value = resultValue.ToString("0.###############");
                }
                return upgradeNeed;
            }
        }

        public bool GetIsUnlock
        {
            get
            {
                return isUnlock;
            }
        }

        public string GetDataKey
        {
            get
            {
                // Built from the ChapterAttribute type name, chapterID and uid, so each attribute
                // of each chapter has its own save record holding its level.
                return string.Format("{0}:{1}:{2}", CommonEnum.TypeName.ChapterAttribute, chapterID, uid);
            }
        }

        public bool GetCanUnlock(int curLevel)
        {
            return unlockNeedLevel <= curLevel;
        }

        /// <summary>
        /// targetValue starts as the localized text m_20 and keeps it at max level; otherwise it
        /// becomes the AuHelper-converted cost text, and a failed conversion returns false.
        /// GetLevelMax is -1 without config, so such an attribute always reports false.
        /// </summary>
        public bool GetCanUpgrade(string curCoin, out string targetValue)
        {
            targetValue = SingletonTemplate<ConfigManager>.inst.GetLanguage(CommonEnum.UI_Language.m_20);
            if (level >= GetLevelMax)
            {
                return false;
            }
            if (!AuHelper.TryStringToString(GetUpgradeNeed.value, out targetValue))
            {
                Debug.LogError("转换错误！<" + GetUpgradeNeed.value + ">--<targetValue>");
                return false;
            }
            return GetCanUpgrade(curCoin, GetUpgradeNeed.value);
        }

        public bool GetCanUpgrade(string curCoin)
        {
            return GetCanUpgrade(curCoin, GetUpgradeNeed.value);
        }

        /// <summary>
        /// Compares the amounts as decimal, so integer costs up to about 7.9e28 compare exactly.
        /// Empty or unparsable text on either side logs an error and returns false; parsing uses
        /// the current culture.
        /// </summary>
        public bool GetCanUpgrade(string curCoin, string needCoin)
        {
            if (level >= GetLevelMax)
            {
                return false;
            }
            if (string.IsNullOrEmpty(curCoin))
            {
                Debug.LogError("传入的字节是空的！检查传入的操作是否合法！");
                return false;
            }
            decimal curNumber;
            if (!decimal.TryParse(curCoin, out curNumber))
            {
                Debug.LogError("转换错误！<" + curCoin + ">--<targetValue>");
                return false;
            }
            decimal needNumber;
            if (!decimal.TryParse(needCoin, out needNumber))
            {
                Debug.LogError("转换错误！<" + needCoin + ">--<targetValue>");
                return false;
            }
            // For example, "1500" against "1499" gives true.
            return curNumber >= needNumber;
        }

        public int GetLevelMax
        {
            get
            {
                // Returns -1 when there is no config row; Upgrade clamps the level to this value.
                if (GetConfig != null)
                {
                    return GetConfig.maxLevel;
                }
                return -1;
            }
        }

        public int GetLevel
        {
            get
            {
                return level;
            }
        }

        /// <summary>
        /// The parameter is the level tested against unlockNeedLevel and shadows the level field.
        /// Nothing happens when the attribute is already unlocked.
        /// </summary>
        public void AutoUnlock(int level)
        {
            if (!GetIsUnlock)
            {
                if (GetCanUnlock(level))
                {
                    Unlock(null);
                }
            }
        }

        public virtual void Unlock(Handler callBack)
        {
            isUnlock = true;
            // Saving the current level creates the record that Init later treats as unlocked. The
            // callback receives the cost of the next upgrade.
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey, level.ToString());
            if (callBack != null)
            {
                callBack(GetUpgradeNeed.value);
            }
        }

        /// <summary>
        /// This method neither checks GetCanUpgrade nor deducts any coin; it only raises, saves and
        /// announces the level.
        /// </summary>
        public virtual void Upgrade(Handler callBack)
        {
            // Read before the increment, because GetUpgradeNeed is keyed by level and would
            // otherwise return the cost of the following upgrade. The callback therefore receives
            // what this upgrade cost.
            string needValue = GetUpgradeNeed.value;
            level = level + 1;
            // The clamp keeps level at GetLevelMax when Upgrade is called at the cap.
            level = Mathf.Min(level, GetLevelMax);
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey, level.ToString());
            if (callBack != null)
            {
                callBack(needValue);
            }
            SingletonTemplate<EventManager>.inst.Dispatch(CommonEnum.GameEvent.Refresh_Task_UI);
            SingletonTemplate<EventManager>.inst.Dispatch(CommonEnum.GameEvent.Flush_Red_Dot_UI, CommonEnum.RedDotSystemType.ChapterUnlock);
        }

        /// <summary>
        /// Linear effect computed in decimal: baseValue plus _a for each level above intiLevel.
        /// Example: baseValue 1.5, _a 0.25, intiLevel 1, level 4 gives 2.25. Returns null rather
        /// than a Value when the config row is missing.
        /// </summary>
        public virtual Value GetOtherValue
        {
            get
            {
                ConfigValueBase configureData = GetConfig;
                if (configureData == null)
                {
                    Debug.LogErrorFormat("id:[{0}] chapterID:[{1}]  config is nul !!", uid, chapterID);
                    return null;
                }
                if (otherValue == null)
                {
                    otherValue = new Value();
                }
                if (otherValue.level != GetLevel)
                {
                    decimal value = (decimal)configureData.baseValue;
                    value += (decimal)configureData._a * (GetLevel - configureData.intiLevel);
                    otherValue.level = GetLevel;
                    otherValue.value = value.ToString();
                }
                return otherValue;
            }
        }

        /// <summary>
        /// Display form chosen by uid. uid 2 shows (v-0.5)/0.5 as a percent, so 0.75 shows "50".
        /// uids 4 and 5 divide by 100, so 250 shows "2.5". Other uids show the raw text.
        /// float.Parse throws if the text is not a number.
        /// </summary>
        public virtual string GetOtherValue_UI
        {
            get
            {
                switch (uid)
                {
                    case 2: return (((float.Parse(GetOtherValue.value) - 0.5f) / 0.5f) * 100f).ToString();
                    case 4:
                    case 5: return (float.Parse(GetOtherValue.value) / 100f).ToString();
                    default: return GetOtherValue.value;
                }
            }
        }

        /// <summary>
        /// Because this is private, the base GetUpgradeNeed always calls this version, even where a
        /// subclass declares a method of the same name. Returns the row's auxiliaryNeed_Chapter1
        /// growth rate, or 0 when there is no row; the out value is the auxiliary-need base, or 0.
        /// </summary>
        private float GetUpgradeNeedGrowthFactor(int level, out float needValueBase)
        {
            needValueBase = 0;
            ConfigValueGrowthFactor configValue = ConfigValueGrowthFactor.Tem(level);
            if (GetAuxiliaryNeed != null)
            {
                needValueBase = GetAuxiliaryNeed.baseValue;
            }
            if (configValue != null)
            {
                return configValue.auxiliaryNeed_Chapter1;
            }
            return 0;
        }
    }

    /// <summary>
    /// Computed text tagged with the level it was computed for.
    /// </summary>
    public class Value
    {
        public int level;

        public string value;

        public Value()
        {
            // -1 makes the first level comparison fail for any level of 0 or above, which forces a
            // computation.
            level = -1;
            value = null;
        }
    }
}

namespace Chapter
{
    public class Item1 : AttributeBase
    {
        public Item1(string chapterID, Handler OnUpgrade)
        {
            mT_StatusRecordType = CommonEnum.MT_StatusRecordType.Item_1;
            int _uid = (int)CommonEnum.ChapterAttributeType.item1;
            string _configID = "item1";
            Init(_uid, chapterID, _configID, OnUpgrade);
        }

        /// <summary>
        /// Same linear formula as the base but in float. A missing config logs an error and yields
        /// "0" instead of returning null.
        /// </summary>
        public override Value GetOtherValue
        {
            get
            {
                if (otherValue == null)
                {
                    otherValue = new Value();
                }
                if (otherValue.level != GetLevel)
                {
                    ConfigValueBase configureData = GetConfig;
                    float _a = 0;
                    float baseValue = 0f;
                    int initLevel = 0;
                    if (configureData != null)
                    {
                        _a = configureData._a;
                        baseValue = configureData.baseValue;
                        initLevel = configureData.intiLevel;
                    }
                    else
                    {
                        Debug.LogError(" config is null !  < item1 >");
                    }
                    otherValue.level = GetLevel;
                    otherValue.value = (baseValue + _a * (GetLevel - initLevel)).ToString();
                }
                return otherValue;
            }
        }

        public override void Unlock(Handler callBack)
        {
            base.Unlock(callBack);
            // Runs after the base so the save record is written before the chapter is told to
            // queue a show.
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.AddShowQueueNumber(null);
        }

        public override void Upgrade(Handler callBack)
        {
            // OnUpgrade runs after the base so GetOtherValue reflects the new level; the message
            // is the enum value and the effect joined by a comma.
            base.Upgrade(callBack);
            if (OnUpgrade != null)
            {
                OnUpgrade(string.Format("{0},{1}", (int)CommonEnum.ChapterAttributeType.item1, GetOtherValue.value));
            }
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.AddShowQueueNumber(null);
        }

    }
}

namespace Chapter
{
    public class Item101 : AttributeBase
    {
        public Item101(string chapterID, Handler OnUpgrade)
        {
            mT_StatusRecordType = CommonEnum.MT_StatusRecordType.Default;
            int _uid = (int)CommonEnum.ChapterAttributeType.item101;
            string _configID = "item101";
            Init(_uid, chapterID, _configID, OnUpgrade);
        }

        public override Value GetOtherValue
        {
            get
            {
                if (otherValue == null)
                {
                    otherValue = new Value();
                }
                if (otherValue.level != GetLevel)
                {
                    float _a = 0;
                    double baseValue = 0;
                    ConfigValueBase configureData = GetConfig;
                    if (configureData != null)
                    {
                        baseValue = configureData.baseValue;
                        _a = configureData._a;
                    }
                    else
                    {
                        Debug.LogError(" config is null !  < item101 >");
                    }
                    // Up to level 10 the factor is 4·L²+7, so level 3 gives 43. Above 10, the
                    // level-10 factor 407 is multiplied by _a for each extra level, so the two
                    // pieces meet at 10. Example: baseValue 1, _a 1.1, level 12 gives
                    // floor(407·1.21) = 492.
                    if (GetLevel <= 10)
                    {
                        baseValue = baseValue * (4 * Math.Pow(GetLevel, 2) + 7);
                        baseValue = Math.Floor(baseValue);
                    }
                    else
                    {
                        baseValue = baseValue * ((4 * Math.Pow(10, 2) + 7) * Math.Pow(_a, GetLevel - 10));
                        baseValue = Math.Floor(baseValue);
                    }
                    otherValue.level = GetLevel;
                    otherValue.value = baseValue.ToString();
                }
                return otherValue;
            }
        }

        /// <summary>
        /// Differs from the base cost in three ways: rows are read by absolute level, the
        /// multiplier is the main-need base, and the starting cost is assigned at indices 0 and 1
        /// rather than at intiLevel. From index 2 on it compounds. Example: needValue 50, main base
        /// 2, growth 0.2, intiLevel 1, level 3 gives 100, 120, 144.
        /// </summary>
        public override Value GetUpgradeNeed
        {
            get
            {
                if (upgradeNeed == null)
                {
                    upgradeNeed = new Value();
                }
                if (upgradeNeed.level != GetLevel)
                {
                    upgradeNeed.level = GetLevel;
                    float baseValue = 0;
                    int intiLevel = 0;
                    if (GetConfig != null)
                    {
                        baseValue = GetConfig.needValue;
                        intiLevel = GetConfig.intiLevel;
                    }
                    float _a = 0;
                    float needValueBase = 0;
                    double resultValue = 0;
                    for (int index = intiLevel; index <= GetLevel; index++)
                    {
                        needValueBase = GetUpgradeNeedGrowthFactor(index, out _a);

                        if (index <= 1)
                        {
                            resultValue = _a * baseValue;
                        }
                        else
                        {
                            resultValue *= (1 + needValueBase);
                            resultValue = Math.Round(resultValue);
                        }
                    }
                    upgradeNeed.value = resultValue.ToString("0.###############");
                }
                return upgradeNeed;
            }
        }

        public override void Unlock(Handler callBack)
        {
            base.Unlock(callBack);
        }

        public override void Upgrade(Handler callBack)
        {
            base.Upgrade(callBack);
            if (OnUpgrade != null)
            {
                OnUpgrade(string.Format("{0},{1}", (int)CommonEnum.ChapterAttributeType.item101, GetOtherValue.value));
            }
        }

        /// <summary>
        /// Same as the base helper, but reads the mainNeed_Chapter1 column and the mainNeed base;
        /// this class's GetUpgradeNeed binds to this one.
        /// </summary>
        private float GetUpgradeNeedGrowthFactor(int level, out float needValueBase)
        {
            needValueBase = 0;
            ConfigValueGrowthFactor configValue = ConfigValueGrowthFactor.Tem(level);
            if (GetMainNeed != null)
            {
                needValueBase = GetMainNeed.baseValue;
            }
            if (configValue != null)
            {
                return configValue.mainNeed_Chapter1;
            }
            return 0;
        }
    }
}

namespace Chapter
{
    public class Item102 : AttributeBase
    {
        /// <summary>
        /// 速度上限系数
        /// </summary>
        const float speedMaxRatio = 2;

        public Item102(string chapterID, Handler OnUpgrade)
        {
            mT_StatusRecordType = CommonEnum.MT_StatusRecordType.Default;
            int _uid = (int)CommonEnum.ChapterAttributeType.item102;
            string _configID = "item102";
            Init(_uid, chapterID, _configID, OnUpgrade);
        }

        /// <summary>
        /// 当前 移动速度
        /// </summary>
        public float GetCurMoveSpeed
        {
            get
            {
                // Float division makes the speed grow linearly and reach speedMaxRatio at
                // GetLevelMax. For example, max 20 and level 5 give 0.5.
                return speedMaxRatio / GetLevelMax * level;
            }
        }

        /// <summary>
        /// Same compounding as Item101's cost, using this class's main-need helper.
        /// </summary>
        public override Value GetUpgradeNeed
        {
            get
            {
                if (upgradeNeed == null)
                {
                    upgradeNeed = new Value();
                }
                if (upgradeNeed.level != GetLevel)
                {
                    upgradeNeed.level = GetLevel;
                    float baseValue = 0;
                    int intiLevel = 0;
                    if (GetConfig != null)
                    {
                        baseValue = GetConfig.needValue;
                        intiLevel = GetConfig.intiLevel;
                    }
                    float _a = 0;
                    float needValueBase = 0;
                    double resultValue = 0;
                    for (int index = intiLevel; index <= GetLevel; index++)
                    {
                        needValueBase = GetUpgradeNeedGrowthFactor(index, out _a);
                        if (index <= 1)
                        {
                            resultValue = _a * baseValue;
                        }
                        else
                        {
                            resultValue *= (1 + needValueBase);
                            resultValue = Math.Round(resultValue);
                        }
                    }
                    upgradeNeed.value = resultValue.ToString("0.###############");
                }
                return upgradeNeed;
            }
        }

        public override Value GetOtherValue
        {
            get
            {
                if (otherValue == null)
                {
                    otherValue = new Value();
                }
                if (otherValue.level != GetLevel)
                {
                    float baseValue = 0;
                    float _a = 0;
                    // Defaults to 1 without config so the loop still starts at level 1.
                    int initLevel = 1;
                    if (GetConfig != null)
                    {
                        baseValue = GetConfig.baseValue;
                        _a = GetConfig._a;
                        initLevel = GetConfig.intiLevel;
                    }
                    else
                    {
                        Debug.LogError(" config is null !  < Item102 >");
                    }
                    otherValue.level = GetLevel;
                    // Stepped value: only level 1 and multiples of 5 in the range write it, and
                    // the last write wins. Level 1 gives 1/baseValue; level 5k gives that times
                    // _a^k, using integer i/5. Example: baseValue 2, _a 1.5, level 12 takes the
                    // level-10 write, 0.5·2.25 = 1.125. If no such level is in the range, the text
                    // keeps its previous content.
                    for (int i = initLevel; i <= GetLevel; i++)
                    {
                        if (i == 1)
                        {
                            otherValue.value = (1 / baseValue).ToString();
                        }
                        else if (i % 5 == 0)
                        {
                            otherValue.value = (1 / baseValue * Mathf.Pow(_a, (i / 5))).ToString();
                        }
                    }
                }
                return otherValue;
            }
        }

        public override void Unlock(Handler callBack)
        {
            base.Unlock(callBack);
        }

        public override void Upgrade(Handler callBack)
        {
            base.Upgrade(callBack);
            if (OnUpgrade != null)
            {
                OnUpgrade(string.Format("{0},{1}", (int)CommonEnum.ChapterAttributeType.item102, GetOtherValue.value));
            }
            // These run after the base Upgrade, so the move speed pushed to the consumer manager
            // comes from the upgraded level.
            ChapterControl chapter = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;
            SingletonBehaviour<ConsumerManager>.inst.SetMoveSpeed(GetCurMoveSpeed);
            SingletonBehaviour<ConsumerManager>.inst.SetUseDeviceTime(chapter.GetOtherValue_UseDeviceTime);
        }

        private float GetUpgradeNeedGrowthFactor(int level, out float needValueBase)
        {
            needValueBase = 0;
            ConfigValueGrowthFactor configValue = ConfigValueGrowthFactor.Tem(level);
            if (GetMainNeed != null)
            {
                needValueBase = GetMainNeed.baseValue;
            }
            if (configValue != null)
            {
                return configValue.mainNeed_Chapter1;
            }
            return 0;
        }
    }
}

namespace Chapter
{
    public class Item103 : AttributeBase
    {
        public Item103(string chapterID, Handler OnUpgrade)
        {
            mT_StatusRecordType = CommonEnum.MT_StatusRecordType.Default;
            int _uid = (int)CommonEnum.ChapterAttributeType.item103;
            string _configID = "item103";
            Init(_uid, chapterID, _configID, OnUpgrade);
        }

        public override Value GetOtherValue
        {
            get
            {
                if (otherValue == null)
                {
                    otherValue = new Value();
                }
                if (otherValue.level != GetLevel)
                {
                    otherValue.level = GetLevel;
                    // The effect is the level itself.
                    otherValue.value = GetLevel.ToString();
                }
                return otherValue;
            }
        }

        /// <summary>
        /// Cache for the cost computed at the level below the current one. For example, at level 3
        /// it holds the cost compounded up to level 2.
        /// </summary>
        Value lastUpgradeNeed;
        public Value GetLastUpgradeNeed
        {
            get
            {
                if (lastUpgradeNeed == null)
                {
                    lastUpgradeNeed = new Value();
                }
                int last = GetLevel - 1;
                if (lastUpgradeNeed.level != last)
                {
                    lastUpgradeNeed.level = last;
                    float baseValue = 0;
                    int intiLevel = 0;
                    if (GetConfig != null)
                    {
                        baseValue = GetConfig.needValue;
                        intiLevel = GetConfig.intiLevel;
                    }
                    float _a = 0;
                    float needValueBase = 0;
                    double resultValue = 0;
                    // Same compounding as GetUpgradeNeed, but the loop stops at level - 1.
                    for (int index = intiLevel; index <= last; index++)
                    {
                        needValueBase = GetLastUpgradeNeedGrowthFactor(index, out _a);
                        if (index <= 1)
                        {
                            resultValue = _a * baseValue;
                        }
                        else
                        {
                            resultValue *= (1 + needValueBase);
                            resultValue = Math.Round(resultValue);
                        }
                    }
                    lastUpgradeNeed.value = resultValue.ToString("0.###############");
                }
                return lastUpgradeNeed;
            }
        }

        public override Value GetUpgradeNeed
        {
            get
            {
                if (upgradeNeed == null)
                {
                    upgradeNeed = new Value();
                }
                if (upgradeNeed.level != GetLevel)
                {
                    upgradeNeed.level = GetLevel;
                    float baseValue = 0;
                    int intiLevel = 0;
                    if (GetConfig != null)
                    {
                        baseValue = GetConfig.needValue;
                        intiLevel = GetConfig.intiLevel;
                    }
                    float _a = 0;
                    float needValueBase = 0;
                    double resultValue = 0;
                    for (int index = intiLevel; index <= GetLevel; index++)
                    {
                        needValueBase = GetUpgradeNeedGrowthFactor(index, out _a);
                        if (index <= 1)
                        {
                            resultValue = _a * baseValue;
                        }
                        else
                        {
                            resultValue *= (1 + needValueBase);
                            resultValue = Math.Round(resultValue);
                        }
                    }
                    upgradeNeed.value = resultValue.ToString("0.###############");
                }
                return upgradeNeed;
            }
        }


        public override void Unlock(Handler callBack)
        {
            base.Unlock(callBack);
        }

        public override void Upgrade(Handler callBack)
        {
            base.Upgrade(callBack);
            if (OnUpgrade != null)
            {
                OnUpgrade(string.Format("{0},{1}", (int)CommonEnum.ChapterAttributeType.item103, GetOtherValue.value));
            }
            ChapterControl chapter = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;
            // The chapter unlocks a device when it allows that and otherwise upgrades one, each
            // with the new level; a failure only logs an error.
            if (chapter.IsCanUnlockDevice)
            {
                if (!chapter.UnlockDevice(level))
                {
                    Debug.LogError("解锁设备失败！");
                    return;
                }
            }
            else
            {
                if(!chapter.UpgradeDevice(level))
                {
                    Debug.LogError("强化设备失败！");
                }
            }
        }

        /// <summary>
        /// Identical to GetUpgradeNeedGrowthFactor; both read the main-need column.
        /// </summary>
        private float GetLastUpgradeNeedGrowthFactor(int level, out float needValueBase)
        {
            needValueBase = 0;
            ConfigValueGrowthFactor configValue = ConfigValueGrowthFactor.Tem(level);
            if (GetMainNeed != null)
            {
                needValueBase = GetMainNeed.baseValue;
            }
            if (configValue != null)
            {
                return configValue.mainNeed_Chapter1;
            }
            return 0;
        }
        private float GetUpgradeNeedGrowthFactor(int level, out float needValueBase)
        {
            needValueBase = 0;
            ConfigValueGrowthFactor configValue = ConfigValueGrowthFactor.Tem(level);
            if (GetMainNeed != null)
            {
                needValueBase = GetMainNeed.baseValue;
            }
            if (configValue != null)
            {
                return configValue.mainNeed_Chapter1;
            }
            return 0;
        }
    }
}

namespace Chapter
{
    public class Item2 : AttributeBase
    {
        /// <summary>
        /// UI text cache, kept separate from otherValue so each can be cached per level.
        /// </summary>
        Value otherValueUI;
        /// <summary>
        /// Lazily loaded "creatInterval:chapterID" row whose baseValue
        /// GetCreateConsumerIntervalTime uses.
        /// </summary>
        ConfigValueBase createConsumerIntervalTimeValue;

        public Item2(string chapterID, Handler OnUpgrade)
        {
            mT_StatusRecordType = CommonEnum.MT_StatusRecordType.Item_2;
            int _uid = (int)CommonEnum.ChapterAttributeType.item2;
            string _configID = "item2";
            Init(_uid, chapterID, _configID, OnUpgrade);
        }

        public override Value GetOtherValue
        {
            get
            {
                if (otherValue == null)
                {
                    otherValue = new Value();
                }
                if (otherValue.level != GetLevel)
                {
                    int intiLevel = 0;
                    float baseValue = 0;
                    float _a = 0;
                    ConfigValueBase config = GetConfig;
                    if (config != null)
                    {
                        baseValue = config.baseValue;
                        intiLevel = config.intiLevel;
                    }
                    else
                    {
                        Debug.LogError(" config is null !  < item2 >");
                    }
                    otherValue.level = GetLevel;
                    float result = baseValue;
                    ConfigValueGrowthFactor growthFactor = null;
                    // Additive: starts at baseValue and adds the item2_Chapter1 growth of every
                    // row from intiLevel to the level, both ends included. Example: baseValue 0.1,
                    // intiLevel 1, growth 0.02, level 3 adds three times, giving about 0.16. A
                    // missing row logs an error and reuses the previous row's growth, or 0 before
                    // any row.
                    for (int index = intiLevel; index <= GetLevel; index++)
                    {
                        growthFactor = ConfigValueGrowthFactor.Tem(index);
                        if (growthFactor != null)
                        {
                            _a = growthFactor.item2_Chapter1;
                        }
                        else
                        {
                            Debug.LogError(" ConfigValueGrowthFactor is null !  < item2 >");
                        }
                        result += _a;
                    }

                    otherValue.value = result.ToString();
                }
                return otherValue;
            }
        }

        public override string GetOtherValue_UI
        {
            get
            {
                if (otherValueUI == null)
                {
                    otherValueUI = new Value();
                }
                if (otherValueUI.level != GetLevel)
                {
                    otherValueUI.level = GetLevel;
                    // Shown as a percent: 0.16 becomes 16.00 before AuHelper.TryStringToString
                    // formats it.
                    decimal value = decimal.Parse(GetOtherValue.value);
                    value *= 100;
                    otherValueUI.value = AuHelper.TryStringToString(value.ToString());
                }
                return otherValueUI.value;
            }
        }

        private ConfigValueBase GetCreateConsumerIntervalTimeValue
        {
            get
            {
                if (createConsumerIntervalTimeValue == null)
                {
                    createConsumerIntervalTimeValue = ConfigValueBase.Tem("creatInterval:" + chapterID);
                }
                return createConsumerIntervalTimeValue;
            }
        }

        public float GetCreateConsumerIntervalTime
        {
            get
            {
                float needValue;
                if (!float.TryParse(GetOtherValue.value, out needValue))
                {
                    Debug.LogError(string.Format("<{0}>  -- !!!", otherValue));
                    return 0;
                }
                float baseValue = GetCreateConsumerIntervalTimeValue.baseValue;
                // Equals base/(1+value), so a larger item2 value shortens the interval. For
                // example, base 2 and value 0.16 give about 1.724. Unparsable value text returns 0
                // instead.
                return 1f / ((1 / baseValue) * (1 + needValue));
            }
        }

        public override void Unlock(Handler callBack)
        {
            base.Unlock(callBack);
        }

        public override void Upgrade(Handler callBack)
        {
            base.Upgrade(callBack);
            if (OnUpgrade != null)
            {
                // Unlike the other items, the message carries the interval time rather than the
                // effect value.
                OnUpgrade(string.Format("{0},{1}", (int)CommonEnum.ChapterAttributeType.item2, GetCreateConsumerIntervalTime));
            }
            Debug.LogFormat("item 102 level:{0}", GetLevel);
        }
    }
}
