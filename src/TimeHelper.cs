/*
 * Runs keyed countdown timers and a coarse game clock from Unity's Update, but only while
 * GameManager reports the Play or Continue state. PlayTime registers timers through AuHelper in a
 * shared list, and later calls address them by key to stop, pause, resume, change duration or
 * remove them. Each frame, elapsed time is Time.time minus the timer's start stamp; once it
 * reaches MaxTime, the completion callback fires and the timer either restarts or stops. The
 * optional real-time callback receives the remaining time on every frame. Init must run first so
 * the clock starts on the GAME_STATE_PLAY event.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimeHelper :SingletonBehaviour<TimeHelper>
{
    private float curGameTime;
    public float GetCurGameTime
    {
        get { return curGameTime; }
    }
    private bool isPlayGameTime = false;

    public List<Timer> TimerList;
    public List<Timer> GetTimers
    {
        get
        {
            if (TimerList == null)
            {
                TimerList = new List<Timer>();
            }
            return TimerList;
        }
    }

    void Update()
    {
        switch (GameManager.inst.curGameState)
        {
            case GameState.Play:
            case GameState.Continue:
                {
                    if (isPlayGameTime)
                    {
                        // curGameTime only jumps forward to Time.time after a full second has
                        // passed, so it trails Time.time by less than a second.
                        if (Time.time - curGameTime >= 1)
                        {
                            curGameTime = Time.time;
                        }
                    }

                    for (int i = 0; i < GetTimers.Count; i++)
                    {
                        var timer = GetTimers[i];
                        if (timer != null && timer.IsPlayTime)
                        {
                            // Elapsed time is measured against Time.time, so time spent in other
                            // game states, or while the timer is paused, still counts once ticking
                            // resumes.
                            double addTime = Time.time - timer.CurTime;

                            // Without a CallBack the timer never fires or loops, yet the real-time
                            // callback below keeps receiving values that eventually go negative.
                            if (addTime >= timer.MaxTime && timer.CallBack != null)
                            {
                                timer.CallBack(addTime);

                                if (timer.IsLoop)
                                {
                                    timer.CurTime = Time.time;
                                }
                                else
                                {
                                    timer.IsPlayTime = false;
                                }

                            }

                            // This runs after the completion check and uses the same addTime, so
                            // on the firing frame it can receive a negative value. For example,
                            // with MaxTime 5 reached at 5.2 seconds, CallBack gets 5.2 and this
                            // callback gets -0.2, even when the timer has just stopped.
                            if (timer.RealTimeCallBack != null)
                            {
                                double value = timer.MaxTime - addTime;
                                timer.RealTimeCallBack(value);
                            }
                        }
                    }
                    break;
                }
        }
    }

    public void Init()
    {
        isPlayGameTime = false;
        curGameTime = 0;
        EventManager.inst.AddListener(CommonEnum.ComEvent.GAME_STATE_PLAY.ToString(), GamePlay);
    }

    public void GamePlay(object param)
    {
        isPlayGameTime = true;
        curGameTime = Time.time;
    }

    public void PlayTime(string key, double timeValue, Handler callBackHandler, bool isLoop = false, Handler realTimeCallBack = null)
    {
        if (key == "InstantiateConsumer")
        {
            Debug.LogErrorFormat("InstantiateConsumer");
        }
        // The start stamp is the current Time.time, so with MaxTime 3 the callback fires on the
        // first playing frame that comes at least 3 seconds later.
        Timer t = new Timer(key, Time.time, timeValue, callBackHandler, isLoop, realTimeCallBack);

        AuHelper.AddListKeyValue(GetTimers, t);

        t.Play();
    }

    public void PlayTime(string key, double timeMax, double curTime, Handler callBackHandler, bool isLoop = false, Handler realTimeCallBack = null)
    {
        Timer t = new Timer(key, Time.time, timeMax, callBackHandler, isLoop, realTimeCallBack);

        AuHelper.AddListKeyValue(GetTimers, t);

        // With timeMax 10 and curTime 4, Play moves the start back by 4 seconds and the callback
        // fires about 6 seconds later.
        t.Play(curTime);
    }

    public void StopTime(string key)
    {
        if (AuHelper.TryKeyGetValue(GetTimers, key, out Timer timer))
        {
            timer.Stop();
        }
    }

    public void KillTime(string key)
    {
        int index = -1;
        // Scans the whole list and removes only the last timer with a matching key.
        for (int i = 0; i < GetTimers.Count; i++)
        {
            if (GetTimers[i].Key == key)
            {
                index = i;
            }
        }

        if (index > -1)
        {
            GetTimers.RemoveAt(index);
        }
    }

    public void PauseTime(string key)
    {
        if (AuHelper.TryKeyGetValue(GetTimers, key, out Timer timer))
        {
            timer.Pause();
        }
    }

    public void ContinueTime(string key)
    {
        if (AuHelper.TryKeyGetValue(GetTimers, key, out Timer timer))
        {
            timer.Continue();
        }
    }

    public void SetTime(string key, float time)
    {
        if (AuHelper.TryKeyGetValue(GetTimers, key, out Timer timer))
        {
            timer.SetTime(time);
        }
    }

    public void MinusTime(string key, float time)
    {
        if (AuHelper.TryKeyGetValue(GetTimers, key, out Timer timer))
        {
            timer.MinusTime(time);
        }
    }
}

[System.Serializable]
public class Timer : AuListBase
{
    public bool IsLoop = false;

    public bool IsPlayTime = false;

    public double CurTime;
    public double MaxTime;
    public Handler CallBack;
    public Handler RealTimeCallBack;
    public Timer(string Key, double curTime, double maxTime, Handler callBack, bool isLoop = false, Handler realTimeCallBack = null)
    {
        this.Key = Key;
        this.IsLoop = isLoop;
        this.IsPlayTime = false;
        this.CurTime = curTime;
        this.MaxTime = maxTime;
        this.CallBack = callBack;
        this.RealTimeCallBack = realTimeCallBack;
    }

    /// <summary>
    /// Copies state from another Timer but keeps this timer's own Key and leaves it not playing.
    /// </summary>
    public override void Add(object value)
    {
        Timer t = value as Timer;

        this.Key = Key;
        this.IsLoop = t.IsLoop;
        this.IsPlayTime = false;
        this.CurTime = t.CurTime;
        this.MaxTime = t.MaxTime;
        this.CallBack = t.CallBack;
        this.RealTimeCallBack = t.RealTimeCallBack;
    }

    public void Play()
    {
        if (!this.IsPlayTime)
        {
            this.IsPlayTime = true;
        }
    }

    public void Play(double curTime)
    {
        // Starts with curTime already elapsed.
        this.CurTime = Time.time - curTime;
        this.IsPlayTime = true;
    }

    public void Pause()
    {
        if (this.IsPlayTime)
        {
            this.IsPlayTime = false;
        }
    }

    public void Continue()
    {
        if (!this.IsPlayTime)
        {
            this.IsPlayTime = true;
        }
    }

    /// <summary>
    /// Stop leaves the timer in TimeHelper's list with zero duration and no callbacks; only
    /// KillTime removes it from the list.
    /// </summary>
    public void Stop()
    {
        this.IsPlayTime = false;
        CurTime = 0;
        this.MaxTime = 0;
        this.CallBack = null;
        this.RealTimeCallBack = null;
    }

    public void Reset()
    {
        this.CurTime = Time.time;
    }

    public void SetTime(float time)
    {
        this.MaxTime = time;
    }

    /// <summary>
    /// Shortening the duration moves the firing point: MaxTime 10 minus 3 fires once 7 seconds have
    /// elapsed, or on the next tick if that time has already passed.
    /// </summary>
    public void MinusTime(float time)
    {
        this.MaxTime -= time;
    }
}
