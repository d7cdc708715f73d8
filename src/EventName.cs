/*
 * Collects the string keys that code sends and listens on for events such as setting toggles,
 * player data refreshes, game state changes, guide steps, effects and UI refreshes. Each key is a
 * public const string, so every sender and listener shares one spelling, and matching happens on
 * the string value, not on the constant's name. Several constants hold a value that differs from
 * their name: REFRESH_DATA_PLAYER_COIN, for example, holds "FLUSH_DATA_PLAYER_COIN". Casing also
 * varies among UPPER_SNAKE, Pascal and mixed forms.
 */
using DG.Tweening;
/// <summary>
/// Keep every value distinct, because two constants sharing one string would be indistinguishable
/// to any code keyed on that string. Const values are copied into each calling assembly when it
/// compiles, so changing a value here needs those assemblies rebuilt. Renaming a constant without
/// changing its value leaves the event string unchanged.
/// </summary>
public static class EventName
{
    /* 震动开关 */
    public const string SETTING_HAPTIC = "SETTING_HAPTIC";
    /* 音效开关 */
    public const string SETTING_SOUND = "SETTING_SOUND";
    /* 背景音乐开关 */
    public const string SETTING_BG_SOUND = "SETTING_BG_SOUND";
    /* 刷数据-玩家token */
    public const string REFRESH_DATA_PLAYER_TOKEN = "REFRESH_DATA_PLAYER_TOKEN";
    /* 刷数据-玩家token池 */
    public const string REFRESH_DATA_PLAYER_TOKEN_POOL = "REFRESH_DATA_PLAYER_TOKEN_POOL";
    /* 刷数据-玩家硬币 */
    public const string REFRESH_DATA_PLAYER_COIN = "FLUSH_DATA_PLAYER_COIN";
    /* 刷数据-玩家等级 */
    public const string REFRESH_DATA_PLAYER_LEVEL = "FLUSH_DATA_PLAYER_LEVEL";
    /* 刷数据-玩家经验 */
    public const string REFRESH_DATA_PLAYER_EXP = "FLUSH_DATA_PLAYER_EXP";
    /* 升级-玩家等级 */
    public const string UPGRADE_PLAYER_LEVEL = "UPGRADE_PLAYER_LEVEL";
    /* 游戏状态 - 开始*/
    public const string GAME_STATE_PLAY = "GAME_STATE_PLAY";
    /* 游戏状态 - 暂停*/
    public const string GAME_STATE_PAUSE = "GAME_STATE_PAUSE";
    /* 游戏状态 - 继续*/
    public const string GAME_STATE_CONTINUE = "GAME_STATE_CONTINUE";
    /* 游戏状态 - 结束*/
    public const string GAME_STATE_STOP = "GAME_STATE_STOP";
    /* 启动指导*/
    public const string ON_START_GUIDE = "ON_START_GUIDE";
    /* 点击指导 - 微弱*/
    public const string ON_CLICK_GUIDE_FEEBLE = "ON_CLICK_GUIDE_FEEBLE";
    /* 点击指导 - 强大*/
    public const string ON_CLICK_GUIDE_POWERFUL = "ON_CLICK_GUIDE_POWERFUL";
    /* 显示消耗品效果-金币产出*/
    public const string SHOW_CONSUMER_EFFECT_OUTPUT_COIN = "SHOW_CONSUMER_EFFECT_OUTPUT_COIN";
    /* 显示消耗品效果-经验产出*/
    public const string SHOW_CONSUMER_EFFECT_OUTPUT_EXP = "SHOW_CONSUMER_EFFECT_OUTPUT_EXP";
    /* 显示设备效果-解锁*/
    public const string SHOW_DEVICE_EFFECT_UNLOCK = "SHOW_DEVICE_EFFECT_UNLOCK";
    /* 显示奖励硬币特效*/
    public const string SHOW_REWARD_COIN_EFFECT = "ShowRewardCoinEffect";
    /* 刷新-UI章节管理*/
    public const string FLUSH_CHAPTER_MANAGER_UI = "FLUSH_CHAPTER_MANAGER_UI";
    /* 刷新-广告激活时间*/
    public const string REFRESH_ADS_ACTIVE_TIME = "REFRESH_ADS_ACTIVE_TIME";
    /* 刷新-广告观看次数*/
    public const string REFRESH_ADS_WATCHES_NUMBER = "REFRESH_ADS_WATCHES_NUMBER";
    /* 刷新-TASK-UI*/
    public const string REFRESH_TASK_UI = "Refresh_Task_UI";
    /* 激活 - 指导*/
    public const string ACTIVE_GUIDE = "Active_Guide";
    /* 刷新 - 小红点UI*/
    public const string FLUSH_RED_DOT_UI = "Flush_Red_Dot_UI";
    /* 显示 - 广告UI双倍经验*/
    public const string FLUSH_UI_ADS_DOUBLE_EXP = "Flush_UI_Ads_Double_Exp";
    /* 激活 - 广告UI使用设备加速*/
    public const string ACTIVE_UI_ADS_USE_DEVICE_SPEED_UP = "Active_UI_ADS_Use_Device_Speed_Up";
    /* 设置 - UI游戏 -置顶对象层次结构*/
    public const string SET_UI_GAME_TOP_OBJ_HIERARCHY = "Set_UI_Game_Top_Obj_Hierarchy";
    /* 刷新 - UI世界地图*/
    public const string FLUSH_UI_WORD_MAP = "FLUSH_UI_WORD_MAP";
    /* 刷新当前设备剩余数量*/
    public const string FlushCurDeviceSerplusNumber = "FlushCurDeviceSerplusNumber";
    /* 刷新当前队列数量*/
    public const string FlushCurQueueNumber = "FlushCurQueueNumber";
    /* 激活加速效果*/
    public const string SHOW_DEVICE_EFFECT_TOUCH_SPEED_UP = "SHOW_DEVICE_EFFECT_TOUCH_SPEED_UP";
    /* 刷新迷你游戏 - 敌人value*/
    public const string Flush_MiniGamesEnemyValue = "Flush_MiniGamesEnemyValue";
    /* 刷新 - UI培养 - 管理器*/
    public const string FlushUICultivateManager = "FlushUICultivateManager";
    /* 培养 - 获取 - 数量 - Effect */
    public const string ShowGetWashBathThingsNumberEffect_UI = "ShowGetWashBathThingsNumberEffect_UI";
}
