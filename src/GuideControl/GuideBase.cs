/*
 * Represents one guide step built from a ConfigGuide row. The constructor parses the step's type,
 * method and trigger enums, and attaches a GuideComponent to the target UI transform. IsTrigger
 * decides whether the step may show now. OnActive then optionally closes windows, opens the
 * UIGuide window with the description and CallBack, and activates the component. CallBack runs
 * OnMethod unless the guide is Force; OnMethod applies the step's effect, closes the guide window
 * and advances GuideManager to the next guide.
 */
using Cultivate;
using GuideD = CommonEnum.GuideType;
using GuideM = CommonEnum.GuideMethodType;
using GuideTr = CommonEnum.GuideTriggerType;
using PECommon;
using System;
using TaskControl;
using UnityEngine;
using Config;
using Chapter;

namespace GuideControl
{

    [Serializable]
    public class GuideBase
    {
        public GuideD guideType;
        public ConfigGuide config;
        public int index;
        public GuideM guideMethodType;
        public GuideTr guideTriggerType;

        /// <summary>
        /// The target is found under the UIManager root by the configured path. It stays null when
        /// no path is set or nothing matches.
        /// </summary>
        public Transform targetObj;
        public GuideComponent guideComponent;
        
        /// <summary>
        /// IsTrigger does not read this copy; it declares a local int with the same name and parses
        /// config.triggerValue.
        /// </summary>
        public string triggerValue;
        public bool active;

        /// <summary>
        /// GetDescription fills this cache on its first call, and fetches it again only while the
        /// cached value is null or empty.
        /// </summary>
        private string description;
        public GuideBase(ConfigGuide config)
        {
            this.config = config;
            triggerValue = config.triggerValue;
            index = config.index;
            // On a failed parse, TryParse sets the field to the enum's default value and an error
            // is logged.
            if (!Enum.TryParse(config.guideType, out guideType))
            {
                Debug.LogError("<" + config.guideType + "> 强转 CommonEnum.GuideType 类型失败！");
            }
            if (!Enum.TryParse(config.methodType, out guideMethodType))
            {
                Debug.LogError("<" + config.methodType + "> 强转 CommonEnum.GuideMethodType 类型失败！");
            }
            if (!Enum.TryParse(config.triggerType, out guideTriggerType))
            {
                Debug.LogError("<" + config.triggerType + "> 强转 CommonEnum.GuideTriggerType 类型失败！");
            }
            if (!string.IsNullOrEmpty(config.targetValue))
            {
                this.targetObj = SingletonBehaviour<UIManager>.inst.GetTransform.Find(config.targetValue);
                if (targetObj == null)
                {
                    Debug.LogError("path:<" + config.targetValue + "> is null !!");
                    // Returning early here leaves guideComponent null, so the later ?. calls on it
                    // do nothing.
                    return;
                }

                // An existing GuideComponent is reused, so building the step again does not stack
                // components.
                if (this.targetObj.gameObject.GetComponent<GuideComponent>() == null)
                {
                    this.guideComponent = this.targetObj.gameObject.AddComponent<GuideComponent>();
                }
                else
                {
                    this.guideComponent = this.targetObj?.gameObject.GetComponent<GuideComponent>();
                }

                guideComponent.guideIndex = index;
                // The target button is hidden when the config asks for it and this step is still
                // ahead. For example, with current index 2 and step index 5 it is hidden.
                if(config.isHideButton && SingletonBehaviour<GuideManager>.inst.GetCurGuideIndex < index)
                    guideComponent.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Only AddCoin has an effect: it passes the configured value string to the chapter's
        /// AddCoin setter. With no current chapter it returns before closing the guide window, so
        /// the guide does not advance.
        /// </summary>
        public virtual void OnMethod()
        {
            switch (this.guideMethodType)
            {
                case GuideM.AddCoin:
                    var cur = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;
                    if (cur == null)
                    {
                        return;
                    }
                    cur.AddCoin = this.config?.methodValue;
                    break;
                case GuideM.Default:
                    break;
                case GuideM.InheritedOnClick:
                    break;
                case GuideM.ClickSpeedUp:
                    break;
                default:
                    break;
            }
            SingletonBehaviour<UIManager>.inst.OnClose(UIType.UIGuide);
            SingletonBehaviour<GuideManager>.inst.NextGuide();
        }

        /// <summary>
        /// Always false once all guides are complete. CanChapterLevel and ShowAdsBtn return
        /// directly, skipping the UI check. Other triggers set a number: the chapter level, the
        /// current guide index, or -1 for Default or when there is no chapter. That number must
        /// then reach the configured value while the current UI matches targetUIType, or
        /// targetUIType is Default.
        /// </summary>
        public virtual bool IsTrigger
        {
            get
            {
                if (SingletonBehaviour<GuideManager>.inst.IsCompleteAllGuide)
                {
                    return false;
                }

                var triggerValue = -1;
                switch (guideTriggerType)
                {
                    case GuideTr.ChapterLevel:
                        var cur = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;
                        if (cur == null)
                        {
                            break;
                        }

                        triggerValue = cur.GetLevel;
                        break;
                    case GuideTr.GuideIndex:
                        triggerValue = SingletonBehaviour<GuideManager>.inst.GetCurGuideIndex;
                        break;
                    case GuideTr.CanChapterLevel:
                        // False with no current chapter, as for ChapterLevel.
                        return SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl?.IsCanLevelUp == true;
                    case GuideTr.ShowAdsBtn:
                        var isCanShow = SingletonBehaviour<AdsManager>.inst.GetAdsControlItem(AdsType.SpeedUp
                            , out var control);
                        if (!isCanShow)
                        {
                            // Returns false when no SpeedUp ad control exists.
                            return false;
                        }
                        return control.IsCanActive;
                    case GuideTr.Default:
                    default:
                        break;
                }

                var targetUIType = UIType.Default;

                if (string.IsNullOrEmpty(config.targetUIType))
                {
                    Debug.LogError("配置表内容为空！ ConfigGuide . targetUIType is nul !");
                    return false;
                }
                
                if (!Enum.TryParse(config.targetUIType, out targetUIType))
                {
                    Debug.LogErrorFormat("转换 ui type 失败 ！ 《{0}》", config.targetUIType);
                    return false;
                }
                if (targetUIType != UIType.Default && targetUIType != SingletonBehaviour<UIManager>.inst.CurUIType)
                {
                    return false;
                }
                // With chapter level 3 and a config value of "3", this is true; a Default
                // trigger's -1 passes only when the config value is -1 or lower. A non-numeric
                // config value throws FormatException.
                return triggerValue >= int.Parse(config.triggerValue);
            }
        }

        public string GetDescription
        {
            get
            {
                if (string.IsNullOrEmpty(description))
                {
                    description = SingletonTemplate<ConfigManager>.inst.GetLanguage(config.cofigLanguageKey);
                }
                return description;
            }
        }

        /// <summary>
        /// Does nothing unless triggered. The active flag is set here and never cleared in this
        /// class.
        /// </summary>
        public void OnActive()
        {
            if (!IsTrigger)
            {
                return;
            }

            if (!active)
            {
                active = true;
            }

            // Before the guide opens, every window listed after the game UI is closed.
            if (config.isCloseAllWindow)
            {
                var ls = SingletonBehaviour<UIManager>.inst.GetUIType_AfterUIGame;
                for (int i = 0; i < ls.Count; i++)
                {
                    SingletonBehaviour<UIManager>.inst.OnClose(ls[i]);
                }
            }

            SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UIGuide, UILayer.Guide, new UIGuideInfo()
            {
                description = GetDescription,
                callBack = new Handler(CallBack),
                showMask = config.isShowMask
            });

            // This is a no-op when the target was not found.
            guideComponent?.OnActive(-1);
        }

        /// <summary>
        /// Force guides ignore this callback, so they do not advance through it.
        /// </summary>
        public void CallBack(object _null)
        {
            if (guideType != GuideD.Force)
            {
                OnMethod();
            }
        }

        /// <summary>
        /// This is a no-op when the target was not found.
        /// </summary>
        public void OnKill()
        {
            guideComponent?.OnKill(-1);
        }
    }
}
