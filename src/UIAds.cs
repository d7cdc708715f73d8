using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds its view from the given GameObject's transform through the base constructor.
/// </summary>
public class UIAds : UIBase
{
    private UIAds_View view;
    private AdsItemBase adsItem;

    public UIAds(GameObject go) : base(go)
    {
        view = new UIAds_View(Obj.transform);
    }

    /// <summary>
    /// The offer of one ad item: shown while the item is in Show, a tap opens the tips window.
    /// </summary>
    public UIAds(GameObject go, AdsItemBase adsItem) : this(go)
    {
        this.adsItem = adsItem;
        view._Btn_UIAds_Type1.onClick.AddListener(OnClick);
        SingletonTemplate<EventManager>.inst.AddListener(adsItem.GetEventKey_RefreshUI, Flush);
        Flush(null);
    }

    private void Flush(object param)
    {
        Obj.SetActive(adsItem.GetCurAdsState == AdsState.Show);
    }

    /// <summary>
    /// Watch plays the rewarded video; its reward activates the item and closes the tips window.
    /// </summary>
    private void OnClick()
    {
        // 视频类型: the coin offer is tracked by the money it pays
        AuAdsManager.AdsType adsType;
        if (!Enum.TryParse(adsItem.name, out adsType))
        {
            adsType = ((AdsItem_DirectGetCoinOrToken)adsItem).GetCurMoneyType == CommonEnum.MoneyType.Token ? AuAdsManager.AdsType.DirectGetToken : AuAdsManager.AdsType.DirectGetCoin;
        }

        SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UIAdsTips, UILayer.Centre, new UIAdsTipsInfo(adsItem.type, _null =>
        {
            SingletonTemplate<AuAdsManager>.inst.PlayAdsRewardVideo(adsType.ToString(), adsType, param =>
            {
                adsItem.OnActive(-1, _ => SingletonBehaviour<UIManager>.inst.OnClose(UIType.UIAdsTips));
            });
        }, null, adsItem.GetCurRewardIconName, adsItem.GetCurMoneyName, adsItem.GetConfig.activeTime.ToString(), adsItem.GetRewardValue));
    }
}
