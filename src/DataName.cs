using UnityEngine;

/// <summary>
/// PlayerPrefs存储名设置类
/// </summary>
public class DataName
{
    /// <summary>
    /// 当前解锁最大章节ID
    /// </summary>
    public const string CurrentChapterID = "CurrentChapterID";
    /// <summary>
    /// 当前的MiniGame的类型
    /// </summary>
    public const string currentChapterType = "CurrentChapterType";
    /// <summary>
    /// 章节的解锁状态
    /// </summary>
    public const string ChapterUnlock = "ChapterUnlock";
    /// <summary>
    /// 间隔符字符
    /// </summary>
    public const string intervalChars = ";";
    /// <summary>
    /// 当前章节的经验值
    /// </summary>
    public const string ChapterCurExpValue = "ChapterCurExpValue";
    /// <summary>
    /// 当前章节的货币值
    /// </summary>
    public const string ChapterCurCoinValue = "ChapterCurCoinValue";
    /// <summary>
    /// 当前章节等级
    /// </summary>
    public const string ChapterCurLevel = "ChapterCurLevel";
    /// <summary>
    /// 属性等级信息
    /// </summary>
    public const string ChapterAttributeLevel = "ChapterAttribute";
    /// <summary>
    /// 探索代币获取
    /// </summary>
    public const string TokenData = "TokenData";
    /// <summary>
    /// 代币池的值
    /// </summary>
    public const string TokenPoolValue = "tokenPoolValue";
    /// <summary>
    /// 转盘总计获取次数
    /// </summary>
    public const string TurntableTotalNumber = "TurntableTotalNumber";
    /// <summary>
    /// adsitem 的激活时间
    /// </summary>
    public const string AdsItemActiveDate = "AdsItemActiveDate";
    /// <summary>
    /// ads有效时间
    /// </summary>
    public const string AdsItemActiveTime = "AdsItemActiveTime";

    /// <summary>
    /// mini game导师等级
    /// </summary>
    public const string TutorLevel = "TutorLevel";
    /// <summary>
    /// mini game 消费品等级
    /// </summary>
    public const string ConsumerLevel = "ConsumerLevel";
    /// <summary>
    /// 离线收益所需要的时间
    /// </summary>
    public const string OfflinEarningTime = "OfflinEarningTime";
    /// <summary>
    /// 当前任务进度
    /// </summary>
    public const string CurTaskProgressIndex = "CurTaskProgressIndex";
    /// <summary>
    /// 成就领取进度
    /// </summary>
    public const string AchievementGetRewardProgress = "AchievementGetRewardProgress ";
    /// <summary>
    /// 总计观看广告的数量
    /// </summary>
    public const string WatchAdsTotalNumber = "WatchAdsTotalNumber";

    /// <summary>
    /// 当前设置的震动状态（开或关）
    /// </summary>
    public const string CurSettingHaptic = "CurSettingHaptic";
    /// <summary>
    /// 当前设置的音效状态
    /// </summary>
    public const string CurSettingSound = "CurSettingSound";
    /// <summary>
    /// 当前设置的背景音乐状态
    /// </summary>
    public const string CurSettingBgSound = "CurSettingBgSound";
    /// <summary>
    /// 当前系统的切换语言状态
    /// </summary>
    public const string CurSystemLanguage = "CurSystemLanguage";

    /// <summary>
    /// 当前章节引导的索引
    /// </summary>
    public const string CurGuideIndex = "CurGuideIndex";
    /// <summary>
    /// 逻辑处理完毕了 当前布局下的 所有引导
    /// </summary>
    public const string IsCompleteAllGuide = "IsCompleteAllGuide";
    /// <summary>
    /// 本地记录累计时间
    /// </summary>
    public const string LocalData_AccumulativeTime = "LocalData_AccumulativeTime";
    /// <summary>
    /// 本地保存玩家的userid
    /// </summary>
    public const string MiniGamesCurPlayerMainSoleID = "MiniGamesCurPlayerMainSoleID";
    /// <summary>
    /// 游戏胜利次数 （闯关完毕一次）
    /// </summary>
    public const string MiniGamesGameWinTime = "MiniGamesGameWinTime";
    /// <summary>
    /// 闯关模式 的当前进度
    /// </summary>
    public const string MiniGamesCurLevelIndex = "MiniGamesCurLevelIndex";
    /// <summary>
    /// 获得的卡片数量
    /// </summary>
    public const string CardNumber = "CardNumber";

}
