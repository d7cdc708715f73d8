/*
 * Holds every consumer attribute built by Init from the Actor table, the unlocked subset, and the
 * live ConsumerControl of the current chapter keyed by uid. CreateConsumerState and
 * RemoveConsumerState add and remove controls, and SwitchScene clears them when the chapter
 * changes before pushing the chapter's move speed and use-device time. Speed changes go through
 * RefreshMoveSpeed, which applies GetCurMoveSpeed, so the touch speed-up value overrides the
 * chapter speed while isTouchSpeedUp is set.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 学员管理：所有学员属性（t_Actor 每行一个 ConsumerAttribute），已解锁的学员，以及当前章节场景里的学员（按 uid）。
/// 学员的移动速度和设备使用时间由章节属性决定，点击加速时临时提到上限。
/// </summary>
public class ConsumerManager : SingletonBehaviour<ConsumerManager>
{
    /// <summary>
    /// Init appends without clearing, so each call adds one more attribute per table row.
    /// </summary>
    private List<ConsumerAttribute> controlAttributes = new List<ConsumerAttribute>();
    /// <summary> 已解锁的学员，ConsumerAttribute 解锁时自己加入 </summary>
    public List<ConsumerAttribute> UnlockConsumer = new List<ConsumerAttribute>();
    /// <summary>
    /// Only controls whose CurState was set when created are stored here.
    /// </summary>
    private Dictionary<string, ConsumerControl> consumerControlDic = new Dictionary<string, ConsumerControl>();

    private string curChapterID;
    /// <summary>
    /// Only ever increments and is not reset when the chapter changes, so uids stay distinct: the
    /// third consumer created gets consumerName + 3.
    /// </summary>
    private int createIndex;
    private float moveSpeed;
    private float useDeviceTime;
    private bool isTouchSpeedUp;
    /// <summary> 点击加速时的速度，SetMoveSpeed 的上限 </summary>
    private const float touchSpeedUpValue = 2;
    /// <summary> 最后一次点击后多久恢复速度，同设备的点击特效 </summary>
    private const float restoreSpeedUpTime = 0.5f;
    private const string restoreSpeedUpTimeKey = "ConsumerManager:RestoreSpeedUp";

    public void Init()
    {
        foreach (var item in SingletonTemplate<ConfigDataManagerRoot_Au>.inst.Actor_Container.Dict)
        {
            controlAttributes.Add(new ConsumerAttribute(item.Value));
        }
    }

    public IEnumerable<ConsumerAttribute> GetControlAttributes
    {
        get { return controlAttributes; }
    }

    public ConsumerAttribute GetCreateConsumer_Random
    {
        // Random.Range with int arguments excludes the maximum, so any index from 0 to Count-1 can
        // be picked; an empty list makes the indexer throw.
        get { return UnlockConsumer[Random.Range(0, UnlockConsumer.Count)]; }
    }

    public Transform GetGameObjectParent
    {
        get { return transform; }
    }

    public float GetCurMoveSpeed
    {
        // The fixed value 2 replaces the chapter speed outright while touch speed-up is on, even
        // when the chapter speed is higher.
        get { return isTouchSpeedUp ? touchSpeedUpValue : moveSpeed; }
    }

    public float GetCurUseDeviceTime
    {
        get { return useDeviceTime; }
    }

    public int GetCurUnlockCount
    {
        get { return UnlockConsumer.Count; }
    }

    /// <summary> 已解锁学员在当前章节的产出之和 </summary>
    public decimal GetAllOutput
    {
        get { return UnlockConsumer.Sum(value => value.GetCurOutputValue); }
    }

    public decimal GetSpecifiedAllOutput(string chapterID)
    {
        return UnlockConsumer.Sum(value => value.GetSpecifiedCurOutputValue(chapterID));
    }

    /// <summary>
    /// 创建一个学员，它随即进入 Start 状态（去空闲设备或排队）
    /// </summary>
    public bool CreateConsumerState()
    {
        if (UnlockConsumer.Count <= 0)
        {
            Debug.LogError("没有已解锁的学员，无法创建！");
            return false;
        }
        createIndex++;
        string uid = ChapterControl.consumerName + createIndex;
        ConsumerControl control = new ConsumerControl(uid);
        // A control that did not enter a state is killed and not registered, so the caller gets
        // false and the dictionary is unchanged.
        if (control.CurState == null)
        {
            control.Kill();
            return false;
        }
        // Dictionary.Add throws on a duplicate key; the ever-growing createIndex keeps each uid
        // new.
        consumerControlDic.Add(uid, control);
        return true;
    }

    public void RemoveConsumerState(string uid)
    {
        ConsumerControl control;
        // An empty or unknown uid is only logged, and nothing is removed or killed.
        if (string.IsNullOrEmpty(uid) || !consumerControlDic.TryGetValue(uid, out control))
        {
            Debug.LogErrorFormat("没有找到学员 <{0}>", uid);
            return;
        }
        consumerControlDic.Remove(uid);
        control.Kill();
    }

    /// <summary>
    /// 切换到章节：换了章节就清掉上一个章节的学员，再按本章节的属性设置速度和使用时间
    /// </summary>
    public void SwitchScene(string chapterID)
    {
        if (curChapterID != chapterID)
        {
            // 先结束当前状态（停掉它的定时器），再杀掉学员；结束状态可能把它移出字典
            foreach (var item in consumerControlDic.Values.ToList())
            {
                item.CurState?.Exit();
                item.Kill();
            }
            consumerControlDic.Clear();
            curChapterID = chapterID;
        }
        // Runs even when the chapter is unchanged, so re-entering the same chapter keeps its
        // consumers but re-reads speed and time; the indexer throws if chapterID has no control,
        // and attribute "102" must be an Item102.
        ChapterControl chapter = SingletonBehaviour<ChapterManager>.inst.GetChapterControlDic[chapterID];
        SetMoveSpeed(((Chapter.Item102)chapter.GetAttributeInfoDic["102"]).GetCurMoveSpeed);
        SetUseDeviceTime(chapter.GetOtherValue_UseDeviceTime);
    }

    /// <summary>
    /// 场景模型换了以后，学员按当前状态重新找目标点
    /// </summary>
    public void ResetTargetPosition(string chapterID, string modelID)
    {
        // Model changes in other chapters are ignored, because only the current chapter's
        // consumers are in the dictionary.
        if (chapterID == curChapterID)
        {
            ResetAllControlState();
        }
    }

    public void ResetAllControlState()
    {
        foreach (var item in consumerControlDic.Values.ToList())
        {
            item.ResetPosition();
        }
    }

    public void SetAgentType(int agentTypeID)
    {
        foreach (var item in consumerControlDic.Values)
        {
            item.SetAgentType(agentTypeID);
        }
    }

    public void SetMoveSpeed(float speed)
    {
        // Stored even during a touch speed-up; RefreshMoveSpeed then still applies the speed-up
        // value, and this speed takes effect once the speed-up is restored.
        moveSpeed = speed;
        RefreshMoveSpeed();
    }

    /// <summary>
    /// 设备使用时间，也改正在使用设备的学员的计时
    /// </summary>
    public void SetUseDeviceTime(float time)
    {
        // Kept so GetCurUseDeviceTime returns it, and pushed to every live consumer at once.
        useDeviceTime = time;
        foreach (var item in consumerControlDic.Values)
        {
            item.SetUseDeviceTime(time);
        }
    }

    public void TouchSpeedUp()
    {
        isTouchSpeedUp = true;
        RefreshMoveSpeed();
    }

    /// <summary>
    /// 最后一次点击后 restoreSpeedUpTime 秒恢复原速度，每次点击重新计时
    /// </summary>
    public void RestoreSpeedUp()
    {
        SingletonBehaviour<TimeHelper>.inst.PlayTime(restoreSpeedUpTimeKey, restoreSpeedUpTime, param =>
        {
            // Clears the flag and reapplies moveSpeed, the last value given to SetMoveSpeed.
            isTouchSpeedUp = false;
            RefreshMoveSpeed();
        });
    }

    void RefreshMoveSpeed()
    {
        foreach (var item in consumerControlDic.Values)
        {
            item.SetMoveSpeed(GetCurMoveSpeed);
        }
    }
}
