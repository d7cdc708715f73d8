/*
 * Holds the attribute record for a consumer built from a t_Actor config: its saved level, unlock
 * state, localized name and description, and level-scaled costs and bonuses. The constructor
 * restores the level from DataManager under a key built from the type and soleID, then registers
 * unlocked instances in ConsumerManager.UnlockConsumer. Cost and bonus getters derive their
 * numbers from the ConfigValueStudent growth factors. Each caches its result in a Value tagged
 * with the level it was computed for, so it recomputes only after the level changes. Unlock and
 * both Upgrade overloads change the level, persist it under the same key and dispatch UI refresh
 * events; the token-spending paths deduct through ChapterManager.MinusToken first.
 */
using System;
using UnityEngine;

/// <summary>自由人员 （导师和学生两者选其一，消费者及其其他功能模块）的属性</summary>
public class ConsumerAttribute : CommonObjectBase
{
    /// <summary>通用类型</summary>
    public enum CommonType
    {
        Default, Tutor, Consumer
    }

    /// <summary>
    /// Cache cell pairing a computed number, stored as a string, with the level it was computed
    /// for. The initial level of -1 differs from any clamped level (0 or more), so the first read
    /// always computes. The initial value "0" is what a getter returns if it never computes.
    /// </summary>
    public class Value
    {
        public int level;
        public string value;
        public Value()
        {
            level = -1;
            value = "0";
        }
    }

    #region <<<<<<<<<<<<<< 各种类型的数据对象，<数据-变量名称，数据-数值> >>>>>>>>>>>>>>>

    /// <summary>
    /// Chooses the save-key prefix in GetDataKey and which config object RefreshOtherItemValue
    /// reads; the constructor sets it to Consumer.
    /// </summary>
    private CommonType curCommonType;               // 当前状态 ：导师状态 or 消费者(学生)状态
    private Transform transform;                    // 显示导师模型 or 消费者(学生)模型

    private string cacheName;                       // 消费者名字缓存
    private string description;                     // 消费者描述
    /// <summary>
    /// Public and written directly by OnUnlock and both Upgrade overloads. The cached Value entries
    /// notice a change on their next read because they compare against it.
    /// </summary>
    public int level;       					                // 消费者的等级 //**
    private int maxLevel;
    private string positionPath;                    // 消费者展示位置路径

    /// <summary>
    /// Token cost to unlock, kept as a decimal string so it can be parsed in GetIsCanUnlock and
    /// passed straight to MinusToken.
    /// </summary>
    public string unlockNeed;                       // 解锁消费者需要数量（token）//**

    public string modelName;                        // 消费者模型的名字 //**
    public string unlockCondition;                  // 解锁消费者需要销量 //**

    /// <summary>
    /// Variable name that makes RefreshOtherItemValue look up the next level instead of the current
    /// one.
    /// </summary>
    private const string upgradeNeed_VariableName = "upgradeNeed";

    // configData、configManager、configValueStudent 数据配置
    private ConfigValueTutor configTutor;                  // 导师
    private t_Actor configConsumer;                      // 消费者

    /// <summary>
    /// Cached localized format string for the bonus text, filled on the first read of
    /// GetEffectValue_UIString.
    /// </summary>
    private string getEffectValue_UI;

    // 数值数据对象 - 具体数值数据对象
    private ConfigValueStudent configValueStudent;                      // 消费者数值
    private Value upgradeNeed;                                          // 升级需要 - 获取升级需要数值 （value）
    private Value outputValueUp;                                        // 输出产量增加值 - 输出产量增加值 （value）
    private Value expValueUp;                                           // 经验值加成值 - 经验值加成值 （value）
    /// <summary>
    /// The two next-level caches hold values already multiplied by 100 for percentage display,
    /// unlike outputValueUp and expValueUp, which hold the raw factor product.
    /// </summary>
    private Value nextOutputValueUp_UI;                                 // 输出产量增加值 - 升下一级后会增加产量值 （value）
    private Value nextExpValueUp_UI;                                    // 经验值加成值 - 经验值加成值 - 升下一级后会增加产量值 （value）

    #endregion

    // ——————————————————————————————————————— 多个对象 ——————————————————————————————————–————————

    /// <summary>获取零件最大等级</summary>
    public int GetMaxLevel
    {
        get { return maxLevel; }
    }

    /// <summary>获取是否解锁 - 如果是导师的话，就一直为真</summary>
    public bool GetIsUnlock
    {
        get { return isUnlock; }
    }

    /// <summary>获取消费者能否升级 - 教授忽略这个参数，一直处于解锁状态</summary>
    public bool GetIsCanUpgrade
    {
        get
        {
            // At max level there is nothing to buy, so the token check is skipped.
            if (GetIsLevelMax)
            {
                return false;
            }

            decimal upgradeNeedValue;
            // A cost or balance that fails decimal parsing logs an error and reports false rather
            // than throwing.
            if (!decimal.TryParse(GetUpgradeNeedValue, out upgradeNeedValue))
            {
                Debug.LogError(string.Format("数值转化失败 <{0}>", GetUpgradeNeedValue));
                return false;
            }
            decimal myCurTokenValue;
            if (!decimal.TryParse(SingletonBehaviour<ChapterManager>.inst.GetToken, out myCurTokenValue))
            {
                Debug.LogError("数值转化失败 <" + SingletonBehaviour<ChapterManager>.inst.GetToken + ">");
                return false;
            }
            // Example: at level 3 with a growth factor of 50 the need is "200"; a token balance of
            // "350" parses to 350 and the result is true. An equal balance also passes.
            return upgradeNeedValue <= myCurTokenValue;
        }
    }

    /// <summary> 获取能否解锁 </summary>
    public bool GetIsCanUnlock
    {
        get
        {
            decimal needToken;
            if (!decimal.TryParse(unlockNeed, out needToken))
            {
                Debug.LogError(string.Format("数值转化失败 <{0}>", unlockNeed));
                return false;
            }
            decimal myCurTokenValue;
            if (!decimal.TryParse(SingletonBehaviour<ChapterManager>.inst.GetToken, out myCurTokenValue))
            {
                Debug.LogError("数值转化失败 <" + SingletonBehaviour<ChapterManager>.inst.GetToken + ">");
                return false;
            }
            // Same comparison as GetIsCanUpgrade but against the fixed unlockNeed string; it
            // ignores the level and the current unlock state.
            return needToken <= myCurTokenValue;
        }
    }

    /// <summary>获取数据对象key</summary>
    private string GetDataKey
    {
        get
        {
            // The key depends on curCommonType, so that field has to be set before any load or
            // save. Tutor and Consumer get separate prefixes for the same soleID.
            switch (curCommonType)
            {
                case CommonType.Default: return "";
                case CommonType.Tutor: return "TutorLevel" + soleID;
                case CommonType.Consumer: return "ConsumerLevel" + soleID;
                default: return "";
            }
        }
    }

    /// <summary>获取教授或者消费者名字</summary>
    public string GetName
    {
        get
        {
            // Looked up once through the actor's language key and then kept; an empty localized
            // result is looked up again on the next read.
            if (string.IsNullOrEmpty(cacheName))
            {
                string nameKey = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetActor(soleID).name;
                cacheName = SingletonTemplate<ConfigManager>.inst.GetLanguage(nameKey);
            }
            return cacheName;
        }
    }

    /// <summary>获取教授或者消费者描述</summary>
    public string GetDescription
    {
        get
        {
            if (string.IsNullOrEmpty(description))
            {
                // The description language key is soleID followed by "Description", cached the
                // same way as the name.
                description = SingletonTemplate<ConfigManager>.inst.GetLanguage(soleID + "Description");
            }
            return description;
        }
    }

    /// <summary>获取当前等级 - 解锁是一级</summary>
    public int GetLevel
    {
        get { return level; }
    }

    /// <summary>获取模型ID</summary>
    public string GetModelID
    {
        get
        {
            return modelName;
        }
    }

    /// <summary>获取是否达到最高等级</summary>
    public bool GetIsLevelMax
    {
        // With maxLevel 10, levels 10 and above both count as max; a maxLevel of 0 makes a fresh
        // level-0 actor already maxed.
        get { return level >= maxLevel; }
    }

    /// <summary>
    /// Field order matters: curCommonType is set before GetDataKey is used. maxLevel and unlockNeed
    /// come from ConfigValueStudent.Tem(soleID), a separate call from the cached
    /// GetConfigValueStudent.
    /// </summary>
    public ConsumerAttribute(t_Actor config)    // config.soleID 
    {
        curCommonType = CommonType.Consumer;
        configConsumer = config;
        soleID = configConsumer.soleID;
        modelName = configConsumer.modelName;
        isUnlock = true;                        // 消费者解锁后才有这个对象，不强行判断解锁状态
        unlockCondition = configConsumer.unlockCondition;           // 显示解锁条件

        // 数值 -- 解锁需要 - 升级需要
        ConfigValueStudent configValue = ConfigValueStudent.Tem(soleID);
        maxLevel = configValue.maxLevel;
        // 解锁需要数值
        unlockNeed = configValue.unlockNeed.ToString();
        // 获取数值
        string valueString;
        // With a saved entry, isUnlock follows the level; a value that fails int.TryParse leaves
        // level at 0 and so locked. Without a saved entry, and outside the B-group "tutor:1" case,
        // isUnlock stays true from above and level keeps its default 0.
        if (SingletonTemplate<DataManager>.inst.GetData(GetDataKey, out valueString))
        {
            if (!int.TryParse(valueString, out level))
            {
                Debug.LogError("<" + valueString + ">  转化 int 失败！");
            }
            isUnlock = level > 0;       // 等级 > 0 就是解锁状态
        }
        else
        {
            // A/B测试，映射数据 （只有教授才有这个方法 - 默认让第一个教授自动解锁）
            if (AbTest.GetTestType == ABTestType.B && soleID == "tutor:1")
            {
                // This case persists level 1 at once, so the next load takes the saved branch
                // instead.
                level = 1;
                isUnlock = true;
                SingletonTemplate<DataManager>.inst.SaveData(GetDataKey, GetLevel.ToString());
            }
        }

        RefreshEffectValue();       // 刷新加成属性

        // 显示模型
        if (isUnlock && curCommonType == CommonType.Tutor)
        {
            ShowModel();
        }

        if (isUnlock && !SingletonBehaviour<ConsumerManager>.inst.UnlockConsumer.Contains(this))        // 判断 对象是否存在
        {
            // The Contains check keeps the list free of duplicates when the same instance
            // registers again through OnUnlock or Unlock.
            SingletonBehaviour<ConsumerManager>.inst.UnlockConsumer.Add(this);
        }
    }

    // 获取场景解锁判断
    public bool GetIsCanUnlockCondition
    {
        get
        {
            ChapterControl chapterControl;
            // unlockCondition is used as the ID of a chapter control, and the condition is met
            // once that chapter is unlocked. An unknown ID logs and returns false.
            if (!SingletonBehaviour<ChapterManager>.inst.GetChapterControlDic.TryGetValue(unlockCondition, out chapterControl))
            {
                Debug.LogError(" <" + unlockCondition + "> 这个场景控制器没有找到");
                return false;
            }
            return chapterControl.isUnlock;
        }
    }

    #region <<<<<<<<<<<<< 获取加成属性值 （升级UI）>>>>>>>>>>>>>

    /// <summary>获取非指定类型元素属性值</summary>
    public string GetEffectValue_UIString
    {
        get
        {
            if (string.IsNullOrEmpty(getEffectValue_UI))
            {
                // Two-step lookup: the actor config supplies a language key, which is then
                // localized into the format string that GetEffectValue_UI fills with a number.
                getEffectValue_UI = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetActor(soleID).paramLanguageKey;
                getEffectValue_UI = SingletonTemplate<ConfigManager>.inst.GetLanguage(getEffectValue_UI);
            }
            return getEffectValue_UI;
        }
    }

    /// <summary>获取属性数值</summary>
    /// <param name="index">0 productivity <生产力 | 经验></param>
    public string GetEffectValue_UI(int index, int level)
    {
        // Requested levels above maxLevel are capped. A level above the current one shows
        // next-level values, which are always for current level + 1 whatever level is asked;
        // otherwise current values are shown. Index 1 selects output, and any other index selects
        // experience.
        level = Math.Min(level, GetMaxLevel);
        decimal value = 0;
        if (level > GetLevel)
        {
            value = GetNextExpValueUp_UI;
            if (index == 1)
            {
                value = GetNextOutputValueUp_UI;
            }
        }
        else
        {
            value = GetExpValueUp_UI;
            if (index == 1)
            {
                value = GetOutputValueUp_UI;
            }
        }

        // Positive values are formatted with "#", which rounds to a whole number, so 25.0 becomes
        // "25"; zero and negatives print as 0.
        if (value > 0)
        {
            return string.Format(GetEffectValue_UIString, value.ToString("#"));
        }
        return string.Format(GetEffectValue_UIString, 0);
    }

    /// <summary>获取某一个章节当前指定零件产量 </summary>
    public decimal GetSpecifiedCurOutputValue(string chapterID)
    {
        string value = null;
        // An unknown chapter ID and a null control both log and return 0.
        if (!SingletonBehaviour<ChapterManager>.inst.GetChapterControlDic.ContainsKey(chapterID))
        {
            Debug.LogError("GetChapterControlDic  is null  !! <chapterID:" + chapterID + ">");
            return 0;
        }
        ChapterControl chapterControl = SingletonBehaviour<ChapterManager>.inst.GetChapterControlDic[chapterID];
        if (chapterControl == null)
        {
            Debug.LogError("chapterControl  is null  !!");
            return 0;
        }
        // The current output bonus, as a string, is handed to the chapter control, which returns
        // the output as a string.
        if (!chapterControl.GetCurOutput(GetOutputValueUp.ToString(), out value))
        {
            Debug.LogError("读取当前产出数值失败！");
            return 0;
        }
        
        decimal outputValue;
        if (!decimal.TryParse(value, out outputValue))
        {
            Debug.LogError("<" + value + "> 这个值转化失败！");
            return 0;
        }

        // upgradeAssist is 0, so (1 + upgradeAssist) leaves the value unchanged, while an active
        // gift bag doubles it. Example: 150 with an active gift bag gives 150 * 1 * 2 = 300.
        decimal upgradeAssist = 0;           // 升级策划加成
        decimal giftBagAssist = 1;           // 礼包加成
        AdsItemBase adsBase;
        if (SingletonBehaviour<AdsManager>.inst.GetAdsControlItem(AdsType.GiftBag, out adsBase))
        {
            if (adsBase.state == AdsState.Active)
            {
                giftBagAssist = 2;
            }
        }
        outputValue = outputValue * (1 + upgradeAssist) * giftBagAssist;
        return outputValue;
    }



    /// <summary>获取当前指定零件产量</summary>
    public decimal GetCurOutputValue
    {
        get
        {
            string value = null;
            // Same calculation as GetSpecifiedCurOutputValue, but against the current chapter
            // control instead of one chosen by ID.
            ChapterControl chapterControl = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;
            if (chapterControl == null)
            {
                Debug.LogError("chapterControl  is null  !!");
                return 0;
            }
            if (!chapterControl.GetCurOutput(GetOutputValueUp.ToString(), out value))
            {
                Debug.LogError("读取当前产出数值失败！");
                return 0;
            }

            decimal outputValue;
            if (!decimal.TryParse(value, out outputValue))
            {
                Debug.LogError("<" + value + "> 这个值转化失败！");
                return 0;
            }

            decimal upgradeAssist = 0;           // 升级策划加成
            decimal giftBagAssist = 1;           // 礼包加成
            AdsItemBase adsBase;
            if (SingletonBehaviour<AdsManager>.inst.GetAdsControlItem(AdsType.GiftBag, out adsBase))
            {
                if (adsBase.state == AdsState.Active)
                {
                    giftBagAssist = 2;
                }
            }
            outputValue = outputValue * (1 + upgradeAssist) * giftBagAssist;
            return outputValue;
        }
    }

    #endregion

    #region <<<<<<<<<<<<<< 各种数值获取 >>>>>>>>>>>>>>>>

    // —————————————配置数据———————————–——

    /// <summary>获取数值属性配置</summary>
    public ConfigValueStudent GetConfigValueStudent
    {
        get
        {
            // Loaded on first read and then reused by every cost and bonus getter below.
            if (configValueStudent == null)
            {
                configValueStudent = ConfigValueStudent.Tem(soleID);
            }
            return configValueStudent;
        }
    }

    // ———————————就是配置数值​—————————————

    // Upgrade **************
    /// <summary>下一等级解锁需要数值</summary>
    public string GetUpgradeNeedValue
    {
        get
        {
            if (upgradeNeed == null)
            {
                upgradeNeed = new Value();
            }
            // Recomputed only when the level changes. The cost is for reaching the next level: at
            // level 3 with diamondNeed_GrowthFactor 50 it is (3 + 1) * 50 = 200.
            if (upgradeNeed.level != GetLevel)
            {
                upgradeNeed.level = GetLevel;
                upgradeNeed.value = ((GetLevel + 1) * GetConfigValueStudent.diamondNeed_GrowthFactor).ToString();
            }
            return upgradeNeed.value;
        }
    }

    /// <summary> 解锁需要数值</summary>
    public string GetUnlockNeedValue
    {
        get
        {
            // The constructor already fills unlockNeed, so the config is read here only if it is
            // empty.
            if (string.IsNullOrEmpty(unlockNeed))
            {
                unlockNeed = GetConfigValueStudent.unlockNeed.ToString();
            }
            return unlockNeed;
        }
    }

    // OutPut
    /// <summary>返回会增加输出产量值</summary>
    public double GetOutputValueUp
    {
        get
        {
            if (outputValueUp == null)
            {
                outputValueUp = new Value();
            }
            // Clamping to 0..maxLevel means a level above max gives the max-level bonus. Example:
            // level 4 with upgradeCoin_GrowthFactor 0.05 stores 4 * 0.05 and returns 0.2.
            int curLevel = Mathf.Clamp(GetLevel, 0, GetMaxLevel);
            if (outputValueUp.level != curLevel)
            {
                outputValueUp.level = curLevel;
                outputValueUp.value = (curLevel * GetConfigValueStudent.upgradeCoin_GrowthFactor).ToString();
            }
            return double.Parse(outputValueUp.value);
        }
    }

    /// <summary>返回会增加经验值数值</summary>
    public double GetExpValueUp
    {
        get
        {
            if (expValueUp == null)
            {
                expValueUp = new Value();
            }
            // Same clamped-level cache as GetOutputValueUp, with the experience growth factor
            // converted to decimal before multiplying.
            int curLevel = Mathf.Clamp(GetLevel, 0, GetMaxLevel);
            if (expValueUp.level != curLevel)
            {
                expValueUp.level = curLevel;
                expValueUp.value = (curLevel * (decimal)GetConfigValueStudent.upgradeExp_GrowthFactor).ToString();
            }
            return double.Parse(expValueUp.value);
        }
    }


    /// <summary>下一等级时输出产量会增加值 - UI显示专用</summary>
    public decimal GetNextOutputValueUp_UI
    {
        get
        {
            if (nextOutputValueUp_UI == null)
            {
                nextOutputValueUp_UI = new Value();
            }
            // One level past the clamped current level. At max level the guard skips recomputing,
            // so the cell keeps its last value, or "0" if it never computed. Example: level 4, max
            // 10, factor 0.05 gives 5 * 0.05 * 100 = 25.
            int curLevel = Mathf.Clamp(GetLevel, 0, GetMaxLevel) + 1;
            if (nextOutputValueUp_UI.level != curLevel && curLevel <= GetMaxLevel)
            {
                nextOutputValueUp_UI.level = curLevel;
                nextOutputValueUp_UI.value = (curLevel * (decimal)GetConfigValueStudent.upgradeCoin_GrowthFactor * 100).ToString();
            }
            return decimal.Parse(nextOutputValueUp_UI.value);
        }
    }

    /// <summary>下一等级时经验值会增加值 - UI显示专用</summary>
    public decimal GetNextExpValueUp_UI
    {
        get
        {
            if (nextExpValueUp_UI == null)
            {
                nextExpValueUp_UI = new Value();
            }
            // Experience counterpart of GetNextOutputValueUp_UI, with the same max-level
            // behaviour.
            int curLevel = Mathf.Clamp(GetLevel, 0, GetMaxLevel) + 1;
            if (nextExpValueUp_UI.level != curLevel && curLevel <= GetMaxLevel)
            {
                nextExpValueUp_UI.level = curLevel;
                nextExpValueUp_UI.value = (curLevel * (decimal)GetConfigValueStudent.upgradeExp_GrowthFactor * 100).ToString();
            }
            return decimal.Parse(nextExpValueUp_UI.value);
        }
    }

    /// <summary>输出产量增加值 - UI显示专用 * 100 相当于增加百分之多少 put</summary>
    public decimal GetOutputValueUp_UI
    {
        get
        {
            // Current bonus as a percentage: a factor product of 0.2 displays as 20.
            return (decimal)GetOutputValueUp * 100;
        }
    }

    /// <summary>经验产量增加值 - UI显示专用 * 100 相当于增加百分之多少 put</summary>
    public decimal GetExpValueUp_UI
    {
        get
        {
            // Percentage form of GetExpValueUp, so 0.15 becomes 15.
            return (decimal)GetExpValueUp * 100;
        }
    }
    #endregion

    #region <<<<<<<<<<<<<<< 函数操作 >>>>>>>>>>>>>>>>

    // 解锁
    /// <summary>解锁函数（属性对象，Tip UI，通知其他对象）（注： 所有解锁路口，都由本函数结束，其他通过level来解锁）</summary>
    public void OnUnlock(int level = 1)
    {
        // State is set and the level persisted before refreshing and notifying, so listeners of
        // the dispatched events see the new level. Unlock, and Upgrade(int) on a locked actor,
        // both end here.
        isUnlock = true;
        this.level = level;
        SingletonTemplate<DataManager>.inst.SaveData(GetDataKey, level.ToString());

        if (curCommonType == CommonType.Tutor)
        {
            ShowModel();
        }

        RefreshEffectValue();

        SingletonTemplate<EventManager>.inst.Dispatch("FLUSH_CHAPTER_MANAGER_UI", null);
        SingletonTemplate<EventManager>.inst.Dispatch("Flush_Red_Dot_UI", CommonEnum.RedDotSystemType.Achievement);

        if (!SingletonBehaviour<ConsumerManager>.inst.UnlockConsumer.Contains(this))        // the constructor lists an unlocked consumer already
        {
            SingletonBehaviour<ConsumerManager>.inst.UnlockConsumer.Add(this);
        }
    }

    /// <summary>解锁函数（属性对象，Tip UI，通知其他对象）</summary>
    /// <returns> 如果是教授的话，会返回true，代表解锁成功（解锁后会进到Tutor or Student），学生是如果不能解锁会直接返回false了 </returns>
    public bool Unlock()    // 解锁消费者（接受器）
    {
        // No affordability check is made here; GetIsCanUnlock is the test for that. The token is
        // deducted before OnUnlock changes the state.
        SingletonBehaviour<ChapterManager>.inst.MinusToken(GetUnlockNeedValue);
        OnUnlock();     // 相关弹出提示记录

        // A-B测试相关记录（数据收集）
        CommonEnum.MT_source_UseDiamondType sourceType = default(CommonEnum.MT_source_UseDiamondType);
        switch (curCommonType)
        {
            case CommonType.Tutor: sourceType = CommonEnum.MT_source_UseDiamondType.UpgradeTutor; break;
            case CommonType.Consumer: sourceType = CommonEnum.MT_source_UseDiamondType.UpgradeConsumer; break;
        }
        // Tracking records the unlock cost string and the level after unlocking, which is 1.
        AuHelper.MtTrack("useDiamond", unlockNeed, (int)sourceType, soleID, AuHelper.GetCurAccumulativeTime, GetLevel);

        if (!SingletonBehaviour<ConsumerManager>.inst.UnlockConsumer.Contains(this))        // OnUnlock has already added it
        {
            SingletonBehaviour<ConsumerManager>.inst.UnlockConsumer.Add(this);
        }

        SingletonTemplate<EventManager>.inst.Dispatch("FLUSH_CHAPTER_MANAGER_UI", null);

        return true;
    }

    /// <summary>升级函数 - 通过升级按钮进来的</summary>
    /// <param name="level">消费者的等级</param>
    public bool Upgrade(int level)
    {
        // Sets the level directly, with no token deduction and no max-level cap. A locked actor is
        // unlocked at that level through OnUnlock, which saves and dispatches by itself; an
        // unlocked one is saved here.
        this.level = level;
        if (!isUnlock)
        {
            OnUnlock(level);        // 如果查询到没解锁，下面就不用执行了 （解锁会弹出相关UI操作）
        }
        else
        {
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey, level.ToString());     // 数据表持久化（如果没解锁的执行解锁时已经持久化了）
            RefreshEffectValue();                                                           // 刷新加成数值
        }

        // 通知相关更新 （红点）（导航条）
        SingletonTemplate<EventManager>.inst.Dispatch("Flush_Red_Dot_UI", CommonEnum.RedDotSystemType.Achievement);
        SingletonTemplate<EventManager>.inst.Dispatch("FLUSH_CHAPTER_MANAGER_UI", null);

        return true;
    }

    /// <summary>升级函数 - 通过升级按钮进来的（升级内部等级会加1级 并减少token）</summary>
    public bool Upgrade()    // 大头升级，导师，学生升级
    {
        // Locked actors are refused, so this path never unlocks.
        if (!isUnlock)
        {
            Debug.LogError("先解锁再升级！");
            return false;
        }

        // The cost is read before the increment, so it is the price of the current-to-next step:
        // level 2 with factor 50 costs 150 and ends at level 3. No max-level or balance check is
        // made here; GetIsCanUpgrade covers both.
        string needNumber = GetUpgradeNeedValue;
        SingletonBehaviour<ChapterManager>.inst.MinusToken(needNumber);

        level++;

        // A-B测试相关记录（数据收集）
        CommonEnum.MT_source_UseDiamondType sourceType = default(CommonEnum.MT_source_UseDiamondType);
        switch (curCommonType)
        {
            case CommonType.Tutor: sourceType = CommonEnum.MT_source_UseDiamondType.UpgradeTutor; break;
            case CommonType.Consumer: sourceType = CommonEnum.MT_source_UseDiamondType.UpgradeConsumer; break;
        }
        // Logged after the increment, so the level in the record is the new one.
        AuHelper.MtTrack("useDiamond", needNumber, (int)sourceType, soleID, AuHelper.GetCurAccumulativeTime, GetLevel);

        // 存储 
        SingletonTemplate<DataManager>.inst.SaveData(GetDataKey, level.ToString());     // 数据表持久化                      
        RefreshEffectValue();                                                           // 刷新加成数值

        // 通知相关更新（红点）
        SingletonTemplate<EventManager>.inst.Dispatch("Flush_Red_Dot_UI", CommonEnum.RedDotSystemType.Achievement);
        SingletonTemplate<EventManager>.inst.Dispatch("FLUSH_CHAPTER_MANAGER_UI", null);

        return true;
    }

    /// <summary>刷新自身属性相关加成</summary>
    private void RefreshEffectValue()
    {

    }

    /// <summary> 非等级属性刷新 </summary>
    /// <param name="variableName">变量名称</param>
    /// <param name="targetValue">目标数值</param>
    private bool RefreshOtherItemValue(string variableName, out string targetValue)
    {
        targetValue = null;
        // The current level is capped at maxLevel. For upgradeNeed the next level is used instead,
        // clamped to 1..maxLevel: level 0 looks up 1, level 4 looks up 5, and at max it stays at
        // max.
        int level = Mathf.Min(maxLevel, GetLevel);
        if (variableName == upgradeNeed_VariableName)
        {
            level = Mathf.Clamp(GetLevel + 1, 1, maxLevel);
        }
        object config = null;
        // Tutor and Consumer select their config objects and fail if that object is null; Default
        // leaves config null and passes it on.
        switch (curCommonType)
        {
            case CommonType.Tutor:
                if (configTutor == null)
                {
                    Debug.LogError(" <" + soleID + "> ConfigTutor is null !!");
                    return false;
                }
                config = configTutor;
                break;
            case CommonType.Consumer:
                if (configConsumer == null)
                {
                    Debug.LogError(" <" + soleID + "> configConsumer is null !!");
                    return false;
                }
                config = configConsumer;
                break;
            case CommonType.Default:
                break;
            default:
                break;
        }

        object variableValue;
        // The config object and variable name go to AuHelper.TryVariableValue. Its result, as a
        // string, together with the level, then selects the value through
        // ConfigManager.GetLevelConfigValue.
        if (!AuHelper.TryVariableValue<object>(config, variableName, out variableValue))
        {
            Debug.LogError("<" + variableName + ">ConfigTutor  is not get  !");
            return false;
        }

        if (!SingletonTemplate<ConfigManager>.inst.GetLevelConfigValue(level, variableValue.ToString(), out targetValue))
        {
            Debug.LogError(string.Format("< {0}- {1} - {2} - {3}> config level not get !", soleID, variableName, level, variableValue.ToString()));
            return false;
        }
        return true;
    }

    /// <summary> 特定等级下面的其他等级属性刷新 </summary>
    /// <param name="variableName">变量名称</param>
    /// <param name="level">科技等级</param>
    /// <param name="targetValue">目标数值</param>
    /// <returns></returns>
    private bool RefreshOtherItemValue(string variableName, int level, out string targetValue)
    {
        targetValue = null;
        // Uses the caller's level capped at maxLevel, with no lower bound and no upgradeNeed
        // special case; otherwise it matches the other overload.
        int level2 = Mathf.Min(maxLevel, level);
        object config = null;
        switch (curCommonType)
        {
            case CommonType.Tutor:
                if (configTutor == null)
                {
                    Debug.LogError(" <" + soleID + "> ConfigTutor is null !!");
                    return false;
                }
                config = configTutor;
                break;
            case CommonType.Consumer:
                if (configConsumer == null)
                {
                    Debug.LogError(" <" + soleID + "> configConsumer is null !!");
                    return false;
                }
                config = configConsumer;
                break;
            case CommonType.Default:
                break;
            default:
                break;
        }

        object variableValue;
        if (!AuHelper.TryVariableValue<object>(config, variableName, out variableValue))
        {
            Debug.LogError("<" + variableName + ">ConfigTutor  is not get  !");
            return false;
        }

        if (!SingletonTemplate<ConfigManager>.inst.GetLevelConfigValue(level2, variableValue.ToString(), out targetValue))
        {
            Debug.LogError(string.Format("< {0}- {1} - {2} - {3}> config level not get !", soleID, variableName, level2, variableValue.ToString()));
            return false;
        }
        return true;
    }

    #endregion


    /// <summary> 显示消费者模型</summary>
    public void ShowModel()
    {
        // The model is instantiated only once and reused on later calls. The rotation and scale
        // set here are followed by the anchor's position and rotation.
        if (!transform)
        {
            GameObject modelPrefab = SingletonTemplate<LoadAssetManager>.inst.LoadPrefab(modelName, LoadAssetManager.PrefabConfigDataType.Game);
            if (modelPrefab)
            {
                transform = GameObject.Instantiate(modelPrefab).transform;
                transform.localRotation = new Quaternion();
                transform.localScale = Vector3.one;
            }
        }
        Transform anchor;
        // positionPath names the anchor looked up in ChapterManager. If it is not found, the model
        // is left where it was and not activated.
        if (!SingletonBehaviour<ChapterManager>.inst.GetTargetPosition(positionPath, out anchor))
        {
            Debug.LogError("没能成功显示导师模型！");
            return;
        }
        transform.position = anchor.position;
        transform.rotation = anchor.rotation;
        if (!transform.gameObject.activeSelf)
        {
            transform.gameObject.SetActive(true);
        }
    }

    // 设置物品激活状态
    /// <summary> 是否激活游戏物体</summary>
    /// <param name="isActive">激活状态</param>
    public void Active(bool isActive)
    {
        // SetActive is called only when the state actually differs.
        if (transform.gameObject.activeSelf != isActive)
        {
            transform.gameObject.SetActive(isActive);
        }
    }
}
