/*
 * Shared string constants: button sprite names for on, off and chapter-upgrade states, consumer
 * animation states, an effect prefab name, analytics and attribution event names, and privacy
 * policy addresses.
 */
using UnityEngine;

public class FileName
{

    public const string btnBgOn = "btn_chengse";
    public const string btnBgOff= "btn_huise";

    public const string btnIconOther_UpgradeChapterModel = "icon_tubiao04";
    public const string btnBgOther_UpgradeChapterModel = "btn_hongse";

    public const string runAnimName_Consumer = "run";
    public const string idleAnimName_Consumer = "idle";

    public const string prefabName_UseDeviceTimeEffect = "effect_UseDeviceTime";
    
    /// <summary>
    /// Callers send these strings as event names, so changing a value renames the event that gets
    /// reported.
    /// </summary>
    public const string MT_EVENT_LEVEL_UP = "levelUp";
    public const string MT_EVENT_GET_DIAMOND = "getDiamond";
    public const string MT_EVENT_USE_DIAMOND = "useDiamond";
    public const string MT_EVENT_USE_COIN = "useCoin";
    public const string MT_EVENT_GET_TOILETRY = "getToiletry";
    public const string MT_EVENT_USE_TOILETRY = "useToiletry";
    public const string MT_EVENT_GET_DECORATION = "getDecoration";
    public const string MT_EVENT_EQUIPMENT = "equipment";


    public const string AppsFlyer_guide_start = "guide_start";
    public const string AppsFlyer_guide_end = "guide_end";
    public const string AppsFlyer_video_view = "video_view";
    public const string AppsFlyer_get_rewards = "get_rewards";
    public const string AppsFlyer_task_completed= "task_completed";


    /// <summary>
    /// Privacy policy pages in English and Chinese, plus one for the ModuToutiao build.
    /// </summary>
    public const string urlPrivacyPolicy_En = "https://www.studio.example/privacy_policy.html";
    public const string urlPrivacyPolicy_Cn = "https://www.studio.example/privacy_policy_zh.html";
    public const string urlPrivacyPolicy_ModuToutiao = "https://www.publisher.example/privacy/publisher.html";
}
