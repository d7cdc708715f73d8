/*
 * Runs an offline earnings popup. Open takes an "earning:time" string, stores both parts, and
 * shows the plain earning and three times it on two buttons. The back and common buttons credit
 * the plain amount through ChapterControl.GetOfflineEarning; the ad button credits the tripled
 * amount only inside a rewarded video's callback. Each claim path closes the window and dispatches
 * ShowRewardCoinEffect.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIOfflineEarningsPopWindow : UIBase
{
    /// <summary>
    /// Set in Open and read by both claim handlers.
    /// </summary>
    ChapterControl chapterControl;
    string commonEarning;
    string offlineTime;
    string adsEarning;
    private UIOfflineEarningsPopWindow_View view;

    public override void Init(Transform transform, UIType uiType)
    {
        view = new UIOfflineEarningsPopWindow_View(transform);

        base.Init(transform, uiType);

        view._Text_Title.text = ConfigManager.inst.GetLanguage("41");

        // Back claims the plain earning too, so leaving the window still credits it.
        view._Btn_Back.onClick.AddListener(CommonGet);
        view._Btn_CommonGetCoin.onClick.AddListener(CommonGet);
        view._Btn_ADsGetCoin.onClick.AddListener(AdsGet);
    }

    private void CommonGet()
    {
        chapterControl.GetOfflineEarning(ChapterManager.OfflineEarningType.Common, commonEarning);
        Close();

        SingletonTemplate<EventManager>.inst.Dispatch("ShowRewardCoinEffect", null);
    }

    private void AdsGet()
    {
        // 广告事件
        AppsFlyerEventHelper.TrackEvent("video_view");

        AuAdsManager.AdsType type = AuAdsManager.AdsType.OffLineReceive;
        // Crediting, closing and the reward effect all wait for the video's callback; the two
        // tracking events bracket the ad view.
        SingletonTemplate<AuAdsManager>.inst.PlayAdsRewardVideo(type.ToString(), type, _null=> 
        {
            AppsFlyerEventHelper.TrackEvent("get_rewards");
            chapterControl.GetOfflineEarning(ChapterManager.OfflineEarningType.Ads, adsEarning);
            Close();
            // 获得奖励
            SingletonTemplate<EventManager>.inst.Dispatch("ShowRewardCoinEffect", null);
        });
    }

    /// <summary>
    /// Expects a "earning:time" string. Without a ':' the splitArray[1] read throws
    /// IndexOutOfRangeException.
    /// </summary>
    public override void Open(object commonEarningAndTime)
    {
        // The control is checked before base.Open, so without it the window is not opened.
        chapterControl = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;
        if (chapterControl == null)
        {
            Debug.LogError($" 没有找到当前的场景控制类 !!!");
            return;
        }

        base.Open(commonEarningAndTime);

        commonEarning = commonEarningAndTime.ToString();

        if (string.IsNullOrEmpty(commonEarning))
        {
            Debug.LogError($" 传入的值为空，不算做正确的离线收益值 !!!");
            return;
        }

        string[] splitArray = commonEarning.Split(':');

        // For "500:3600" commonEarning becomes "500" and offlineTime "3600"; any part after a
        // second ':' is ignored.
        commonEarning = splitArray[0];
        offlineTime = splitArray[1];

        if (!AuHelper.TryStringToString(commonEarning, out string str))
        {
            Debug.LogError($" 收益值转化失败 <{commonEarning}>!!!");
            return;
        }
        view._Text_CommonGetCoin.text = $"+ {str}";

        if (!decimal.TryParse(commonEarning, out decimal earnings))
        {
            Debug.LogError($" 收益值转化失败 <{commonEarning}>!!!");
            return;
        }

        // The ad reward is the parsed earning times three, e.g. 500 becomes 1500, kept as a string
        // for GetOfflineEarning and the label.
        adsEarning = (earnings * 3).ToString();
        if (!AuHelper.TryStringToString(adsEarning, out str))
        {
            Debug.LogError($" 收益值转化失败 <{adsEarning}>!!!");
            return;
        }
        view._Text_ADsGetCoin.text = $"+ {str}";
    }

    public override void Close()
    {
        base.Close();
    }
}
