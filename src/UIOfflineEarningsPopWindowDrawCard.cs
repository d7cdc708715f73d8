/*
 * Offline-earnings popup with three ways to claim: the base amount for free, three times it after
 * a rewarded ad, or three times it for a fixed diamond price. Init builds the view, fills the
 * localized labels and wires the buttons. Open must run before any claim, because it sets
 * chapterControl, parses the earnings and computes the tripled amount. Every claim credits through
 * chapterControl.GetOfflineEarning, closes the window and dispatches ShowRewardCoinEffect.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

using OfflineEarningType = ChapterManager.OfflineEarningType;

public class UIOfflineEarningsPopWindowDrawCard : UIBase
{
    private ChapterControl chapterControl;

    private string commonEarning;
    private string offlineTime;
    private string adsEarning;

    private UIOfflineEarningsPopWindowDrawCard_View view;

    /// <summary>
    /// Price in diamonds, kept as a string; the same value is charged, checked for affordability in
    /// Open, tracked and shown on the label.
    /// </summary>
    private const string DiamondGetValue = "20";

    public override void Init(Transform transform, UIType uiType)
    {
        view = new UIOfflineEarningsPopWindowDrawCard_View(transform);

        base.Init(transform, uiType);

        #region 文字相关 

        view._Text_Title.text = ConfigManager.inst.GetLanguage("41"); // 广告
        view._Text_Describe_Top.text = ConfigManager.inst.GetLanguage("OfflineTopDescribe"); // 欢迎回来，克里斯先生！您在离线期间的工作取得了非凡的成果！您可以选择以下两种方式获得奖励：
        view._Text_GetCoinTitle.text = ConfigManager.inst.GetLanguage("OfflineTitleEarning"); // 离线收益
        view._Text_ADsGetCoin.text = string.Format(ConfigManager.inst.GetLanguage("OfflineGetBtnContent"), 3); // 观看**广告获得3倍奖励
        view._Text_DiamondGetCoinBtn.text = string.Format(ConfigManager.inst.GetLanguage("OfflineGetBtnContent"), 3); // 钻石获得3倍奖励
        view._Text_DiamondGetCoin.text = DiamondGetValue; // 花费价格，写死了，别忘了，在最上面
        view._Text_Describe_CurTime.text = ConfigManager.inst.GetLanguage("OfflineTimeTitle"); // 离线收益时长
        view._Text_TypeName.text = ConfigManager.inst.GetLanguage("9"); // 教练种类
        view._Text_TutorName.text = ConfigManager.inst.GetLanguage("tutor:1Name"); // 家教名称,(教练下线一周之内可以领取)
        view._Text_CommonGetCoin.text = ConfigManager.inst.GetLanguage("47"); // 无奖励

        #endregion

        #region 按钮相关
        view._Text_GetTutor.text = ConfigManager.inst.GetLanguage("6"); // 前往收取

        view._Btn_CommonGetCoin.onClick.AddListener(CommonGet);
        view._Btn_ADsGetCoin.onClick.AddListener(AdsGet);
        view._Btn_DiamondGetCoin.onClick.AddListener(DiamondGet);

        // CommonGet closes this window before UIShowOfflineData is opened, so the tutor button
        // claims the base amount too.
        view._Btn_GetTutor.onClick.AddListener(
            () =>
            {
                CommonGet();

                SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UIShowOfflineData, UILayer.Centre);
            }
        );

        #endregion
    }

    /// <summary>
    /// Charges the fixed diamond price and credits the tripled amount, as its label says.
    /// </summary>
    private void DiamondGet()
    {
        // No affordability check here: Open disables this button when IsUseToken reports that the
        // price cannot be paid. The charge is made before the credit.
        SingletonBehaviour<ChapterManager>.inst.MinusToken(DiamondGetValue);
        AuHelper.MtTrack("useDiamond", DiamondGetValue, 5, null, AuHelper.GetCurAccumulativeTime, null);
        chapterControl.GetOfflineEarning(OfflineEarningType.Common, adsEarning);
        Close();

        SingletonTemplate<EventManager>.inst.Dispatch("ShowRewardCoinEffect");
    }
    private void CommonGet()
    {
        chapterControl.GetOfflineEarning(OfflineEarningType.Common, commonEarning);
        Close();

        SingletonTemplate<EventManager>.inst.Dispatch("ShowRewardCoinEffect");
    }

    private void AdsGet()
    {
        AppsFlyerEventHelper.TrackEvent("video_view");
        AuAdsManager.AdsType adsType = AuAdsManager.AdsType.OffLineReceive;
        // The ad type goes in both as its enum name and as the value; crediting, closing and the
        // coin effect happen only inside the callback, not when the button is pressed.
        SingletonTemplate<AuAdsManager>.inst.PlayAdsRewardVideo(
               adsType.ToString(),
               adsType,
               (_null) =>
            {
                AppsFlyerEventHelper.TrackEvent("get_rewards");
                chapterControl.GetOfflineEarning(OfflineEarningType.Ads, adsEarning);
                Close();
                SingletonTemplate<EventManager>.inst.Dispatch("ShowRewardCoinEffect");
            }
        );
    }

    public override void Open(object commonEarningAndTime)
    {
        this.chapterControl = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;

        // Returns before base.Open, leaving the window's labels unchanged.
        if (chapterControl == null)
        {
            Debug.LogError(" 没有找到当前的场景控制类 !!!");
            return;
        }

        base.Open(commonEarningAndTime);

        // isOn enables the button and shows the normal diamond background; the NoCant image is
        // kept in the opposite state.
        var isOn = SingletonBehaviour<ChapterManager>.inst.IsUseToken(DiamondGetValue);

        if (view._Btn_DiamondGetCoin.enabled != isOn)
        {
            view._Btn_DiamondGetCoin.enabled = isOn;
        }

        if (view._Img_DiamondGetCoinBg.enabled != isOn)
        {
            view._Img_DiamondGetCoinBg.enabled = isOn;
        }

        if (view._Img_DiamondGetCoinBg_NoCant.enabled == isOn)
        {
            view._Img_DiamondGetCoinBg_NoCant.enabled = !isOn;
        }
        // The parameter is expected as earning:seconds; for example, 1500:7200 gives commonEarning
        // 1500 and offlineTime 7200.
        commonEarning = commonEarningAndTime.ToString();

        if (string.IsNullOrEmpty(commonEarning))
        {
            Debug.LogError(" 传入的值为空，不算做正确的离线收益值 !!!");
            return;
        }

        var splitArray = commonEarning.Split(':');

        commonEarning = splitArray[0];

        offlineTime = splitArray[1];

        string commonEarning_Str;
        // goldFarmingGoldProduce 计算之后的离线收益 && offlineTime 当前离线时间
        if (!AuHelper.TryStringToString(commonEarning, out commonEarning_Str))
        {
            Debug.LogError(" 收益值转化失败 <" + commonEarning + ">!!!");

            return;
        }

        view._Text_GetCoinValue.text = commonEarning_Str; // 金币数量

        if (!decimal.TryParse(commonEarning, out decimal commonEarning_Decimal))
        {
            Debug.LogError(" 收益值转化失败 <" + commonEarning + ">!!!");
            return;
        }

        // Decimal arithmetic on the parsed string: 1500 becomes 4500.
        adsEarning = (commonEarning_Decimal * 3).ToString();

        var offlineSeconds = 0d;
        // If either the parse or the formatting fails, _Text_CurTime keeps its previous text.
        if (double.TryParse(offlineTime, out offlineSeconds)
            && AuHelper.TryTimeDoubleToString_Common(offlineSeconds, out string timeStr)
        )
        {
            view._Text_CurTime.text = string.Format(ConfigManager.inst.GetLanguage("OfflineCurTimeDesctibe"), timeStr); // 2天 18小时 15分 14秒
        }

        if (AuHelper.TryTimeDoubleToString_Common(SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.GetOfflineTimeMax, out string maxTime))
        {
            view._Text_MaxTime.text = string.Format(ConfigManager.inst.GetLanguage(DiamondGetValue) + "{0}", maxTime); // 最大离线时间量：
        }

        // Empty, so the {0} appended after the localized description adds nothing.
        var tutorDescribeString = "";

        view._Text_TutorDescribe.text = string.Format(ConfigManager.inst.GetLanguage("tutor:1Description") + "{0}", tutorDescribeString); // 在商店家教页面花费1钻石可购买续期卡恢复家教天数上限
    }

    public override void Close()
    {
        base.Close();
    }
}
