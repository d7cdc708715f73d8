/*
 * Confirmation window shown before an ad plays. Open takes a UIAdsTipsInfo and fills the title,
 * description and icons from it, shows one of two detail rows, and adjusts the watch button for
 * players who have not completed all guides. The watch button invokes the info's success callback
 * with that guide flag. Cancel and back both invoke the close callback with null and then close
 * the window. Close clears the stored info, so buttons pressed after closing call nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAdsTips : UIBase
{
    private UIAdsTips_View view;
    private UIAdsTipsInfo info;
    /// <summary>
    /// Read from GuideManager on each Open and passed to the success callback.
    /// </summary>
    private bool IsCompleteAllGuide;

    public override void Init(Transform transform, UIType uiType)
    {
        view = new UIAdsTips_View(transform);
        base.Init(transform, uiType);
        view._Btn_BtnWatch.onClick.AddListener(OnClick);
        view._Btn_Cancel.onClick.AddListener(OnClose);
        view._Btn_Back.onClick.AddListener(OnClose);

        // These labels are set once here; Open overwrites the watch label every time it runs.
        view._Text_BtnWatch.text = SingletonTemplate<ConfigManager>.inst.GetLanguage("66");
        view._Text_Cancel.text = SingletonTemplate<ConfigManager>.inst.GetLanguage("32");
    }

    /// <summary>
    /// The window does not close itself here; what follows is left to the success callback.
    /// </summary>
    private void OnClick()
    {
        if (info != null)
        {
            if(info.CallBackSucceedBtn != null)
            {
                // 发生广告行为
                info.CallBackSucceedBtn.Invoke(IsCompleteAllGuide);
            }
        }
    }

    private void OnClose()
    {
        if (info != null)
        {
            if (info.CallBackCloseBtn != null)
            {
                // 不发生广告行为
                info.CallBackCloseBtn.Invoke(null);
            }
        }
        Close();
    }

    public override void Open(object param)
    {
        base.Open(param);
        bool isDisplayIcon = false;
        string btnText = SingletonTemplate<ConfigManager>.inst.GetLanguage("66");

        // Until all guides are complete, the watch button uses a different language entry and
        // isDisplayIcon becomes true.
        IsCompleteAllGuide = SingletonBehaviour<GuideManager>.inst.IsCompleteAllGuide;
        if (!IsCompleteAllGuide)
        {
            // 未新手引导--播放视频弱引导
            btnText = SingletonTemplate<ConfigManager>.inst.GetLanguage("config:Free");
            isDisplayIcon = true;
        }

        view._Text_BtnWatch.text = btnText;
        // The flag works inverted. When the icon's active state equals isDisplayIcon it is set to
        // the opposite, so before all guides are done the icon ends inactive and afterwards
        // active.
        if(view._Img_BtnWatchIcon.gameObject.activeSelf == isDisplayIcon)
        {
            view._Img_BtnWatchIcon.gameObject.SetActive(!isDisplayIcon);
        }


        // The parameter must be a UIAdsTipsInfo, or the cast throws. A null parameter leaves info
        // null, and the reads below then fail.
        info = (UIAdsTipsInfo)param;

        // Runs after the watch label and icon have changed, so the layout under the button's bg is
        // recomputed with them.
        AuHelper.ForceRebuildLayoutImmediate(view._Btn_BtnWatch.transform.Find("bg"));

        view._Text_Title.text = info.titleContent;
        view._Text_AdsContent.text = info.centreContent;
        view._Text_GetTypeName_AdsItem1.text = info.moneyName;
        view._Img_ContentIcon.sprite = SingletonTemplate<LoadAssetManager>.inst.LoadUISprite(info.icon);

        // The reward icon is optional; without it the previous sprite stays in place.
        if (!string.IsNullOrEmpty(info.rewardIcon))
        {
            view._Img_GetTypeIcon.sprite = SingletonTemplate<LoadAssetManager>.inst.LoadUISprite(info.rewardIcon);
            view._Img_GetTypeIcon.SetNativeSize();
        }
        view._Text_GetTypeName_AdsItem2.text = info.adsTypeName;
        view._Text_GetTypeValue_AdsItem2.text = info.time;

        bool adsItem1IsOpen = false;
        // Only DirectGetCoinOrToken shows the first row with the money value. Every other type
        // shows the second row with the type name and time.
        switch (info.type)
        {
            case AdsType.DirectGetCoinOrToken:// 直接获得代币或货币
                adsItem1IsOpen = true;
                view._Text_GetValue_AdsItem1.text = info.moneyValue;
                break;
            case AdsType.SpeedUp:// 加速
                break;
            case AdsType.ExpUp:// 代币提升
                break;
            default:
                break;
        }

        if (view._Tsfm_AdsItem1.gameObject.activeSelf != adsItem1IsOpen)
        {
            view._Tsfm_AdsItem1.gameObject.SetActive(adsItem1IsOpen);
        }

        // The second row is active exactly when the first row is not.
        if (view._Tsfm_AdsItem2.gameObject.activeSelf == adsItem1IsOpen)
        {
            view._Tsfm_AdsItem2.gameObject.SetActive(!adsItem1IsOpen);
        }

        // 如果当前开放AdsItem2 时
        if (!adsItem1IsOpen)
        {
            AuHelper.ForceRebuildLayoutImmediate(view._Tsfm_AdsItem2);
        }
    }

    public override void Close()
    {
        base.Close();
        info = null;
    }
}
