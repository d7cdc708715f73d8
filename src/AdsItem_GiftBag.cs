/*
 * Gift-bag ad with two separate mechanisms. Each activation adds time to one Active window, capped
 * at six hours and counted down by its own timer; the accumulated Active duration and its start
 * date are saved so Init can resume the countdown. Separately, views are counted, and at each
 * multiple of watchMaxNumber a token reward can be claimed. After a claim, a cooldown of the
 * configured CD duration runs before the count resets to zero. Init and OnActive replace the base
 * versions without calling them, so neither starts the base Start or CD timers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class AdsItem_GiftBag : AdsItemBase
{
    #region 属性

    private const double everyTimeAddValue_ActiveTime = 2 * 60.0f * 60;
    public override List<AdsState> GetStateSequence_Active 
        {
            get
            {
                // Setting the field first makes the base getter return this four-state list
                // instead of building its own.
                if (stateSequence_Active == null)
                {
                    stateSequence_Active = new List<AdsState>()
                    {
                        AdsState.Active,
                            AdsState.CD,
                            AdsState.Waiting,
                            AdsState.Show,
                    };
                }
                return base.GetStateSequence_Active;
            }
        }

    private bool inCD;
    private DateTime cdDate;

    private string GetTimeKey_Active => type.ToString() + "GetTimeKey_Active";
    private string GetTimeKey_WatchCD => type.ToString() + "GetTimeKey_WatchCD";
    public string GetLocalDataKey_WatchMaxNumber_Date => "AdsItemActiveDate" + type.ToString() + "GetLocalDataKey_WatchMaxNumber_Date";
    public string GetLocalDataKey_GetReward_WatchNumber => "GetLocalDataKey_GetReward_WatchNumber";

        public double GetSurplusCDTime
        {
            // Seconds of claim cooldown left. The value is not floored, so it is negative once the
            // cooldown has passed; it is 0 while no claim date exists.
            get
            {
                if (cdDate == default(DateTime))
                {
                    return 0;
                }

                double t = GetTimeDic[AdsState.CD];
                TimeSpan oldTimeSpan = GameManager.inst.GetCurDateTime - cdDate;

                return t - oldTimeSpan.TotalSeconds;
            }
        }

        private bool IsGetReward_WatchNumber;
        public bool IsCanGetReward_WatchNumber
        {
            // True when the count is a positive multiple of watchMaxNumber and that reward is not
            // yet claimed. Example with 5: counts 5 and 10 qualify, 7 does not.
            get
            {
                bool hasWatched = GetWatchNumber > 0;
                bool reachedWatchMax = GetWatchNumber % watchMaxNumber == 0;
                return hasWatched && reachedWatchMax && !IsGetReward_WatchNumber;
            }
        }

    #endregion

    #region 外部接口

    public AdsItem_GiftBag(AdsType type = AdsType.GiftBag) : base(type)
    {
        // Six hours in seconds (21600), the cap on the remaining Active time.
        this.maxActiveTime = 60.0f * 60 * 6;
        this.watchMaxNumber = 5;

        float oldActiveTime = 0;
        string old_string;
        // With nothing stored, oldActiveTime stays 0. Because SetTimeDic skips only negative
        // values, the Active duration then becomes 0 until the first activation.
        if (SingletonTemplate<DataManager>.inst.GetData(GetLocalDataKey_ActiveTime, out old_string))
        {
            if (!float.TryParse(old_string, out oldActiveTime))
            {
                Debug.LogError("<" + old_string + ">float 转化失败！");
                // A parse failure returns from the constructor, so the table, the claim flag and
                // the cooldown date are left as the base constructor set them.
                return;
            }
        }
        // The -1 entries keep the durations the base constructor stored, so CD still holds the
        // configured cooldown used for the claim cooldown.
        SetTimeDic(new Dictionary<AdsState, double>()
            {
                { AdsState.Active,oldActiveTime },
                { AdsState.CD, -1} ,
                { AdsState.Show, -1},
                { AdsState.Start, -1 },
                { AdsState.Waiting, -1 },
            }
        ); 

        string curString;
        if (SingletonTemplate<DataManager>.inst.GetData(GetLocalDataKey_GetReward_WatchNumber, out curString))
        {
            if (!bool.TryParse(curString, out IsGetReward_WatchNumber))
            {
                Debug.LogError("<" + curString + ">bool 转化失败！");
                return;
            }
        }

        string oldString;
        if (SingletonTemplate<DataManager>.inst.GetData(GetLocalDataKey_WatchMaxNumber_Date, out oldString))
        {
            if (!DateTime.TryParse(oldString, out cdDate))
            {
                Debug.LogError("<" + oldString + ">DateTime 转化失败！");
                return;
            }
            // Resumes a saved cooldown; it starts only if the claim flag loaded above is true.
            OnCDCountDown();
        }
    }

        public override void Init()
        {
            var time = GameManager.inst.GetCurDateTime - activeDate;
            var activeTime = GetSurplusActiveTime;
            // The countdown resumes when the remaining Active time is below the cap; with no
            // activation date the remaining time is 0, which also starts it.
            if (maxActiveTime > activeTime)
            {
                OnActiveCountDown();
            }
        }

        public override void OnActive(double activeTime, Handler callBack)
        {
            double curActiveTime = 0;
            // Headroom: how much more Active time fits under the cap.
            double surplusActiveTime = maxActiveTime - GetSurplusActiveTime;

            // The handler ignores its argument and works on the captured values.
            Handler SetActiveDateTime = (time) =>
            {
                // Example: cap 21600 and an Active duration of 3600 started 1800 s ago leave 1800
                // s remaining and a headroom of 19800. Adding 7200 keeps all 7200, and while
                // Active the duration becomes 10800 from the same start date, leaving 9000 s.
                surplusActiveTime = Math.Min(activeTime, surplusActiveTime);
                if (state == AdsState.Active)
                {
                    curActiveTime = surplusActiveTime + GetTimeDic[AdsState.Active];
                    if (activeDate == default(DateTime))
                    {
                        activeDate = GameManager.inst.GetCurDateTime;
                    }
                }
                else
                {
                    // Outside Active, a new window starts now with the requested time as its whole
                    // duration.
                    activeDate = GameManager.inst.GetCurDateTime;
                    curActiveTime = activeTime;
                }
                SingletonTemplate<DataManager>.inst.SaveData(GetLocalDataKey_ActiveDate, activeDate.ToString());
            };

            if (surplusActiveTime > 0)
            {
                SetActiveDateTime(surplusActiveTime);

                SetTimeDic(new Dictionary<AdsState, double>()
                {
                    { AdsState.Active, curActiveTime },
                    { AdsState.CD, -1} ,
                    { AdsState.Show, -1},
                    { AdsState.Start, -1 },
                    { AdsState.Waiting, -1 },
                }
                );
                // The new duration is saved so the constructor can restore it.
                SingletonTemplate<DataManager>.inst.SaveData(GetLocalDataKey_ActiveTime, GetTimeDic[AdsState.Active].ToString());
                OnActiveCountDown();
            }
            else
            {
                Debug.Log("生效时间已经达到上限，不再增加激活时长！");
            }
            // The callback runs whether or not time was added.
            callBack?.Invoke(null);
        }

        public void OnAddNumber_WatchNumber()
        {
            // While a reward is waiting to be claimed, the count does not grow.
            if (!IsCanGetReward_WatchNumber)
            {
                watchNumber++;
                SingletonTemplate<DataManager>.inst.SaveData(GetLocalDataKey_WatchNumber, GetWatchNumber.ToString());
                SingletonTemplate<EventManager>.inst.Dispatch(GetEventKey_RefreshWatchNumber, null);
            }
            else
            {
                Debug.Log("观看次数已经达到上限，不再增加观看次数！");
            }
        }
    
        public void GetReward_WatchNumber()
        {
            // Pays GetTargetValue tokens from the config row, then saves the claim flag and claim
            // time so the cooldown survives a restart.
            SingletonBehaviour<ChapterManager>.inst.AddToken(GetTargetValue.ToString(), CommonEnum.MT_source_GetDiamond.Gift, null, false);
            cdDate = GameManager.inst.GetCurDateTime;
            IsGetReward_WatchNumber = true;
            SingletonTemplate<DataManager>.inst.SaveData(GetLocalDataKey_GetReward_WatchNumber, IsGetReward_WatchNumber.ToString());
            SingletonTemplate<DataManager>.inst.SaveData(GetLocalDataKey_WatchMaxNumber_Date, cdDate.ToString());
            OnCDCountDown();
            SingletonTemplate<EventManager>.inst.Dispatch(GetEventKey_RefreshWatchNumber, null);
        }

        public void OnActiveCountDown()
        {
            state = AdsState.Active;
            var totalTime = GetSurplusActiveTime;
            SingletonTemplate<EventManager>.inst.Dispatch(GetEventKey_ActiveTime, totalTime);
            // Runs under its own time key, separate from the base event key and from the cooldown
            // timer. At the end the state becomes Show and the remaining time is dispatched.
            SingletonBehaviour<TimeHelper>.inst.PlayTime(GetTimeKey_Active, totalTime, (_null) =>
            {
                state = AdsState.Show;
                SingletonTemplate<EventManager>.inst.Dispatch(GetEventKey_ActiveTime, GetSurplusActiveTime);
            }, false, null);
        }

        public void OnCDCountDown()
        {
            var totalTime = GetSurplusCDTime;
            // A claimed reward's cooldown runs for the time left; one that ended while the game
            // was closed ends on the first frame.
            if (IsGetReward_WatchNumber)
            {
                inCD = true;
                // The cooldown timer uses a key of its own, distinct from the Active timer's key.
                SingletonBehaviour<TimeHelper>.inst.PlayTime(GetTimeKey_WatchCD, totalTime, (_null) =>
                {
                    // When the cooldown ends, the view count resets so a new round of views can
                    // start; the cleared claim is saved so a later load keeps that round.
                    watchNumber = 0;
                    inCD = false;
                    IsGetReward_WatchNumber = false;
                    SingletonTemplate<DataManager>.inst.SaveData(GetLocalDataKey_WatchNumber, GetWatchNumber.ToString());
                    SingletonTemplate<DataManager>.inst.SaveData(GetLocalDataKey_GetReward_WatchNumber, IsGetReward_WatchNumber.ToString());
                    SingletonTemplate<EventManager>.inst.Dispatch(GetEventKey_RefreshWatchNumber, null);
                }, false, null);
            }
        }

    #endregion
}
