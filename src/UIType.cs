/// <summary>
///  UI类型
/// </summary>
public enum UIType {
    /// <summary>
    ///  默认
    /// </summary>
    Default = 0,
    /// <summary>
    ///  UI主游戏
    /// </summary>
    UIMainGame = 2,
    /// <summary>
    ///  UI设置
    /// </summary>
    UISettings = 3,
    /// <summary>
    ///  UI小贴士
    /// </summary>
    UITip = 4,
    /// <summary>
    ///  UI指导
    /// </summary>
    UIGuide = 6,
    /// <summary>
    ///  UI广告提示
    /// </summary>
    UIAdsTips = 7,
    /// <summary>
    ///  UI章节管理
    /// </summary>
    UIChapterManager = 9,
    /// <summary>
    ///  UI通用弹窗
    /// </summary>
    UICommonPopWindow = 10,
    /// <summary>
    ///  UI世界地图
    /// </summary>
    UIWorldMap = 11,
    /// <summary>
    ///  UI离线收益弹窗
    /// </summary>
    UIOfflineEarningsPopWindow = 12,
    /// <summary>
    ///  UI转盘
    /// </summary>
    UITurntable = 13,
    /// <summary>
    ///  UI任务
    /// </summary>
    UITask = 14,
    /// <summary>
    ///  UI成就
    /// </summary>
    UIAchievement = 15,
    /// <summary>
    ///  UI网络没有连接
    /// </summary>
    UINetworkNotReachable = 16,
    /// <summary>
    /// UI正被加载
    /// </summary>
    UILoading=17,
    /// <summary>
    /// UI退出通用弹窗
    /// </summary>
    UIExitPopWindow=18,
    /// <summary>
    /// UI切换章节
    /// </summary>
    UISwitchChapter = 19,
    /// <summary>
    /// UI设置AbTest
    /// </summary>
    UISettingAbTest = 20,
    /// <summary>
    /// UI抽卡
    /// </summary>
    UIDrawACard = 26,
    /// <summary>
    /// 显示卡
    /// </summary>
    UIShowACard = 27,
    /// <summary>
    /// 卡数据
    /// </summary>
    UICardData = 28,
    /// <summary>
    /// 获取卡显示
    /// </summary>
    UIGetCardShow = 29,
    /// <summary>
    /// 离线数据显示
    /// </summary>
    UIShowOfflineData = 30,
    /// <summary>
    /// 离线收益弹窗-抽卡
    /// </summary>
    UIOfflineEarningsPopWindowDrawCard = 31,
    /// <summary>
    /// 培养管理器
    /// </summary>
    UICultivateManager = 32,
    /// <summary>
    /// 通用提示
    /// </summary>
    UICommonTips = 33,
    /// <summary>
    /// 演员单个显示
    /// </summary>
    UIActorSingleShow = 34,
    /// <summary>
    /// 演员档案
    /// </summary>
    UIActorArchive = 35,
    /// <summary>
    /// 弹窗
    /// </summary>
    UIPop = 36,
}
