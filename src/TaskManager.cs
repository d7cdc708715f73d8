/*
 * Tracks task progress for each chapter. A saved progress index, which starts at 1, selects a
 * ConfigTask row keyed by chapter ID and index. That row's type picks one of the shared TaskBase
 * controls, and its reward fields say what claiming pays. The progress index, max index and
 * completion flag are each cached per chapter, and progress and completion are read from and
 * written to DataManager. GetReward is the only method that advances progress: it asks the current
 * control to grant the reward, bumps the index, marks the chapter complete once the index passes
 * the chapter's max, saves, and raises Refresh_Task_UI.
 */
using Config;
using System.Collections.Generic;
using UnityEngine;

public class TaskManager : SingletonBehaviour<TaskManager>
{
    Dictionary<string, int> taskMaxIndex;
    /// <summary>
    /// Reads taskMaskIndex from the current chapter's ConfigChapter once per chapter ID, and later
    /// calls are served from the dictionary.
    /// </summary>
    public int GetTaskMaxIndex
    {
        get 
        {
            if (taskMaxIndex == null)
            {
                taskMaxIndex = new Dictionary<string, int>();
            }

            string chapterID = ChapterManager.inst.GetCurChapterID;
            if (!taskMaxIndex.ContainsKey(chapterID))
            {
                taskMaxIndex.Add(chapterID,ConfigChapter.Tem(chapterID).taskMaskIndex);
            }

            return taskMaxIndex[chapterID]; 
        }
    }

    string GetDataKey
    {
        get
        {
            // This is the save key for the progress index, one key per chapter; for a chapter ID
            // of "2" it is "CurTaskProgressIndex2".
            return "CurTaskProgressIndex" + ChapterManager.inst.GetCurChapterID;
        }
    }

    public Value curTaskProgressIndex;
    /// <summary>
    /// Cache slot for the progress index: key holds the chapter ID the cached number belongs to,
    /// and a mismatch with the current chapter forces a reload from saved data.
    /// </summary>
    public class Value
    {
        public string key;
        public string value;
        public int curTaskProgressIndex;

        public Value()
        {
            key = null;
            value = null;
            curTaskProgressIndex = 0;
        }
    }

    /// <summary>
    /// Caches the index for one chapter at a time and reloads it from saved data when the chapter
    /// changes. With no saved value, or an unparsable one, the index starts at 1.
    /// </summary>
    public int GetCurTaskProgressIndex
    {
        get
        {
            if (curTaskProgressIndex == null)
            {
                curTaskProgressIndex = new Value();
            }

            string chapterID = ChapterManager.inst.GetCurChapterID;
            if (curTaskProgressIndex.key != chapterID)
            {
                curTaskProgressIndex.key = chapterID;
                string dataValue;
                if (DataManager.inst.GetData(GetDataKey, out dataValue))
                {
                    // TryParse leaves 0 in the field on failure, so the field is reset to the same
                    // starting value of 1 that is used when nothing is saved.
                    if (!int.TryParse(dataValue, out curTaskProgressIndex.curTaskProgressIndex))
                    {
                        Debug.LogError("int<" + dataValue + "> 转化失败！");
                        curTaskProgressIndex.curTaskProgressIndex = 1;
                    }
                }
                else
                {
                    curTaskProgressIndex.curTaskProgressIndex = 1;
                }
            }

            return curTaskProgressIndex.curTaskProgressIndex;
        }
    }

    Dictionary<CommonEnum.TaskType,TaskControl.TaskBase> taskControlDic;
    Dictionary<CommonEnum.TaskType,TaskControl.TaskBase> GetTaskControlDic
    {
        get
        {
            if (taskControlDic == null)
            {
                taskControlDic = new Dictionary<CommonEnum.TaskType, TaskControl.TaskBase>();

                // One TaskBase is created per TaskType except Default, so Default never has a
                // control and lookups for it fail.
                foreach (CommonEnum.TaskType taskType in typeof(CommonEnum.TaskType).GetEnumValues())
                {
                    if (taskType == CommonEnum.TaskType.Default)
                    {
                        continue;
                    }

                    TaskControl.TaskBase taskBase = new TaskControl.TaskBase(taskType);

                    taskControlDic.Add(taskType, taskBase);
                }
            }

            return taskControlDic;
        }
    }

    public CommonEnum.TaskType GetCurTaskType
    {
        get 
        {
            ConfigTask config;
            // Returns Default both when the current index has no config row and when config.type
            // is not a TaskType name; Default has no control, so GetCurTaskControl then yields
            // null.
            if (!TryTaskConfig(GetCurTaskProgressIndex.ToString(), out config))
            {
                return CommonEnum.TaskType.Default;
            }

            CommonEnum.TaskType taskType;
            if (!System.Enum.TryParse(config.type, out taskType))
            {
                Debug.LogError("<" + config.type + "> 转化失败！");
                return CommonEnum.TaskType.Default;
            }
            return taskType;
        }
    }

    public CommonEnum.MoneyType GetCurRewardType
    {
        get
        {
            ConfigTask config;
            if (!TryTaskConfig(GetCurTaskProgressIndex.ToString(), out config))
            {
                return CommonEnum.MoneyType.Default;
            }

            CommonEnum.MoneyType value;
            if (!System.Enum.TryParse(config.rewardType, out value))
            {
                Debug.LogError("<" + config.rewardType + "> 转化失败！");
                return CommonEnum.MoneyType.Default;
            }
            return value;
        }
    }

    public TaskControl.TaskBase GetCurTaskControl
    {
        get 
        {
            TaskControl.TaskBase taskBase = null;
            if (!TryTaskControl(GetCurTaskType, out taskBase))
            {
                return null;
            }
            return taskBase;
        }
    }

    public string GetCurRewardValue
    {
        get
        {
            ConfigTask config;
            if (!TryTaskConfig(GetCurTaskProgressIndex.ToString(), out config))
            {
                return "0";
            }

            return config.rewardValue;
        }
    }

    public string GetCurDescribe
    {
        get
        {
            ConfigTask config;
            if (!TryTaskConfig(GetCurTaskProgressIndex.ToString(), out config))
            {
                return null;
            }

            // The language string is used as a format pattern: {0} receives the current level from
            // the task control for config.targetValue, and {1} receives config.value. With no
            // control, level is null and {0} renders empty.
            string describe = ConfigManager.inst.GetLanguage(config.languageKey);

            string level = GetCurTaskControl?.GetCurLevel(config.targetValue).ToString();

            return string.Format(describe, level, config.value);
        }
    }

    public bool IsCanGet
    {
        get
        {
            ConfigTask config;
            if (!TryTaskConfig(GetCurTaskProgressIndex.ToString(), out config))
            {
                return false;
            }

            // Comparing the nullable result with true makes a missing control count as not
            // claimable.
            return GetCurTaskControl?.GetIsCanGet(config.targetValue) == true;
        }
    }

    Dictionary<string, bool> isComplete;
    public bool IsComplete
    {
        get
        {
            if (isComplete == null)
            {
                isComplete = new Dictionary<string, bool>();
            }

            string chapterID = ChapterManager.inst.GetCurChapterID;
            // The flag is loaded once per chapter from the "<chapterID>TaskManagerIsComplete" key
            // and defaults to false when nothing is saved.
            if (!isComplete.ContainsKey(chapterID))
            {
                string value = null;
                isComplete[chapterID] = false;
                if (DataManager.inst.GetData(chapterID + "TaskManagerIsComplete", out value))
                {
                    isComplete[chapterID] = bool.Parse(value);
                }
            }

            return isComplete[chapterID];
        }

        // Records true for the current chapter in both the cache and the saved data.
        set
        {
            if (isComplete == null)
            {
                isComplete = new Dictionary<string, bool>();
            }

            string chapterID = ChapterManager.inst.GetCurChapterID;
            isComplete[chapterID] = true;
            DataManager.inst.SaveData(chapterID + "TaskManagerIsComplete", isComplete[chapterID].ToString());
        }
    }

    public void Init()
    {

    }

    public bool TryTaskControl(CommonEnum.TaskType key,out TaskControl.TaskBase taskBase)
    {
        // On a missing key, taskBase is a fresh TaskBase and false is returned; GetCurTaskControl
        // discards that object and returns null.
        taskBase = new TaskControl.TaskBase();
        if (!GetTaskControlDic.ContainsKey(key))
        {
            Debug.LogError(string.Format(" 当前没有这个 task control <{0}>", key));
            return false;
        }
        taskBase = GetTaskControlDic[key];
        return true;
    }

    public bool TryTaskConfig(string taskProgressIndex,out ConfigTask config)
    {
        config = null;
        string chapterID = ChapterManager.inst.GetCurChapterID;
        // Config rows are keyed as chapter ID, a colon, then the progress index, so chapter "1" at
        // index 3 looks up "1:3".
        ConfigTask configTask = ConfigTask.Tem(chapterID + ":" + taskProgressIndex);
        if (configTask == null)
        {
            Debug.LogFormat(" ConfigTask " + " < configKey :" + taskProgressIndex + "> is null !");
            return false;
        }
        config = configTask;
        return true;
    }

    public bool GetReward()
    {
        ConfigTask config;
        if (!TryTaskConfig(GetCurTaskProgressIndex.ToString(), out config))
        {
            return false;
        }

        // Progress only moves if the current control reports the reward as granted; a missing
        // control or a false result leaves the index and the saved data untouched.
        if(GetCurTaskControl?.GetReward(GetCurRewardType, GetCurRewardValue) != true)
        {
            return false;
        }

        int i = GetCurTaskProgressIndex;
        // Increments the cached value directly; the chapter key still matches, so
        // GetCurTaskProgressIndex returns the new number without reloading.
        curTaskProgressIndex.curTaskProgressIndex++;

        // With a max index of 5, claiming at index 5 moves the index to 6, which exceeds 5 and
        // marks the chapter complete.
        if(GetCurTaskProgressIndex > GetTaskMaxIndex)
        {
            IsComplete = true;
        }

        // The advanced index is saved after the completion flag is set, and the UI refresh event
        // is sent last, after both have been stored.
        DataManager.inst.SaveData(GetDataKey, GetCurTaskProgressIndex.ToString());

        EventManager.inst.Dispatch(CommonEnum.ComEvent.Refresh_Task_UI.ToString());

        return true;
    }
}
