/*
 * Equipment item whose stats come from the "WashBathThings" row of the equipment config. Its scene
 * device is the entry in the current chapter's deviceInfos whose name equals soleID. The
 * constructor applies the default unlock, and Unlock and Upgrade repeat the device and
 * ChargesManager calls after saving. Config-backed getters cache their results in the base fields
 * and look up again only while the cache is empty or -1. GetModelName maps the level onto the
 * ranges in upgradeModel through the nested Value class, and GetState adds a chapter-based gate
 * from CanShowBtn.
 */
using Config;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using System.Linq;
using System;
using UICultivate;

namespace Cultivate
{
    /// <summary>
    /// 装备 ： 花洒
    /// </summary>
    [System.Serializable]
    public class ItemData_Equipment_Shower : ItemDataBase
    {

        /// <summary>
        /// Caches the model name together with the level it was computed for. It is created on the
        /// first GetModelName call.
        /// </summary>
        private Value curModelName;

        private bool isDefaultUnlock;

        #region 标记装饰物模型

        /// <summary>
        /// Preview instance created on demand by GetGameObject_UIShow and kept for later calls.
        /// </summary>
        private MaterialCompent gameObject_UIShow;

        #endregion

        #region 对应美术资源的数据

        /// <summary>
        /// Uses only the first matching entry. Returns false and logs when the chapter info is
        /// missing, when its deviceInfos list is null or empty, or when no entry's name equals
        /// soleID.
        /// </summary>
        private bool TryDeviceConfigData(out ChapterData.ObjectData data)
        {
            data = null;

            string curChapterModelID = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.CurChapterModelID;
            if (SingletonTemplate<ConfigManager>.inst.GetChapterDateItem(curChapterModelID, out ChapterData.ChapterInfo info))
            {
                if (info.deviceInfos != null && info.deviceInfos.Count > 0)
                {
                    data = info.deviceInfos.Find(value => value.name == soleID);
                }
            }
            if (data == null) Debug.LogErrorFormat("<{0}> TryDeviceConfigData 失败！", soleID);
            return data != null;
        }

        /// <summary>
        /// UI 显示的那个模型
        /// </summary>
        public MaterialCompent GetGameObject_UIShow
        {
            // Instantiates the device prefab under CultivateManager's decoration parent and names
            // it "<soleID>_UIShow". It is placed with the root scale, position and rotation of the
            // first point data. When the device entry or its prefab is missing, nothing is created
            // and null is returned, so the next access tries again.
            get
            {
                if (gameObject_UIShow == null)
                {
                    if (TryDeviceConfigData(out ChapterData.ObjectData data))
                    {
                        if (data.assetDate.rootObj != null)
                        {
                            GameObject go = GameObject.Instantiate(data.assetDate.rootObj, SingletonBehaviour<CultivateManager>.inst.GetDecorationGameObjectParent);
                            go.name = string.Format("{0}_UIShow", soleID);
                            ChapterData.CommonPointData pointData = data.assetDate.GetFirstPointData();
                            go.transform.localScale = pointData.localScale_Root;
                            go.transform.position = pointData.position_Root;
                            go.transform.rotation = pointData.rotation_Root;
                            gameObject_UIShow = go.GetComponent<MaterialCompent>();
                        }
                        else
                        {
                            Debug.LogErrorFormat("实例化设备失败，因为编辑器中的预制体记录是空的！ 《{0}》", soleID);
                        }
                    }
                }
                return gameObject_UIShow;
            }
        }

        #endregion

        public ItemData_Equipment_Shower(string uid) : base(uid)
        {
        }

        /// <summary>
        /// soleID becomes name. The data keys are built lazily on first use, so the saved unlock
        /// flag and level are read under keys formed from name, not uid. configID is fixed, so
        /// every instance reads the same equipment config row.
        /// </summary>
        public ItemData_Equipment_Shower(string uid, string name, int index,  bool isDefaultUnlock)
         : this(uid)
        {
            this.name = name;
            this.index = index;
            this.soleID = name;
            this.configID = "WashBathThings";

            this.isDefaultUnlock = isDefaultUnlock;

            // The scene device is unlocked whenever the item is, by default now or from saved data,
            // and shows the model of the item's level.
            InitUnlock(isDefaultUnlock, 1);
            if (GetIsUnlock)
            {
                SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.UnlockDevice(this.soleID);
                SingletonTemplate<ChargesManager>.inst.OnUpgradeDevice(name, GetModelName);
            }
        }

        #region  对应UI显示的数据获取

        /// <summary>
        /// A missing config row leaves icon null, so the lookup runs again on the next read.
        /// </summary>
        public override string GetIcon
        {
            get
            {
                if (string.IsNullOrEmpty(icon))
                {
                    var obj = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateEquipment(configID);
                    icon = obj?.iconName;
                }
                return icon;
            }
        }

        /// <summary>
        /// Stays -1 when the config row is missing, and GetState then treats any loaded level as at
        /// or above the maximum.
        /// </summary>
        public override int GetMaxLevel
        {
            get
            {
                if (maxLevel == -1)
                {
                    t_CultivateEquipment result = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateEquipment(configID);
                    if (result != null)
                    {
                        maxLevel = result.maxLevel;
                    }
                }
                return maxLevel;
            }
        }

        /// <summary>
        /// Converts unlockBase to text once. The value does not depend on level.
        /// </summary>
        public override string GetUnlockNeedValue
        {
            get
            {
                if (string.IsNullOrEmpty(unlockNeedValue))
                {
                    t_CultivateEquipment result = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateEquipment(configID);
                    if (result != null)
                    {
                        unlockNeedValue = result.unlockBase.ToString();
                    }
                }
                return unlockNeedValue;
            }
        }

        public override string GetUpgradeNeedValue
        {
            get
            {
                if (string.IsNullOrEmpty(upgradeNeedValue))
                {
                    t_CultivateEquipment result = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateEquipment(configID);
                    if (result != null)
                    {
                        // Cost scales linearly with the current level, e.g. level 3, base 100, up
                        // 1.5 gives 450. The result is cached in upgradeNeedValue until Upgrade
                        // resets it.
                        float lastUpgradeNeedValue = this.GetLevel * result.upgradeNeedBase * result.upgradeNeedUp;
                        upgradeNeedValue = lastUpgradeNeedValue.ToString();
                    }
                }
                return upgradeNeedValue;
            }
        }

        /// <summary>
        /// The localized name is cached in showName and reused by GetDescribe.
        /// </summary>
        public override string GetName
        {
            get
            {
                if (string.IsNullOrEmpty(showName))
                {
                    t_CultivateEquipment info = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateEquipment(configID);
                    if (info != null)
                    {
                        showName = SingletonTemplate<ConfigManager>.inst.GetLanguage(info.name);
                    }
                }
                return showName;
            }
        }

        /// <summary>
        /// A {0} placeholder in the localized text is filled with GetName, e.g. "Buy {0}" with name
        /// "Soap" becomes "Buy Soap". The filled text is then cached.
        /// </summary>
        public override string GetDescribe
        {
            get
            {
                if (string.IsNullOrEmpty(showDescribe))
                {
                    t_CultivateEquipment info = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateEquipment(configID);
                    if (info != null)
                    {
                        showDescribe = SingletonTemplate<ConfigManager>.inst.GetLanguage(info.describe);
                    }
                    if (showDescribe.Contains("{0}"))
                    {
                        showDescribe = string.Format(showDescribe, GetName);
                    }
                }
                return showDescribe;
            }
        }

        /// <summary>
        /// Locked items choose CanUnlock or CanNotUnlock by coin. Unlocked items at or above
        /// GetMaxLevel become MaxLevel, and the rest choose CanUpgrade or CanNotUpgrade by coin.
        /// Only that last group can be turned into None by CanShowBtn, so locked and maxed entries
        /// are not gated, e.g. level 10 of max 10 stays MaxLevel.
        /// </summary>
        public override UICultivate.UIItemBase.UIState GetState()
        {
            // 先检查是否解锁
            UICultivate.UIItemBase.UIState lastState = GetIsUnlock ? UICultivate.UIItemBase.UIState.Unlocked : UICultivate.UIItemBase.UIState.NotUnlock;

            // 没有解锁时，可以解锁则显示未解锁可以解锁状态
            if (lastState == UICultivate.UIItemBase.UIState.NotUnlock)
            {
                lastState = CanUnlock() ? UICultivate.UIItemBase.UIState.CanUnlock : UICultivate.UIItemBase.UIState.CanNotUnlock;
            }

            // 已经解锁了，显示是否可以升级，是否已经升级满了
            if (lastState == UICultivate.UIItemBase.UIState.Unlocked)
            {
                lastState = this.GetLevel >= this.GetMaxLevel ? UICultivate.UIItemBase.UIState.MaxLevel : UICultivate.UIItemBase.UIState.Unlocked;
                if (lastState != UICultivate.UIItemBase.UIState.MaxLevel)
                {
                    lastState = CanUpgrade() ? UICultivate.UIItemBase.UIState.CanUpgrade : UICultivate.UIItemBase.UIState.CanNotUpgrade;

                    if (!CanShowBtn())
                        lastState = UICultivate.UIItemBase.UIState.None;
                }
            }

            return lastState;
        }
        #endregion

        /// <summary>
        /// Does not check CanUnlock itself. It saves the flag and level 1, passes the unlock cost
        /// to the chapter's MinusCoin, unlocks the scene device, sends ChargesManager the model for
        /// level 1 and then tracks the event.
        /// </summary>
        public override bool Unlock(Handlers callBack)
        {
            isUnlock = true.ToString();
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_IsUnlock, isUnlock);

            this.level = 1;
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_Level, GetLevel.ToString());

            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.MinusCoin = this.GetUnlockNeedValue;

            // 去解锁场景的物体
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.UnlockDevice(soleID);

            // 初始化沐浴系统的父节点
            SingletonTemplate<ChargesManager>.inst.OnUpgradeDevice(name, GetModelName);

            AuHelper.MtTrack("equipment", soleID, this.GetLevel.ToString());

            return true;
        }

        /// <summary>
        /// Checks only the unlock flag, not coins or GetMaxLevel, and adds addLevel as given.
        /// </summary>
        public override bool Upgrade(Handlers callBack, int addLevel = 1)
        {
            if (!GetIsUnlock)
            {
                Debug.LogErrorFormat("还未解锁，因此不可以升级！《{0}》", GetDataKey_IsUnlock);
                return false;
            }
            Debug.LogFormat("soleID:<{0}> 进行了升级操作。", soleID);
            // The cost of the level being left is paid, then the cache is cleared for the new level.
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.MinusCoin = this.GetUpgradeNeedValue;
            upgradeNeedValue = null;

            int curLevel = this.GetLevel;
            // Example: level 30 upgraded by 1 becomes 31 and is saved. If upgradeModel puts 31 in
            // a new range, ChargesManager receives a different model name below.
            level = curLevel + addLevel;
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_Level, GetLevel.ToString());

            SingletonTemplate<ChargesManager>.inst.OnUpgradeDevice(name, this.GetModelName);

            callBack?.Invoke(null);

            AuHelper.MtTrack("equipment", soleID, this.GetLevel.ToString());

            return true;
        }

        /// <summary>
        /// Value.ResetData reparses the config only when the level differs from the one last used,
        /// so repeated reads at the same level return the cached name.
        /// </summary>
        public override string GetModelName
        {
            get
            {
                if (curModelName == null)
                {
                    curModelName = new Value();
                }
                this.curModelName.ResetData(this.GetLevel);
                return curModelName.value;
            }
        }

        /// <summary>
        /// Reads the first point data of the matching device entry on every call, without caching.
        /// When the chapter info or the entry is missing, it logs and returns Vector3.zero.
        /// </summary>
        public override Vector3 GetModelPosition
        {
            get
            {
                if (SingletonTemplate<ConfigManager>.inst.GetChapterDateItem(SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.CurChapterModelID, out ChapterData.ChapterInfo infoItem))
                {
                    ChapterData.ObjectData data = infoItem.deviceInfos.Find(value => value.name == soleID);
                    if (data != null)
                    {
                        return data.assetDate.pointDatas.First().position_Root;
                    }
                }
                Debug.LogError("GetModelPosition failed !!!");
                return Vector3.zero;
            }
        }

        #region 判断按钮显隐的条件

        /// <summary>
        /// upgradeCondition holds ';'-separated "needChapter,maxLevel" pairs, checked in order. The
        /// first pair whose numbers parse and whose maxLevel is at least the item's level decides:
        /// it returns whether the current chapter control's GetLevel has reached needChapter. E.g.
        /// with "1,30;2,60" and item level 45, the first pair is skipped and the button shows only
        /// from chapter level 2. With no config or no matching pair, it returns true.
        /// </summary>
        bool CanShowBtn()
        {
            var config = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateEquipment(this.configID);
            int maxLevel = 0;       // 最大解锁等级
            int needChapter = 0;    // 需要解锁的章节
            if (config != null)
            {
                string[] splits = config.upgradeCondition.Split(';');
                if (splits != null)
                {
                    foreach (var value in splits)
                    {
                        string[] keyValuePair = value.Split(',');
                        if (int.TryParse(keyValuePair.First(), out needChapter) &&
                            int.TryParse(keyValuePair.Last(), out maxLevel))
                        {
                            if (GetLevel <= maxLevel)
                            {
                                return SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.GetLevel >= needChapter;
                            }
                        }
                    }
                }
            }

            return true;
        }

        #endregion

        #region 用于表现转换的UI

        /// <summary>
        /// Reading GetGameObject_UIShow may instantiate the preview model even when hiding. The
        /// null-conditional skips the call when creation failed.
        /// </summary>
        public void Action_UIShowModel(bool isOn)
        {
            if (isOn)
            {
                GetGameObject_UIShow?.Show(MaterialCompent.DecorationState.UIShow);
            }
            else
            {
                GetGameObject_UIShow?.Hide();
            }
        }
        #endregion

        /// <summary>
        /// key holds the last level as text, and value holds the model name chosen for that level.
        /// </summary>
        class Value
        {
            public string key;
            public string value;

            /// <summary>
            /// Reads the fixed "WashBathThings" equipment row whichever item owns this object.
            /// value first takes the whole upgradeModel text, then each "min-max,name" segment is
            /// tested, and the first range that contains level replaces value with the name. If no
            /// range matches, value keeps the whole text. key is already set, so the same level is
            /// not parsed again.
            /// </summary>
            public void ResetData(int level)
            {
                if (key == level.ToString()) return;

                string configID = "WashBathThings";

                key = level.ToString();
                value = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetCultivateEquipment(configID)?.upgradeModel;

                string[] splits = value.Split(';');
                // splits -> 1-30,PS_BoothWashe1_1;31-60,PS_BoothWashe2_1;61-90,PS_BoothWashe3_1
                if (splits != null)
                {
                    foreach (var value in splits)
                    {
                        string[] keyValuePair = value.Split(',');
                        // keyValuePair -> 1-30,PS_BoothWashe1_1
                        string[] levels = keyValuePair.First().Split('-');
                        // levels -> 1-30
                        if (int.TryParse(levels.First(), out int minLevel) &&
                            int.TryParse(levels.Last(), out int maxLevel) &&
                            level >= minLevel && level <= maxLevel)
                        {
                            this.value = keyValuePair.Last();
                            return;
                        }
                    }
                }
            }
        }
    }

}
