/*
 * Runs the main game screen. Init binds the buttons, localizes the bottom labels and instantiates
 * one ad item for each of three ad types. Manual creation and the ad-funded auto run share
 * succeedCreateIndex and the create bar: every 14th step calls the current chapter's
 * InstantiateConsumer. The watch-ads button opens a tips dialog; a finished reward video grays out
 * both create buttons and starts a repeating TimeHelper timer under one fixed key, which
 * OnAdsCreateTick stops once the run ends. Open also refreshes token, coin, level and experience
 * from ChapterManager.
 */
#define Log_On

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 新游戏界面
/// </summary>
public class UIMainGame : UIBase
{
    private UIMainGame_View view;
    public override void Close()
    {
        // Pauses the ad auto-create timer, so it does not tick while the screen is closed; Open
        // continues it.
        SingletonBehaviour<TimeHelper>.inst.PauseTime(GetTimeKey_InstantiateConsumer);
        base.Close();
    }

    public override void Init(Transform transform, UIType uiType)
    {
        // The view is built first because every step below reads its fields.
        view = new UIMainGame_View(transform);

        base.Init(transform, uiType);

        view._Btn_Setting.onClick.AddListener(() => 
        {
            // 设置界面打开
            SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UISettings, UILayer.Centre);
        });

        view._Btn_CreatePlayer.onClick.AddListener(CreatePlayer);

        view._Btn_OpenCultivateUI.onClick.AddListener(() => 
        {
            // 功能界面
            SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UICultivateManager, UILayer.Centre);
        });

        view._Btn_WatchAdsCreateActor.onClick.AddListener(WatchAdsCreateActor);
        // Both this button and the middle add button open the same top-layer tip, with text key
        // "1".
        view._Btn_ActorManager.onClick.AddListener(() => 
        {
            CommonOnClick();
        });
        view._Btn_TopMiddle_AddBtn.onClick.AddListener(CommonOnClick);

        // Starts empty, matching succeedCreateIndex at 0.
        view._Img_CreatePlayerBar.fillAmount = 0;

        view._Text_OpenCultivateUIBtnName.text = ConfigManager.inst.GetLanguage("UINewGameBottomBtnName_Left");
        view._Text_WatchAdsCreateActorUIBtnName.text = ConfigManager.inst.GetLanguage("UINewGameBottomBtnName_Right1");
        view._Text_CreatePlayerBtnName.text = ConfigManager.inst.GetLanguage("UINewGameBottomBtnName_Right2");

        // 初始化为可创建角色的表现
        OnCanCreateActor();

        // 广告入口: one offer for each ad item that the tips window has texts for
        foreach (AdsType type in new[] { AdsType.DirectGetCoinOrToken, AdsType.SpeedUp, AdsType.ExpUp })
        {
            // Each item is parented under _Tsfm_TopRightADs and named after its type, e.g.
            // AdsItem_SpeedUp; UIAds gets the matching control from AdsManager's dictionary.
            GameObject go = Instantiate(SingletonTemplate<LoadAssetManager>.inst.LoadPrefab("_ItemUIAds", LoadAssetManager.PrefabConfigDataType.UI), view._Tsfm_TopRightADs);
            go.name = "AdsItem_" + type;
            new UIAds(go, SingletonBehaviour<AdsManager>.inst.GetAdsControlDic[type]);
        }
    }

    private void CommonOnClick()
    {
        SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UITip, UILayer.Top, ConfigManager.inst.GetLanguage("1"));
    }

    private void WatchAdsCreateActor()
    {
        string curContent = ConfigManager.inst.GetLanguage("AdsTipsContent");
        // The count 10 is inserted only where the localized text has a {0} slot.
        if (curContent.Contains("{0}"))
        {
            curContent = string.Format(curContent, createCountMax_WatchAds);
        }

        SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UICommonTips, UILayer.Centre, 
            new UICommonTips.Info() { 
                type = UICommonTips.Type.WatchAdsCreateActor,
                title = ConfigManager.inst.GetLanguage("AdsTipsTitle"),
                content = curContent,
                btnName = ConfigManager.inst.GetLanguage("66"),
                callBack_Enter = () =>
                {
                    // Of the three callbacks, the first starts the auto run and the third closes
                    // the tips dialog; the second does nothing.
                    SingletonTemplate<AuAdsManager>.inst.PlayAdsRewardVideo(AuAdsManager.AdsType.WatchAdsCreateActor.ToString(), AuAdsManager.AdsType.WatchAdsCreateActor, param=>{

                        // --- (  播放看广告创建玩家 )
                        OnNotCreateActor();
                        // It shares the timer key used by Close, Open and OnAdsCreateTick, so those
                        // pause, continue and stop this run.
                        SingletonBehaviour<TimeHelper>.inst.PlayTime(GetTimeKey_InstantiateConsumer, intervalTime_AdsCreateActor, (_null) => 
                        {
                            OnAdsCreateTick();
                        }, true, (_null) => { });

                    },param => { }, param => 
                    {
                        // 关闭当前界面
                        SingletonBehaviour<UIManager>.inst.OnClose(UIType.UICommonTips);
                    });
                }
            });
    }

    /// <summary>
    /// 不能创建角色的。。。 表现
    /// </summary>
    private void OnNotCreateActor()
    {
        // Disabling the Button components stops their clicks, so no manual click or second ad run
        // starts during an auto run; the gray overlays show the locked state.
        view._Btn_CreatePlayer.enabled = false;
        view._Btn_WatchAdsCreateActor.enabled = false;
        if (!view._GO_BtnWatchAdsCreateActor_Gray.gameObject.activeSelf)
        {
            view._GO_BtnWatchAdsCreateActor_Gray.gameObject.SetActive(true);
        }
        if (!view._GO_BtnCreatePlayer_Gray.gameObject.activeSelf)
        {
            view._GO_BtnCreatePlayer_Gray.gameObject.SetActive(true);
        }
    }

    #region 能否创建角色的判断

    /// <summary>
    /// 能创建角色的。。。 表现
    /// </summary>
    private void OnCanCreateActor()
    {
        view._Btn_CreatePlayer.enabled = true;
        view._Btn_WatchAdsCreateActor.enabled = true;
        // Mirror of OnNotCreateActor: re-enables both buttons and hides their gray overlays,
        // toggling only overlays that are visible.
        if (view._GO_BtnWatchAdsCreateActor_Gray.gameObject.activeSelf)
        {
            view._GO_BtnWatchAdsCreateActor_Gray.gameObject.SetActive(false);
        }
        if (view._GO_BtnCreatePlayer_Gray.gameObject.activeSelf)
        {
            view._GO_BtnCreatePlayer_Gray.gameObject.SetActive(false);
        }
    }

    #endregion

    #region 创建角色时 需要消耗资源
    private string GetTimeKey_InstantiateConsumer
    {
        get
        {
            // The key depends only on the enum name, so it is the same string,
            // GetTimeKey_InstantiateConsumer-UIMainGame, on every call and instance.
            return $"GetTimeKey_InstantiateConsumer-{UIType.UIMainGame}";
        }
    }

    /// <summary>
    /// 创建角色，角色消耗资源去建造，当物体被激活以后，会进行资源消耗，最后进行物体创建为玩家
    /// </summary>
    private void CreatePlayer()
    {
        // Each click is one of 14 steps; the 14th resets the counter and builds once, ignoring
        // whether InstantiateConsumer succeeded.
        succeedCreateIndex++;
        if (succeedCreateIndex >= succeedCreateMaxIndex)
        {
            succeedCreateIndex = 0;

            // 砖块更新
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.InstantiateConsumer();
        }
        // Bar fill is steps over 14: after 7 clicks it shows 0.5, and it drops to 0 on the 14th.
        view._Img_CreatePlayerBar.fillAmount = succeedCreateIndex* 1f / succeedCreateMaxIndex;
    }
    #endregion

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override void Open(object param)
    {
        base.Open(param);
        // A run that Close paused goes on; a finished run's stopped timer has no callback left.
        SingletonBehaviour<TimeHelper>.inst.ContinueTime(GetTimeKey_InstantiateConsumer);

        ChapterControl chapterControl = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;
        // Values are read fresh from ChapterManager on every Open, so the header reflects changes
        // made while the screen was closed.
        RefreshDataPlayerCoin(chapterControl.GetCoin);
        RefreshDataPlayerToken(SingletonBehaviour<ChapterManager>.inst.GetToken);
        // 重置增加的值
        chapterControl.AddExp = "0";
        RefreshDataPlayerLevel(chapterControl.GetLevel);
        RefreshDataPlayerExp(chapterControl.GetExpFillAmount);
    }

    #region 数据显示方法

    /// <summary>
    /// 刷新显示智能 等级 的方法
    /// </summary>
    /// <param name="curLevel"></param>
    public void RefreshDataPlayerLevel(object curLevel)
    {
        // A null level logs an error and leaves the old text in place.
        if (curLevel == null)
        {
            Debug.LogErrorFormat("刷新等级显示的时候，传入了空值！");
            return;
        }

        // For a level of 5 this gives "Lv.5"; the text is written only when it differs.
        string levelStr = string.Format("Lv.{0}", curLevel.ToString());
        if (view._Text_TopRight_LevelNumber.text!= levelStr)
        {
            view._Text_TopRight_LevelNumber.text = levelStr;
        }   
    }

    /// <summary>
    /// 刷新 金币数据
    /// </summary>
    /// <param name="coinNumber"></param>
    public void RefreshDataPlayerCoin(object coinNumber)
    {
        string str;
        // AuHelper.TryStringToString formats the raw coin value; a failure is only logged and str
        // is still written to the label.
        if (!AuHelper.TryStringToString(coinNumber.ToString(),out str))
        {
            Debug.Log("字符转化失败！");
        }
        view._Text_TopMiddleNumber.text = str;
    }

    /// <summary>
    /// 刷新经验条的显示
    /// </summary>
    /// <param name="fillAmount"></param>
    public void RefreshDataPlayerExp(object fillAmount)
    {
        float fillValue = 0;
        // On a failed parse float.TryParse leaves fillValue at 0, so the bar shows empty.
        if (!float.TryParse(fillAmount.ToString(),out fillValue))
        {
            Debug.LogError("数值转化失败！");
        }
        if (view._Img_TopRight_Bar.fillAmount != fillValue)
        {
            view._Img_TopRight_Bar.fillAmount = fillValue;
        }
    }

    internal void RefreshDataPlayerToken(object curToken)
    {
        // Token shows as the raw ToString of its value, without the formatting coins get.
        view._Text_TopLeftNumber.text = curToken.ToString();
    }

    #endregion

    #region 创建角色的参数

    /// <summary>
    /// 表示成功创建的索引
    /// </summary>
    private int succeedCreateIndex = 0;

    /// <summary>
    /// Successful creations in the current ad run; reset to 0 whenever a run ends.
    /// </summary>
    private int createCount_WatchAds = 0;
    private const int createCountMax_WatchAds = 10;
    /// <summary>
    /// With 14 ticks per attempt at this interval, attempts come 0.7 apart, so ten successes take
    /// about 7.
    /// </summary>
    private const float intervalTime_AdsCreateActor = 0.05f;
    private const int succeedCreateMaxIndex = 14;
    const int watchAdsCreateMaxIndex = 10;

    /// <summary>
    /// One auto-create step: every 14 ticks it tries a creation. A failed creation ends the run;
    /// otherwise the run ends when the count reaches 10.
    /// </summary>
    private void OnAdsCreateTick()
    {
        // The counter is shared with CreatePlayer, so an auto run continues from wherever manual
        // clicks left it, e.g. 10 clicks then 4 ticks reach the first attempt.
        succeedCreateIndex++;
        if (succeedCreateIndex >= succeedCreateMaxIndex)
        {
            succeedCreateIndex = 0;

            if (!SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.InstantiateConsumer())
            {
                // Both exits reset the count and restore the buttons, so the next ad run starts
                // from zero.
                createCount_WatchAds = 0;
                // 结束当前的定时事件
                SingletonBehaviour<TimeHelper>.inst.StopTime(GetTimeKey_InstantiateConsumer);

                OnCanCreateActor();
            }
            else
            {
                createCount_WatchAds++;
                // The run stops at the tenth creation, the count the ad dialog promises.
                if (createCount_WatchAds >= createCountMax_WatchAds)
                {
                    createCount_WatchAds = 0;
                    // 结束当前的定时事件
                    SingletonBehaviour<TimeHelper>.inst.StopTime(GetTimeKey_InstantiateConsumer);

                    OnCanCreateActor();
                }
            }
        }
        // Runs on every tick, so the bar grows within each 14-tick cycle and returns to 0 when the
        // cycle ends.
        view._Img_CreatePlayerBar.fillAmount = succeedCreateIndex * 1f / succeedCreateMaxIndex;
    }

    #endregion
}
