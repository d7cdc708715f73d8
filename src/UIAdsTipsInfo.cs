/*
 * Data handed to UIAdsTips.Open. The caller supplies the ad type, the two button callbacks, and an
 * optional reward icon, money name, time value and money value; the constructor fills the
 * remaining texts from language keys. Each of the three known types picks its own icon sprite,
 * title and description, and SpeedUp and ExpUp also set an extra type name. Other types leave the
 * icon, title and description null. The time text is built for every type by formatting a language
 * template with the time value.
 */
using UnityEngine;

public class UIAdsTipsInfo
{
    public string titleContent;
    public string centreContent;
    public string icon;
    public string rewardIcon;
    public string btnName_Enter;
    public string btnName_Cancel;

    public string moneyName;
    public string adsTypeName;
    public string time;

    public AdsType type;
    public string moneyValue;

    /// <summary>
    /// UIAdsTips invokes the first with its guide flag when watch is pressed, and the second with
    /// null on cancel or back.
    /// </summary>
    public Handler CallBackSucceedBtn;
    public Handler CallBackCloseBtn;

    public UIAdsTipsInfo(AdsType type,Handler callBackSucceedBtn, Handler callBackCloseBtn, string rewardIcon = null, string moneyName = null, string timeValue = null, string moneyValue = null)
    {
        this.type = type;
        this.CallBackSucceedBtn = callBackSucceedBtn;
        this.CallBackCloseBtn = callBackCloseBtn;
        this.rewardIcon = rewardIcon;
        this.moneyName = moneyName;
        this.moneyValue = moneyValue;

        switch (type)
        {
            case AdsType.DirectGetCoinOrToken:
                // 图标
                icon = "icon_guanggao1";
                // 标题文本
                titleContent = SingletonTemplate<ConfigManager>.inst.GetLanguage("58");
                // 广告描述文本
                centreContent = SingletonTemplate<ConfigManager>.inst.GetLanguage("55");
                break;
            case AdsType.SpeedUp:
                // 图标
                icon = "icon_guanggao3";
                // 标题文本
                titleContent = SingletonTemplate<ConfigManager>.inst.GetLanguage("59");
                // 广告描述文本
                centreContent = SingletonTemplate<ConfigManager>.inst.GetLanguage("56");
                // 附加类型
                adsTypeName = SingletonTemplate<ConfigManager>.inst.GetLanguage("52");
                break;
            case AdsType.ExpUp:
                // 图标
                icon = "icon_guanggao2";
                // 标题文本
                titleContent = SingletonTemplate<ConfigManager>.inst.GetLanguage("60");
                // 广告描述文本
                centreContent = SingletonTemplate<ConfigManager>.inst.GetLanguage("57");
                // 附加类型
                adsTypeName = SingletonTemplate<ConfigManager>.inst.GetLanguage("53");
                break;
            default:
                break;
        }

        // A null timeValue is formatted as an empty string.
        time = string.Format(SingletonTemplate<ConfigManager>.inst.GetLanguage("65"), timeValue);

        btnName_Enter = SingletonTemplate<ConfigManager>.inst.GetLanguage("48");
        btnName_Cancel = SingletonTemplate<ConfigManager>.inst.GetLanguage("32");


    }
}
