/*
 * Manages a decoration item whose scene objects come from the current chapter's decoration list,
 * matched by name to soleID, while its icon, costs, cap and texts come from the decoration config
 * table. Two copies of the prefab are built lazily, one kept in the scene and one used as a UI
 * preview, both parented under the cultivate decoration root and placed from the first point
 * record. The constructor and Unlock show or hide the scene copy according to the unlock flag, and
 * Action_UIShowModel toggles the preview. GetState hides the unlock button until the chapter level
 * reaches the configured condition, and an unlocked decoration reports no upgrade states.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UICultivate;

namespace Cultivate
{
    //当前解锁的类型: 装饰品
    [Serializable]
    public class ItemData_Decoration : ItemDataBase
    {
        private Transform parentTransform;
        /// <summary>
        /// Preview copy, created on the first read of GetGameObject_UIShow and named soleID plus
        /// "_UIShow".
        /// </summary>
        MaterialCompent gameObject_UIShow;
        /// <summary>
        /// Scene copy, created on the first read of GetGameObject and named soleID.
        /// </summary>
        private MaterialCompent gameObject;

        public MaterialCompent GetGameObject_UIShow
        {
            get
            {
                // Instantiation happens only while the field is null; when the chapter record or
                // its prefab is missing, an error is logged, null is returned and the next read
                // tries again.
                if (gameObject_UIShow == null)
                {
                    if (TryDecorationConfigData(out ChapterData.ObjectData outData))
                    {
                        if (outData.assetDate.rootObj != null)
                        {
                            GameObject tempObj = GameObject.Instantiate(outData.assetDate.rootObj, CultivateManager.inst.GetDecorationGameObjectParent);
                            tempObj.name = soleID + "_UIShow";

                            // Passing true includes inactive children, so every transform under
                            // the copy, the root included, is moved to the model layer.
                            Transform[] allChildTransform = tempObj.transform.GetComponentsInChildren<Transform>(true);
                            for (int i = 0; i < allChildTransform.Length; i++)
                            {
                                allChildTransform[i].gameObject.layer = GameManager.layer_Model;
                            }

                            // Position and rotation are world values set after parenting, so the
                            // parent does not offset them, while the scale is local to the parent.
                            ChapterData.CommonPointData firstData = outData.assetDate.GetFirstPointData();
                            {
                                tempObj.transform.localScale = firstData.localScale_Root;
                                tempObj.transform.position = firstData.position_Root;
                                tempObj.transform.rotation = firstData.rotation_Root;
                            }
                            // The copy is held through its MaterialCompent, which is what Show and
                            // Hide are called on.
                            gameObject_UIShow = tempObj.GetComponent<MaterialCompent>();
                        }
                        else
                        {
                            Debug.LogErrorFormat("实例化装饰品失败，因为编辑器中的预制体记录是空的！ 《{0}》", soleID);
                        }
                    }
                }
                return this.gameObject_UIShow;
            }
        }

        private MaterialCompent GetGameObject
        {
            get
            {
                // Built the same way as the preview copy and differs only in the object name and
                // the field it fills.
                if (gameObject == null)
                {
                    if (TryDecorationConfigData(out ChapterData.ObjectData outData))
                    {
                        if (outData.assetDate.rootObj != null)
                        {
                            GameObject tempObj = GameObject.Instantiate(outData.assetDate.rootObj, CultivateManager.inst.GetDecorationGameObjectParent);
                            tempObj.name = soleID;

                            Transform[] allChildTransform = tempObj.transform.GetComponentsInChildren<Transform>(true);
                            for (int i = 0; i < allChildTransform.Length; i++)
                            {
                                allChildTransform[i].gameObject.layer = GameManager.layer_Model;
                            }

                            ChapterData.CommonPointData firstData = outData.assetDate.GetFirstPointData();
                            {
                                tempObj.transform.localScale = firstData.localScale_Root;
                                tempObj.transform.position = firstData.position_Root;
                                tempObj.transform.rotation = firstData.rotation_Root;
                            }
                            gameObject = tempObj.GetComponent<MaterialCompent>();
                        }
                        else
                        {
                            Debug.LogErrorFormat("实例化装饰品失败，因为编辑器中的预制体记录是空的！ 《{0}》", soleID);
                        }
                    }
                }
                return this.gameObject;
            }
        }

        /// <summary>
        /// Building the item already instantiates both copies when the chapter record is found: the
        /// scene copy is shown in Loading state if unlocked and hidden otherwise, and the preview
        /// copy is hidden.
        /// </summary>
        public ItemData_Decoration(string uid) : base(uid)
        {
            ShowGameObject(GetIsUnlock);
        }

        #region implement

        public override string GetIcon
        {
            get
            {
                if (string.IsNullOrEmpty(icon))
                {
                    icon = ConfigDataManagerRoot_Au.inst.GetCultivateDecoration(configID)?.iconName;
                }
                return icon;
            }
        }

        public override int GetMaxLevel
        {
            get
            {
                if (maxLevel == -1)
                {
                    t_CultivateDecoration outData = ConfigDataManagerRoot_Au.inst.GetCultivateDecoration(configID);
                    if (outData != null)
                    {
                        maxLevel = outData.maxLevel;
                    };
                }
                return maxLevel;
            }
        }

        public override string GetUnlockNeedValue
        {
            get
            {
                // The cost is the config's unlockBase as text; if the entry is missing nothing is
                // cached and the lookup repeats on the next read.
                if (string.IsNullOrEmpty(unlockNeedValue))
                {
                    t_CultivateDecoration outData = ConfigDataManagerRoot_Au.inst.GetCultivateDecoration(configID);
                    if (outData != null)
                    {
                        unlockNeedValue = outData.unlockBase.ToString();
                    };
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
                    t_CultivateDecoration outData = ConfigDataManagerRoot_Au.inst.GetCultivateDecoration(configID);
                    if (outData != null)
                    {
                        // Example: level 2 with upgradeNeedBase 50 and upgradeNeedUp 2 gives 100,
                        // cached as "100".
                        float val = GetLevel * outData.upgradeNeedBase * outData.upgradeNeedUp;
                        upgradeNeedValue = val.ToString();
                    };
                }
                return upgradeNeedValue;
            }
        }

        public override string GetName
        {
            get
            {
                if (string.IsNullOrEmpty(showName))
                {
                    t_CultivateDecoration outData = ConfigDataManagerRoot_Au.inst.GetCultivateDecoration(configID);
                    if (outData != null)
                    {
                        showName = ConfigManager.inst.GetLanguage(outData.name);
                    };
                }
                return showName;
            }
        }

        public override string GetDescribe
        {
            get
            {
                if (string.IsNullOrEmpty(showDescribe))
                {
                    t_CultivateDecoration outData = ConfigDataManagerRoot_Au.inst.GetCultivateDecoration(configID);
                    if (outData != null)
                    {
                        showDescribe = ConfigManager.inst.GetLanguage(outData.describe);
                    };
                    if (showDescribe.Contains("{0}"))
                    {
                        showDescribe = string.Format(showDescribe, GetName);
                    }
                }
                return showDescribe;
            }
        }

        public override Vector3 GetModelPosition
        {
            get
            {
                // Reads the root position of this decoration's first point record in the current
                // chapter, and falls back to Vector3.zero with an error when the decoration is not
                // found.
                if (TryDecorationConfigData(out ChapterData.ObjectData outData))
                {
                    return outData.assetDate.pointDatas.First().position_Root;
                }
                Debug.LogErrorFormat("GetModelPosition failed !!! soleID:<{0}>", soleID);
                return Vector3.zero;
            }
        }

        public override string GetModelName
        {
            get
            {
                // Decorations have no level-based model, so null is returned.
                return null;
            }
        }

        /// <summary>
        /// An unlocked decoration reports plain Unlocked, with no upgrade or cap states. For a
        /// locked one, CanShowBtn overrides the result of CanUnlock: at chapter level 2 with
        /// upgradeCondition 3 the state is NotShow even when CanUnlock is true.
        /// </summary>
        public override UIItemBase.UIState GetState()
        {
            UIItemBase.UIState res = (GetIsUnlock ? UIItemBase.UIState.Unlocked : UIItemBase.UIState.NotUnlock);
            //解锁状态
            if (res == UIItemBase.UIState.NotUnlock)
            {
                //是否解锁
                res = (CanUnlock() ? UIItemBase.UIState.CanUnlock : UIItemBase.UIState.NotUnlock);

                //检查解锁条件
                res = (CanShowBtn() ? res : UIItemBase.UIState.NotShow);
            }
            return res;
        }

        public override bool Unlock(Handlers callBack)
        {
            // Saves the flag and level 1, charges the unlock cost, runs the callback, then shows
            // the scene copy in Loading state; the tracking event carries no level.
            isUnlock = true.ToString();
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_IsUnlock, isUnlock);
            level = 1;
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_Level, GetLevel.ToString());

            //门店货币
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.MinusCoin = GetUnlockNeedValue;

            callBack?.Invoke(null);

            ShowGameObject(GetIsUnlock);

            AuHelper.MtTrack("getDecoration", soleID);

            return true;
        }

        public override bool Upgrade(Handlers callBack, int addLevel = 1)
        {
            if (!GetIsUnlock)
            {
                Debug.LogErrorFormat("还未解锁，因此不可以升级！《{0}》", GetDataKey_IsUnlock);
                return false;
            }

            Debug.LogFormat("soleID:<{0}> 进行了升级操作。", soleID);
            // Here the level is saved before the cost is read and the cached cost is left in
            // place, so the charge is whatever string was cached earlier or, if none was, the
            // product at the new level.
            int tempLevel = GetLevel;
            level = tempLevel + addLevel;
            SingletonTemplate<DataManager>.inst.SaveData(GetDataKey_Level, GetLevel.ToString());

            //门店货币
            SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.MinusCoin = GetUpgradeNeedValue;

            callBack?.Invoke(null);

            return true;
        }

        /// <summary>
        /// Finds the current chapter by CurChapterModelID and returns the decoration record whose
        /// name equals soleID; a null list, an empty list or no match all return false with data
        /// null and an error logged.
        /// </summary>
        private bool TryDecorationConfigData(out ChapterData.ObjectData data)
        {
            data = null;
            if (SingletonTemplate<ConfigManager>.inst.GetChapterDateItem(SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.CurChapterModelID, out ChapterData.ChapterInfo cInfo))
            {
                if (cInfo.decorationDatas != null && cInfo.decorationDatas.Count > 0)
                {
                    data = cInfo.decorationDatas.Find(value => value.name == soleID);
                }
            }
            if (data == null)
            {
                Debug.LogErrorFormat("<{0}> TryDecorationConfigData 失败！", soleID);
            }
            return data != null;
        }
        #endregion

        #region Action

        private void ShowGameObject(bool isShow)
        {
            // The null check on GetGameObject also triggers the lazy build of the scene copy; when
            // that build fails, the preview copy is left untouched.
            if (GetGameObject != null)
            {
                if (isShow)
                {
                    GetGameObject?.Show(MaterialCompent.DecorationState.Loading);
                }
                else
                {
                    GetGameObject?.Hide();
                }
                // The preview copy is hidden whether the scene copy is shown or hidden, and this
                // read also builds it if needed.
                GetGameObject_UIShow?.Hide();
            }
        }

        /// <summary>
        /// 显示按钮行为的条件
        /// </summary>
        /// <returns></returns>
        private bool CanShowBtn()
        {
            t_CultivateDecoration outData = ConfigDataManagerRoot_Au.inst.GetCultivateDecoration(configID);
            // A missing config entry hides the button; otherwise the chapter's level must be at
            // least upgradeCondition, so level 3 with condition 3 shows it.
            return outData != null && SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.GetLevel >= outData.upgradeCondition;
        }

        /// <summary>
        /// Shows the preview copy in UIShow state or hides it; the first call builds the copy when
        /// the chapter record allows it.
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

    }

}
