/*
 * Keeps, for each chapter id, the ChargesControl objects keyed by device name. They are created on
 * unlock from the chapter's ChapterData layout, which is found through the chapter's current model
 * id. Only the current chapter's devices are active. SwitchScene changes which ones show when the
 * chapter changes, and RefreshDevicePosition moves them when the model changes. Methods acting on
 * the current devices look up ChapterManager's current chapter id on every call. Init only forces
 * creation of the shared parent object, which is kept across scene loads.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 设备管理：每个章节已解锁的设备（ChargesControl，按设备名 ChapterData.ObjectData.name），
/// 只显示当前章节的设备，并把空闲设备分给学员。
/// </summary>
public class ChargesManager : SingletonTemplate<ChargesManager>
{
    private const string parentName = "ChargesManager";
    private Transform parent;
    private Dictionary<string, Dictionary<string, ChargesControl>> chargesControlDic = new Dictionary<string, Dictionary<string, ChargesControl>>();

    public void Init()
    {
        // Reading the property creates the parent if it does not exist yet.
        _ = GetGameObjectParent;
    }

    /// <summary>
    /// 所有设备的父物体，切换场景时保留
    /// </summary>
    public Transform GetGameObjectParent
    {
        get
        {
            // Unity's object check means a destroyed parent counts as missing and is created
            // again.
            if (!parent)
            {
                parent = new GameObject(parentName).transform;
                Object.DontDestroyOnLoad(parent.gameObject);
            }
            return parent;
        }
    }

    Dictionary<string, ChargesControl> GetChapterControls(string chapterID)
    {
        Dictionary<string, ChargesControl> controls;
        // Any lookup for a chapter id, even a read-only one, adds an empty entry for it.
        if (!chargesControlDic.TryGetValue(chapterID, out controls))
        {
            controls = new Dictionary<string, ChargesControl>();
            chargesControlDic.Add(chapterID, controls);
        }
        return controls;
    }

    Dictionary<string, ChargesControl> GetCurControls
    {
        get { return GetChapterControls(SingletonBehaviour<ChapterManager>.inst.GetCurChapterID); }
    }

    bool TryChapterInfo(string chapterID, out ChapterData.ChapterInfo info)
    {
        string modelID = SingletonBehaviour<ChapterManager>.inst.GetChapterControlDic[chapterID].CurChapterModelID;
        if (!SingletonTemplate<ConfigManager>.inst.GetChapterDateItem(modelID, out info))
        {
            Debug.LogErrorFormat("没有找到场景配置 <{0}>", modelID);
            return false;
        }
        return true;
    }

    /// <summary>
    /// 当前章节里第一个没人用的设备，没有则为 null
    /// </summary>
    public ChargesControl GetIdleControl
    {
        // "First" follows the dictionary's enumeration order.
        get { return GetCurControls.Values.FirstOrDefault(value => !value.inUse); }
    }

    public void UseChargesControl(string deviceSoleID)
    {
        ChargesControl control;
        if (GetCurControls.TryGetValue(deviceSoleID, out control))
        {
            control.UseDevice();
        }
        else
        {
            Debug.LogErrorFormat("没有找到设备 <{0}>", deviceSoleID);
        }
    }

    public bool GetChargesControl(string chapterID, string uid, out ChargesControl chargesControl)
    {
        chargesControl = null;
        // A null or empty uid returns false without a lookup.
        return !string.IsNullOrEmpty(uid) && GetChapterControls(chapterID).TryGetValue(uid, out chargesControl);
    }

    /// <summary>
    /// 只显示该章节的设备
    /// </summary>
    public void SwitchScene(string chapterID)
    {
        foreach (var chapter in chargesControlDic)
        {
            foreach (var item in chapter.Value.Values)
            {
                // Every known chapter's devices are visited, and only those of chapterID end up
                // active.
                item.SetActive(chapter.Key == chapterID);
            }
        }
    }

    /// <summary>
    /// 场景模型换了以后，设备移到新模型里同名设备的位置
    /// </summary>
    public void RefreshDevicePosition(string chapterID, string modelID)
    {
        ChapterData.ChapterInfo info;
        if (!SingletonTemplate<ConfigManager>.inst.GetChapterDateItem(modelID, out info))
        {
            Debug.LogErrorFormat("没有找到场景配置 <{0}>", modelID);
            return;
        }
        foreach (var item in GetChapterControls(chapterID).Values)
        {
            ChapterData.ObjectData data;
            // Devices are matched by soleID against the new layout's device names. A device not
            // found there stays where it was.
            if (info.TryDeviceItemInfo(item.soleID, out data))
            {
                item.RefreshPosition(data);
            }
        }
    }

    /// <summary>
    /// 解锁设备：按场景配置创建它，已解锁的不再创建
    /// </summary>
    public bool OnUnlockDevice(string chapterID, string deviceID, DeviceType deviceType)
    {
        Dictionary<string, ChargesControl> controls = GetChapterControls(chapterID);
        ChapterData.ChapterInfo info;
        ChapterData.ObjectData data;
        // A device that is already unlocked returns false without logging, so only one
        // ChargesControl exists per name.
        if (controls.ContainsKey(deviceID) || !TryChapterInfo(chapterID, out info))
        {
            return false;
        }
        if (!info.TryDeviceItemInfo(deviceID, out data))
        {
            Debug.LogErrorFormat("场景配置里没有设备 <{0}>", deviceID);
            return false;
        }
        ChargesControl control = new ChargesControl(data);
        control.deviceType = deviceType;
        controls.Add(deviceID, control);
        // A device unlocked for a chapter other than the current one starts hidden until
        // SwitchScene shows it.
        control.SetActive(chapterID == SingletonBehaviour<ChapterManager>.inst.GetCurChapterID);
        return true;
    }

    public bool OnUnlockDevice(string chapterID, string deviceID)
    {
        ChapterData.ChapterInfo info;
        ChapterData.ObjectData data;
        if (!TryChapterInfo(chapterID, out info) || !info.TryDeviceItemInfo(deviceID, out data))
        {
            Debug.LogErrorFormat("场景配置里没有设备 <{0}>", deviceID);
            return false;
        }
        // This overload takes the device type from the layout and then searches the layout again
        // in the main overload.
        return OnUnlockDevice(chapterID, deviceID, data.deviceType);
    }

    /// <summary>
    /// 按场景配置的顺序（index）解锁前 count 个设备
    /// </summary>
    public bool OnUnlockDevice(string chapterID, int count)
    {
        ChapterData.ChapterInfo info;
        if (!TryChapterInfo(chapterID, out info))
        {
            return false;
        }
        // For example, indexes 3, 1, 2 with count 2 unlock the devices with index 1 and 2. Devices
        // already unlocked are skipped, and the method still returns true.
        foreach (var item in info.deviceInfos.OrderBy(value => value.index).Take(count))
        {
            OnUnlockDevice(chapterID, item.name, item.deviceType);
        }
        return true;
    }

    /// <summary>
    /// 强化按场景配置顺序（index）的第 index 个设备（从 1 开始）
    /// </summary>
    public bool OnUpgradeDevice(string chapterID, int index)
    {
        ChapterData.ChapterInfo info;
        if (!TryChapterInfo(chapterID, out info))
        {
            return false;
        }
        // Index 1 picks the lowest layout index. An index of 0 or one past the count gives null
        // and returns false.
        ChapterData.ObjectData data = info.deviceInfos.OrderBy(value => value.index).ElementAtOrDefault(index - 1);
        ChargesControl control;
        // Also returns false when the device is not unlocked yet or when its OnUpgrade returns
        // false.
        return data != null && GetChapterControls(chapterID).TryGetValue(data.name, out control) && control.OnUpgrade();
    }

    /// <summary>
    /// 当前章节的设备换成该等级的模型
    /// </summary>
    public bool OnUpgradeDevice(string deviceName, string modelName)
    {
        ChargesControl control;
        if (!GetCurControls.TryGetValue(deviceName, out control))
        {
            Debug.LogErrorFormat("没有找到设备 <{0}>", deviceName);
            return false;
        }
        return control.OnUpgrade(modelName);
    }

    public void TouchSpeedUp()
    {
        foreach (var item in GetCurControls.Values)
        {
            item.TouchSpeedUp();
        }
    }

    public void ShowEmoji()
    {
        foreach (var item in GetCurControls.Values)
        {
            item.ShowEmoji(null, null);
        }
    }
}
