/*
 * Drives the settings window. Init builds the view, localizes the labels, and wires the sound,
 * music and haptic toggles and a privacy-policy button; in debug mode it also wires a panel of
 * test actions. Open copies the three switch values from GameManager into private fields and
 * redraws. Each toggle handler flips its field, writes it back to GameManager and redraws through
 * FlushUI. Init must run before Open, because FlushUI reads the view that Init creates. The debug
 * actions open pop-up windows through UIManager and do their work in the pop-up callbacks.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using static GameManager;
using UnityEngine.Events;

/// <summary>
/// 设置界面
/// </summary>
public class UISettings : UIBase
{
    /// <summary>
    /// 界面物体
    /// </summary>
    private UISettings_View view;
    /// <summary>
    /// 震动开关
    /// </summary>
    private bool isHaptic;
    /// <summary>
    /// 音效开关
    /// </summary>
    private bool isSound;
    /// <summary>
    /// 背景音开关
    /// </summary>
    private bool isBgSound;

    /// <summary>
    /// log错误开关
    /// </summary>
    private bool isOpenLogError;

    public override void Init(Transform transform, UIType uiType)
    {
        // The view is created first because every following step reads controls from it.
        view = new UISettings_View(transform);
        base.Init(transform, uiType);

        // The back button only closes the window. Nothing is saved here, because each toggle
        // already wrote its value to GameManager when it was pressed.
        view._Btn_Back.onClick.AddListener(delegate()
        {
            Close();
        });

        view._Text_Title.text = ConfigManager.inst.GetLanguage("SettingUITitle");
        // All three rows share the same localized on and off captions.
        string offText = ConfigManager.inst.GetLanguage("Off");
        view._Text_Item1OffBtnName.text = offText;
        view._Text_Item2OffBtnName.text = offText;
        view._Text_Item3OffBtnName.text = offText;
        string onText = ConfigManager.inst.GetLanguage("On");
        view._Text_Item1OnBtnName.text = onText;
        view._Text_Item2OnBtnName.text = onText;
        view._Text_Item3OnBtnName.text = onText;

        view._Text_Item1Name.text = ConfigManager.inst.GetLanguage("sound");
        view._Text_Item2Name.text = ConfigManager.inst.GetLanguage("music");
        view._Text_Item3Name.text = ConfigManager.inst.GetLanguage("haptic");
        
        // Rows 1, 2 and 3 map to sound, music and haptic. This matches the labels above and the
        // Itme1, Itme2 and Itme3 objects that FlushUI switches.
        view._Btn_Item1.onClick.AddListener(SettingSound);
        view._Btn_Item2.onClick.AddListener(SettingMusic);
        view._Btn_Item3.onClick.AddListener(SettingHaptic);

        #region 第四个设置按钮及隐私政策
        // The link and caption start as defaults, and the branches below may replace them. The
        // button listener reads pUrl only when clicked, so it uses the final value.
        string pUrl = "https://www.publisher.example/privacy_policy.html";
        view._Tsfm_Item4.gameObject.SetActive(true);
        string pName = "Privacy Policy";
        // The two checked channel names get the partner link in every build and language. The
        // later branches set it again for those channels, so the Chinese switch cannot replace it.
        if(WJUtils.GetChannelName() == "MD_TOUTIAO" || WJUtils.GetChannelName() == "MD_TOUTIAO_EXT")
        {
            pUrl = "https://www.partner.example/privacy/partner.html";
        }

        // 正式服除外开启调试后执行
        if (GameManager.inst.GetIsDebug)
        {
            // Debug builds choose by the in-game language from GameManager, so switching language
            // from the debug panel changes which link and caption appear. Any language other than
            // Chinese keeps the values set above.
            if (GameManager.inst.GetCurSystemLanguage == GameManager.SystemLanguage.Chinese)
            {
                if (WJUtils.GetChannelName() == "MD_TOUTIAO" || WJUtils.GetChannelName() == "MD_TOUTIAO_EXT")
                {
                    pUrl = "https://www.partner.example/privacy/partner.html";
                }
                else
                {
                    pUrl = "https://www.publisher.example/privacy_policy_zh.html";
                }
                pName = "隐私政策";
            }
        }
        else
        {
            // Release builds keep the default link (the partner's only on the partner channels)
            // and switch to the publisher's Chinese link for Chinese on other channels.
            // Release builds choose by device language, not the in-game language, and all three
            // Chinese variants are treated alike.
            switch (Application.systemLanguage)
            {
                case UnityEngine.SystemLanguage.Chinese:   //Chinese
                case UnityEngine.SystemLanguage.ChineseSimplified:   //中文简体
                case UnityEngine.SystemLanguage.ChineseTraditional:  //中文繁体
                    {
                        if (WJUtils.GetChannelName() == "MD_TOUTIAO" || WJUtils.GetChannelName() == "MD_TOUTIAO_EXT")
                        {
                            pUrl = "https://www.partner.example/privacy/partner.html";
                        }
                        else
                        {
                            pUrl = "https://www.publisher.example/privacy_policy_zh.html";
                        }
                        pName = "隐私政策";
                    }
                    break;
                default:
                    {
                    }
                    break;
            }
        }
       
        view._Text_Item4Name.text = pName;

        

        view._Btn_Item4.onClick.AddListener(delegate ()
        {
            WJUtils.OpenURL(pUrl, true);
        });
        #endregion

        #region 震动开关(仅iPhone显示)
        // The haptic row is hidden on anything other than iPhone. Its listener stays attached and
        // FlushUI still updates its objects.
        if (!WJUtils.IsIPhone())
        {
            view._Tsfm_Item3.gameObject.SetActive(false);
        }
        #endregion


        #region 调试显示相关
        // The debug panel, its listeners and its labels are set up only when GameManager reports
        // debug mode; in other builds these buttons stay unwired.
        if (GameManager.inst.GetIsDebug)
        {
            view._GO_ScrollView_Debug.gameObject.SetActive(true);
            view._Btn_Item_DeleteLocalData.onClick.AddListener(Debug_DeleteLocalData);
            view._Btn_Item_AddCoin.onClick.AddListener(Debug_AddCoin);
            view._Btn_Item_AddToken.onClick.AddListener(Debug_AddToken);
            view._Btn_Item_UnlockNextChapter.onClick.AddListener(Debug_UnlockNextChapter);
            view._Btn_Item_UpgradeLevel.onClick.AddListener(Debug_UpgradeLevel);
            view._Btn_Item_SwitchLanguage.onClick.AddListener(Debug_SwitchLanguage);
            view._Btn_Item_OpenLogError.onClick.AddListener(Debug_OpenLogError);
            view._Btn_Item_SetAbTestType.onClick.AddListener(Debug_SetAbTestType);

            view._Text_ItemDeleteLocalDataName.text = ConfigManager.inst.GetLanguage("29");
            view._Text_ItemAddCoinName.text = ConfigManager.inst.GetLanguage("AddCoinName");
            view._Text_ItemAddTokenName.text = ConfigManager.inst.GetLanguage("AddTokenName");
            view._Text_ItemUnlockNextChapterName.text = ConfigManager.inst.GetLanguage("UnlockNextChapterName");
            view._Text_ItemUpgradeLevelName.text = ConfigManager.inst.GetLanguage("UpgradeLevelName");
            view._Text_ItemSwitchLanguageName.text = ConfigManager.inst.GetLanguage("SwitchLanguage");
            view._Text_ItemOpenLogError.text = ConfigManager.inst.GetLanguage("OpenLogError");
            view._Text_Item_SetAbTestType.text = ConfigManager.inst.GetLanguage("SetAbTestType");
        }
        #endregion
    }

    /// <summary>
    /// Opens the A/B test settings window on the top layer without a parameter.
    /// </summary>
    void Debug_SetAbTestType()
    {
        UIManager.inst.OnOpen(UIType.UISettingAbTest, UILayer.Top, null);
    }

    void Debug_OpenLogError()
    {
        // The flag starts false and Open does not reset it. The first press therefore turns error
        // logging on, and each later press flips it, even after this window is closed and
        // reopened.
        isOpenLogError = !isOpenLogError;
        ActiveReporterCompent.inst.Active(isOpenLogError);
    }

    void Debug_SwitchLanguage()
    {
        string lng;
        // Picks the target language, which is used only for display in the confirmation message.
        // Chinese gives English, English gives Chinese, and any other value gives Chinese.
        switch (GameManager.inst.GetCurSystemLanguage)
        {
            case GameManager.SystemLanguage.Chinese:
                lng = (GameManager.SystemLanguage.English).ToString();
                break;
            case GameManager.SystemLanguage.English:
                lng = (GameManager.SystemLanguage.Chinese).ToString();
                break;
            default:
                lng = (GameManager.SystemLanguage.Chinese).ToString();
                break;
        }

        var info = new UICommonPopWindowInfo()
        {
            title = ConfigManager.inst.GetLanguage("SwitchLanguage"),
            message = string.Format(ConfigManager.inst.GetLanguage("SwitchLanguageMessage"), lng),
            textBtnName_Ok = ConfigManager.inst.GetLanguage("31"),
            textBtnName_Cancel = ConfigManager.inst.GetLanguage("32"),
            callBack = new Handler((param) =>
            {
                // The callback param is cast to bool, so the pop-up must pass a boolean. On true
                // the language is switched and the application quits at once.
                if ((bool)param == true)
                {
                    GameManager.inst.SwitchSystemLanguage();
                    UnityEngine.Application.Quit();
                }
            }),
        };

        UIManager.inst.OnOpen(UIType.UICommonPopWindow, UILayer.Top, info);
    }

    void Debug_DeleteLocalData()
    {
        var info = new UICommonPopWindowInfo()
        {
            title = ConfigManager.inst.GetLanguage("29"),
            message = ConfigManager.inst.GetLanguage("30"),
            textBtnName_Ok = ConfigManager.inst.GetLanguage("31"),
            textBtnName_Cancel = ConfigManager.inst.GetLanguage("32"),
            callBack = new Handler((param) =>
            {
                if ((bool)param == true)
                {
                    // A false return logs an error and leaves the game running. Otherwise the
                    // application quits when RemoveLocalData invokes the handler passed to it.
                    if (!DataManager.inst.RemoveLocalData(new Handler((a) =>
                    {
                        UnityEngine.Application.Quit();
                    })))
                    {
                        Debug.LogError("删除数据失败！！！");
                    }
                }
            }),
        };

        UIManager.inst.OnOpen(UIType.UICommonPopWindow, UILayer.Top, info);
    }

    void Debug_UpgradeLevel()
    {
        // Delegates to the current chapter's control.
        ChapterManager.inst.GetCurChapterControl.Debug_UpgradeLevel();
    }

    void Debug_UnlockNextChapter()
    {
        UIManager.inst.OnOpen(UIType.UITip, UILayer.Top, null);
    }

    void Debug_AddToken()
    {
        var info = new UICommonPopWindowInfo()
        {
            title = ConfigManager.inst.GetLanguage("AddTokenName"),
            message = "input",
            textBtnName_Ok = ConfigManager.inst.GetLanguage("31"),
            textBtnName_Cancel = ConfigManager.inst.GetLanguage("32"),
            callBack = new Handler((param) =>
            {
                // A null param does nothing. Any other value is turned into text and passed
                // unparsed as the token count, tagged with the Ads source.
                if (param != null)
                {
                    string count = param.ToString();
                    ChapterManager.inst.AddToken(count, CommonEnum.MT_source_GetDiamond.Ads, null, true);
                }
            }),
        };

        UIManager.inst.OnOpen(UIType.UICommonPopWindow, UILayer.Top, info);
    }

    void Debug_AddCoin()
    {
        var info = new UICommonPopWindowInfo()
        {
            title = ConfigManager.inst.GetLanguage("AddCoinName"),
            message = "input",
            textBtnName_Ok = ConfigManager.inst.GetLanguage("31"),
            textBtnName_Cancel = ConfigManager.inst.GetLanguage("32"),
            callBack = new Handler((param) =>
            {
                if (param != null)
                {
                    string count = param.ToString();
                    // The count is assigned to AddCoin as text, and then a tip confirms it. For
                    // example, a value of 500 shows the AddCoinName caption followed by " -->>
                    // 500".
                    ChapterManager.inst.GetCurChapterControl.AddCoin = count;

                    string message = ConfigManager.inst.GetLanguage("AddCoinName") + " -->> " + count;
                    UIManager.inst.OnOpen(UIType.UITip, UILayer.Top, message);
                }
            }),
        };

        UIManager.inst.OnOpen(UIType.UICommonPopWindow, UILayer.Top, info);
    }

    /// <summary>
    /// 设置震动
    /// </summary>
    private void SettingHaptic()
    {
        // Each toggle flips its cached field, stores it in GameManager, then redraws. The cached
        // field must match GameManager, and Open ensures this by reloading all three.
        isHaptic = !isHaptic;
        GameManager.inst.CurSettingHaptic = isHaptic;
        FlushUI();
    }

    /// <summary>
    /// 设置背景音效
    /// </summary>
    private void SettingMusic()
    {
        isBgSound = !isBgSound;
        GameManager.inst.CurSettingBgSound = isBgSound;
        FlushUI();
    }

    /// <summary>
    /// 设置音效
    /// </summary>
    private void SettingSound()
    {
        isSound = !isSound;
        GameManager.inst.CurSettingSound = isSound;
        FlushUI();
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void FlushUI()
    {
        // Each row shows exactly one of its Off and On objects: Off is active when the flag is
        // false and On when it is true. SetActive is called only when the state differs. For
        // example, with isSound true and Off active, activeSelf true equals isSound true, so Off
        // is hidden.
        if (view._Tsfm_Itme1Off.gameObject.activeSelf == isSound)
        {
            view._Tsfm_Itme1Off.gameObject.SetActive(!isSound);
        }

        if (view._Tsfm_Itme1On.gameObject.activeSelf != isSound)
        {
            view._Tsfm_Itme1On.gameObject.SetActive(isSound);
        }

        if (view._Tsfm_Itme2Off.gameObject.activeSelf == isBgSound)
        {
            view._Tsfm_Itme2Off.gameObject.SetActive(!isBgSound);
        }

        if (view._Tsfm_Itme2On.gameObject.activeSelf != isBgSound)
        {
            view._Tsfm_Itme2On.gameObject.SetActive(isBgSound);
        }

        if (view._Tsfm_Itme3Off.gameObject.activeSelf == isHaptic)
        {
            view._Tsfm_Itme3Off.gameObject.SetActive(!isHaptic);
        }

        if (view._Tsfm_Itme3On.gameObject.activeSelf != isHaptic)
        {
            view._Tsfm_Itme3On.gameObject.SetActive(isHaptic);
        }
    }

    #region 重载IUIBase接口
    public override void Open(object param)
    {
        base.Open(param);

        // Reloading from GameManager on every open keeps the cached flags in step with values
        // changed elsewhere before FlushUI draws them.
        isHaptic = GameManager.inst.CurSettingHaptic;
        isSound = GameManager.inst.CurSettingSound;
        isBgSound = GameManager.inst.CurSettingBgSound;
        FlushUI();
    }

    public override void Close()
    {
        base.Close();
    }
    #endregion
}
