/*
 * Drives one ad type through a timed cycle: a start delay, then Show (ready to watch), then Active
 * while its effect runs, then CD, then Show again. The constructor restores the watch count and
 * activation date from DataManager and fills a per-state duration table from the ConfigAds row.
 * RefreshAdsState rebuilds the current state from the wall clock and the activation date, and Init
 * uses it to resume the matching timer after a reload. OnActive records the activation and Active
 * starts the effect and its timer. That timer's end calls Close, whose own timer returns the ad to
 * Show. Subclasses override these steps for their reward or effect.
 */
using Config;
using System;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AdsItemBase
{
    public string name;

    /// <summary>
    /// Filled by the GetConfig getter on first read and kept afterwards.
    /// </summary>
    private ConfigAds config;
    public AdsType type;
    public AdsState state;
    public double curTime;
    public DateTime activeDate;
    public double maxActiveTime;
    public int watchMaxNumber;
    public int watchNumber;

    public List<AdsState> stateSequence_Active;
    public List<AdsState> stateSequence_NotActive;

    public List<string> timeDic_Debug;
    /// <summary>
    /// Seconds per state, written only through SetTimeDic, which also rebuilds timeDic_Debug as a
    /// readable copy.
    /// </summary>
    private Dictionary<AdsState, double> timeDic;
    public string rewardValue;

    public List<AdsState> cacheStateList;

    public AdsItemBase(AdsType type)
    {
        this.type = type;
        name = type.ToString();
        if (SingletonTemplate<DataManager>.inst.GetData(GetLocalDataKey_WatchNumber, out var old_string))
        {
            if (!int.TryParse(old_string, out watchNumber))
            {
                Debug.LogError("<" + old_string + ">int 转化失败！");
                // An unparsable view count is taken as 0; the active date and the time table are
                // still loaded below.
            }
        }

        if (SingletonTemplate<DataManager>.inst.GetData(GetLocalDataKey_ActiveDate, out old_string))
        {
            if (!DateTime.TryParse(old_string, out activeDate))
            {
                activeDate = default(DateTime);
                Debug.LogError(" <" + old_string + "> date time 转化失败！");
            }
        }

        // Every state gets its configured duration here. Subclass constructors run after this and
        // can overwrite single entries, passing -1 for the entries they keep.
        SetTimeDic(
            new Dictionary<AdsState, double>()
            {
                { AdsState.Active, GetConfig.activeTime },
                { AdsState.CD, GetConfig.cdTime} ,
                { AdsState.Show, GetConfig.showTime},
                { AdsState.Start, GetConfig.startTime },
                { AdsState.Waiting, GetConfig.waitingTime },
            }
            );
    }

    //目标值
    public float GetTargetValue => GetConfig.targetValue;

    //广告颜值 配置表
    public ConfigAds GetConfig
    {
        get
        {
            // The row is looked up by the enum's integer value; for example, a type whose value is
            // 2 reads "ads:2".
            if (config == null)
            {
                int index = (int)type;
                config = ConfigAds.Tem($"ads:{index}");
            }
            return config;
        }
    }

    public string GetLocalDataKey_ActiveDate => "AdsItemActiveDate" + type.ToString();
    public string GetLocalDataKey_ActiveTime => "AdsItemActiveTime" + type.ToString();
    /// <summary>
    /// The watch-count key reuses the active-date prefix and adds a suffix, so the two keys stay
    /// distinct for each type.
    /// </summary>
    public string GetLocalDataKey_WatchNumber => "AdsItemActiveDate" + type.ToString() + "WatchNumber";

    //观看次数
    public int GetWatchNumber => watchNumber;

    //广告已激活的时间
    public double GetSurplusActiveTime
    {
        // Seconds of Active time left: the Active duration minus the seconds since activation,
        // floored at 0. Example: with a 300 s duration, an activation 120 s ago gives 180 and one
        // 400 s ago gives 0. With no activation date the result is 0.
        get
        {
            if (activeDate == default(DateTime))
            {
                return 0;
            }

            double activeTime = GetTimeDic[AdsState.Active];
            TimeSpan oldTimeSpan = GameManager.inst.GetCurDateTime - activeDate;
            return Math.Max(activeTime - oldTimeSpan.TotalSeconds, 0);
        }
    }

    public string GetEventKey_ActiveTime => "REFRESH_ADS_ACTIVE_TIME" + type.ToString();
    public string GetEventKey_RefreshUI => "REFRESH_ADS_ACTIVE_TIME" + type.ToString() + "GetEventKey_RefreshUI";
    public string GetEventKey_RefreshWatchNumber => "REFRESH_ADS_WATCHES_NUMBER" + type.ToString();

    public Dictionary<AdsState, double> GetTimeDic
    {
        get
        {
            // Logs the problem and returns null when no table has been set; callers index the
            // result directly.
            if (timeDic == null)
            {
                Debug.LogError("timeDic is null !!");
                return null;
            }
            return timeDic;
        }
    }

    /// <summary>
    /// Merges entries into the table. A negative value means keep the existing entry, or leave it
    /// absent, while any other value adds or replaces it. Example: {CD:-1, Active:0} leaves CD as
    /// it is and sets Active to 0.
    /// </summary>
    public void SetTimeDic(Dictionary<AdsState, double> targetValue)
    {
        if (timeDic == null)
        {
            timeDic = new Dictionary<AdsState, double>();
        }

        foreach (var o in targetValue)
        {
            if (o.Value < 0)
            {
                continue;
            }

            if (timeDic.ContainsKey(o.Key))
            {
                timeDic[o.Key] = o.Value;
            }
            else
            {
                timeDic.Add(o.Key, o.Value);
            }
        }

        // The readable copy is rebuilt from scratch after every merge.
        timeDic_Debug = new List<string>();
        foreach (var o in timeDic)
        {
            timeDic_Debug.Add(string.Format("{0} : {1}", o.Key.ToString(), o.Value));
        }
    }

    public DateTime GetActiveDate
    {
        get
        {
            // Reloads from storage only while the date is unset, so a date set by OnActive is not
            // replaced. A failed parse leaves the default value, so the load is tried again on the
            // next read.
            if (activeDate == default(DateTime) && SingletonTemplate<DataManager>.inst.GetData(GetLocalDataKey_ActiveDate, out var old_string))
            {
                if (!DateTime.TryParse(old_string, out activeDate))
                {
                    Debug.LogError(" <" + old_string + "> date time 转化失败！");
                }
            }

            return activeDate;
        }
    }

    public AdsState GetCurAdsState => state;

    /// <summary>
    /// Switches off the chapter-level effect for the speed-up and experience types; the other types
    /// have no effect to stop.
    /// </summary>
    public void StopActive()
    {
        var control = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;
        switch (type)
        {
            case AdsType.SpeedUp:
                control.OnActiveAds_UseDeviceSpeedUp(false);
                break;
            case AdsType.ExpUp:
                control.OnActiveAds_DoubleExp(false);
                break;
        }
    }

    /// <summary>
    /// Starts the pre-show delay. The timer runs for the Start duration and writes each tick into
    /// curTime; when it finishes the state moves to Show and the UI refreshes. This timer, the
    /// Active timer and the CD timer all run under the same event key.
    /// </summary>
    public void AdsStart()
    {
        state = AdsState.Start;
        SingletonBehaviour<TimeHelper>.inst.PlayTime(GetEventKey_ActiveTime, GetTimeDic[AdsState.Start],
        ((_null) =>
        {
            state = AdsState.Show;
            SingletonTemplate<EventManager>.inst.Dispatch(GetEventKey_RefreshUI, null);
        }),
        false,
        ((time) =>
        {
            curTime = (double)time;
        })
        );
        SingletonTemplate<EventManager>.inst.Dispatch(GetEventKey_RefreshUI, null);
    }

    public virtual List<AdsState> GetStateSequence_Active
    {
        get
        {
            if (stateSequence_Active == null)
            {
                stateSequence_Active = new List<AdsState>()
                {
                    AdsState.Active,
                        AdsState.CD,
                        AdsState.Waiting,
                };
            }
            return stateSequence_Active;
        }
    }

    public virtual List<AdsState> GetStateSequence_NotActive
    {
        get
        {
            if (stateSequence_NotActive == null)
            {
                stateSequence_NotActive = new List<AdsState>()
                {
                    AdsState.Show,
                    AdsState.Waiting,
                };
            }
            return stateSequence_NotActive;
        }
    }

    public virtual bool IsCanActive 
    {
        get
        { 
            // The state is recomputed from the clock rather than read from the state field, and
            // only Show allows an activation.
            var curState = RefreshAdsState(out var o);
            bool isShow = curState == AdsState.Show;

            if (!isShow)
            {
                Debug.Log(" 当前状态：<" + curState.ToString() + "> , 不允许激活广告！");
            }

            return isShow;
        }
    }

    public virtual string GetCurRewardIconName => null;
    public virtual string GetCurMoneyName => null;
    public virtual string GetRewardValue => rewardValue;

    public virtual AdsState RefreshAdsState(out double totalSeconds)
        {
            totalSeconds = 0;
            double activeTime = GetTimeDic[AdsState.Active];            // 激活时间
            double cdTime = GetTimeDic[AdsState.CD];                // cd时间
            #region 未完成新手引导
            // Until every guide step is done the cycle is held at Default. The exception is the
            // speed-up ad, which shows during guide step 6 while that step is triggered. In both
            // cases totalSeconds reports the Active duration.
            if (!SingletonBehaviour<GuideManager>.inst.IsCompleteAllGuide)
            {
                if (type == AdsType.SpeedUp && SingletonBehaviour<GuideManager>.inst.GetCurIsTrigger && SingletonBehaviour<GuideManager>.inst.GetCurGuideIndex == 6)
                {
                    totalSeconds = activeTime;
                    return AdsState.Show;
                }
                totalSeconds = activeTime;
                return AdsState.Default;
            }
            #endregion

            AdsState state = AdsState.Default;
            // An ad that was never activated sits in Start until Time.time, the seconds since the
            // app started, passes the Start duration; totalSeconds is that duration.
            if (GetActiveDate == default(DateTime))
            {
                state = AdsState.Start;
                totalSeconds = GetTimeDic[AdsState.Start];
                if (Time.time > totalSeconds)
                {
                    state = AdsState.Show;
                }
                return state;
            }

            // totalSeconds crosses zero at the end of Active and again at the end of CD, so a
            // result of zero or less is minus the time left in the current phase. Example: with
            // Active 30 s and CD 60 s, an activation 50 s ago gives 50-30 = 20 > 0 and then 20-60
            // = -40, so CD with 40 s left. An activation 10 s ago gives -20, so Active with 20 s
            // left.
            TimeSpan afterTimeSpan = GameManager.inst.GetCurDateTime - GetActiveDate;
            totalSeconds = afterTimeSpan.TotalSeconds - activeTime;
            if (totalSeconds > 0)
            {
                totalSeconds -= cdTime;
                if (totalSeconds > 0)
                {
                    state = AdsState.Show;
                }
                else
                {
                    state = AdsState.CD;
                }
            }
            else
            {
                state = AdsState.Active;
            }

            return state;
        }

    /// <summary>
    /// Restarts the start delay and switches off the effect; subclasses add their own cleanup.
    /// </summary>
    public virtual void Kill()
    {
        AdsStart();
        StopActive();
    }

    public virtual void Init()
    {
        // Default, the state used while the guide is pending, starts no timer.
        state = RefreshAdsState(out double activeTime);
        switch (state)
        {
            case AdsState.Start:
                AdsStart();
                break;
            case AdsState.Show:
                SingletonTemplate<EventManager>.inst.Dispatch(GetEventKey_RefreshUI, null);
                break;
            case AdsState.Active:
                // Negating turns the negative remainder into the Active time left; for example,
                // -20 resumes a 20 s Active timer.
                Active(-activeTime);
                break;
            case AdsState.CD:
                // RefreshAdsState gives the time left in the phase as a value of zero or less.
                Close(-activeTime);
                break;
        }
    }

    public virtual void OnClose()
    {
        // Starts a full cooldown of the configured CD duration.
        Close(GetTimeDic[AdsState.CD]);
    }

    public virtual void OnActive(double activeTime, Handler callBack)
        {
            // -1 asks for the configured Active duration.
            if (activeTime == -1)
            {
                activeTime = GetTimeDic[AdsState.Active];
            }
            activeDate = GameManager.inst.GetCurDateTime;
            // The activation time is saved as a string so the constructor and GetActiveDate can
            // rebuild the phase after a restart.
            SingletonTemplate<DataManager>.inst.SaveData(GetLocalDataKey_ActiveDate, activeDate.ToString());

            //判断新手引导是否完成
            if (SingletonBehaviour<GuideManager>.inst.IsCompleteAllGuide)
            {
                // This is dispatched right after activeDate is set, so the time reported is about
                // the full Active duration.
                SingletonTemplate<EventManager>.inst.Dispatch(GetEventKey_ActiveTime, GetSurplusActiveTime);
                SingletonTemplate<EventManager>.inst.Dispatch(GetEventKey_RefreshWatchNumber, null);
            }
            Active(activeTime);
            // The callback gets null once the effect has started, whatever the guide state.
            callBack?.Invoke(null);
        }

        public virtual void Active(double activeTime)
        {
            // A negative duration returns before any state change or timer.
            if (activeTime < 0)
            {
                return;
            }

            state = AdsState.Active;

            SingletonBehaviour<TimeHelper>.inst.PlayTime(GetEventKey_ActiveTime, activeTime,
            ((_null) =>
            {
                // When the Active timer ends, a full configured cooldown starts.
                Close(GetTimeDic[AdsState.CD]);
            }),
            false,
            ((time) =>
            {
                curTime = (double)time;
            })
        );

            var control = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;
            switch (type)
            {
                case AdsType.SpeedUp:
                    {
                        control.OnActiveAds_UseDeviceSpeedUp(true);
                        break;
                    }
                case AdsType.ExpUp:
                    {
                        control.OnActiveAds_DoubleExp(true);
                        break;
                    }
                default:
                    break;
            }

            SingletonTemplate<EventManager>.inst.Dispatch(GetEventKey_RefreshUI, null);
        }

        public virtual void Close(double cdTime)
        {
            // Enters CD for cdTime seconds and switches the effect off at once; the timer's end
            // returns the ad to Show.
            state = AdsState.CD;
            SingletonBehaviour<TimeHelper>.inst.PlayTime(GetEventKey_ActiveTime, cdTime,
                ((_nullParam) =>
                {
                    state = AdsState.Show;
                    SingletonTemplate<EventManager>.inst.Dispatch(GetEventKey_RefreshUI, null);
                }),
                false,
                ((time) =>
                {
                    curTime = (double)time;
                })
                );
            StopActive();
            SingletonTemplate<EventManager>.inst.Dispatch(GetEventKey_RefreshUI, null);
        }
}
