/*
 * Tracks the player's progress through numbered guide steps loaded from ConfigGuide under a key
 * prefix. Each config becomes a GuideBase held in a dictionary keyed by its index, and the current
 * index is read lazily from saved data. NextGuide ends the current step, then either saves and
 * activates the next or, after the last, marks all guides complete and starts ads. The
 * Active_Guide event re-activates the current step.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuideManager : SingletonBehaviour<GuideManager>
{
    private const string configKey_Prefix = "ABTest1161_Guide";
    private const string configKey_Prefix_ABTest = "ABTest1181_Guide";

    private string oldPrefix;
    private string isCompleteAllGuide_String;
    public bool isCompleteAllGuide_Bool;

    public List<GuideControl.GuideBase> guideBasesCache;
    private Dictionary<int, GuideControl.GuideBase> guideBaseDic;
    private List<ConfigGuide> configs;
    private int guideMaxIndex;

    public string curGuideIndex;

    private string GetCurConfigKeyPrefix
    {
        get
        {
            // oldPrefix is only ever filled with the ABTest1181 prefix, so configs load under it.
            if (string.IsNullOrEmpty(oldPrefix))
            {
                oldPrefix = configKey_Prefix_ABTest;
            }
            return oldPrefix;
        }
    }

    /// <summary>
    /// 是否完成全部引导
    /// </summary>
    public bool IsCompleteAllGuide
    {
        // Always true. Because of this, Init registers no listener, GamePlay and NextGuide return
        // at once, and GetCurIsTrigger is false.
        get
        {
            return true;
        }
    }

    public bool GetIsTrigger(int index)
    {
        return GetGuideBaseDic[index].IsTrigger;
    }

    public bool GetCurIsTrigger
    {
        get
        {
            if (IsCompleteAllGuide)
            {
                return false;
            }
            return GetGuideBaseDic[GetCurGuideIndex].IsTrigger;
        }
    }

    public Dictionary<int, GuideControl.GuideBase> GetGuideBaseDic
    {
        get
        {
            if (guideBaseDic == null)
            {
                guideBaseDic = new Dictionary<int, GuideControl.GuideBase>();
                guideBasesCache = new List<GuideControl.GuideBase>();
                // Each config is wrapped twice: the dictionary and guideBasesCache hold separate
                // GuideBase objects, so state changed through one is not seen in the other.
                foreach (ConfigGuide config in GetConfigs)
                {
                    int index;
                    if (int.TryParse(config.index.ToString(), out index))
                    {
                        // Dictionary.Add throws if two configs share an index.
                        guideBaseDic.Add(index, new GuideControl.GuideBase(config));
                    }
                    guideBasesCache.Add(new GuideControl.GuideBase(config));
                }
            }
            return guideBaseDic;
        }
    }

    public List<ConfigGuide> GetConfigs
    {
        get
        {
            if (configs == null)
            {
                configs = ConfigGuide.Lis(GetCurConfigKeyPrefix);
            }
            return configs;
        }
    }

    public int GetGuideMaxIndex
    {
        get
        {
            // Zero means not yet computed, so with no configs the count is re-read on every call;
            // IsMax treats this count as the last index.
            if (guideMaxIndex == 0)
            {
                guideMaxIndex = GetConfigs.Count;
            }
            return guideMaxIndex;
        }
    }

    public int GetCurGuideIndex
    {
        get
        {
            if (string.IsNullOrEmpty(curGuideIndex))
            {
                // With no saved index the guide starts at 1 without further checks.
                if (!SingletonTemplate<DataManager>.inst.GetData("CurGuideIndex", out curGuideIndex))
                {
                    curGuideIndex = "1";
                }
                else
                {
                    ConfigGuide curConfig = null;
                    foreach (ConfigGuide config in GetConfigs)
                    {
                        if (config.index == int.Parse(curGuideIndex))
                        {
                            curConfig = config;
                            break;
                        }
                    }
                    // 从起始引导开始
                    if (curConfig != null && curConfig.startIndex != -1)
                    {
                        // A saved step whose config names a startIndex resumes there instead, e.g.
                        // saved 5 with startIndex 3 resumes at 3; -1 keeps the saved step.
                        curGuideIndex = curConfig.startIndex.ToString();
                    }
                    // The result is clamped to 1..GetGuideMaxIndex, e.g. saved 12 with 10 configs
                    // becomes 10; int.Parse throws on a non-numeric saved value.
                    curGuideIndex = Mathf.Clamp(int.Parse(curGuideIndex), 1, GetGuideMaxIndex).ToString();
                }
            }
            return int.Parse(curGuideIndex);
        }
    }

    private bool IsMax
    {
        get
        {
            return GetCurGuideIndex >= GetGuideMaxIndex;
        }
    }

    public void Init()
    {
        if (!IsCompleteAllGuide)
        {
            SingletonTemplate<EventManager>.inst.AddListener("Active_Guide", new Handler(OnActive));
        }
    }

    private void OnActive(object param)
    {
        OnActive(GetCurGuideIndex);
    }

    public void GamePlay()
    {
        if (IsCompleteAllGuide)
        {
            return;
        }
        // The ?. guards only a null entry; a missing key still throws KeyNotFoundException.
        GetGuideBaseDic[GetCurGuideIndex]?.OnActive();
    }

    /// <summary>
    /// 下一个引导
    /// </summary>
    public bool NextGuide()
    {
        if (IsCompleteAllGuide)
        {
            return false;
        }
        // The current step is ended before the limit check, so the last step is also killed when
        // all guides complete.
        OnKill(GetCurGuideIndex);
        if (IsMax)
        {
            isCompleteAllGuide_Bool = true;
            SingletonTemplate<DataManager>.inst.SaveData("IsCompleteAllGuide", true.ToString());
            SingletonBehaviour<AdsManager>.inst.Init();
            return false;
        }
        // Assigning curGuideIndex directly makes the getter return it without reloading, e.g. step
        // 3 of 10 becomes 4, which is then saved and activated.
        curGuideIndex = (GetCurGuideIndex + 1).ToString();
        SingletonTemplate<DataManager>.inst.SaveData("CurGuideIndex", GetCurGuideIndex.ToString());
        OnActive(GetCurGuideIndex);
        return true;
    }

    /// <summary>
    /// OnActive, OnMethod and OnKill look the step up directly and throw if the index has no
    /// config; none of them checks IsCompleteAllGuide.
    /// </summary>
    public void OnActive(int guideIndex)
    {
        GetGuideBaseDic[guideIndex].OnActive();
    }

    public void OnMethod(int guideIndex)
    {
        GetGuideBaseDic[guideIndex].OnMethod();
    }

    public void OnKill(int guideIndex)
    {
        GetGuideBaseDic[guideIndex].OnKill();
    }
}
