/*
 * Builds and drives one tab of a cultivation menu. A container owns a list of item views for one
 * CultivateType, tracks which item is selected, and refreshes them all through Flush. Subclasses
 * supply the list through GetItemDatas and decide how a click changes the selection. The base
 * constructor already reads that list to make the first item the default selection.
 * UIItem_Decoration turns an item's data state into which indicators, background, level text and
 * icon are shown, and it supplies the text, sprites and click action that the top button shows for
 * the selected item.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

namespace UICultivate
{
     public abstract class UIContainersBase
     {
          /// <summary>
          /// Backing list that the subclass getters fill; it stays null until a getter assigns it.
          /// </summary>
          public List<UIItemBase> itemDatas;
          public CultivateType type;
          public RectTransform transform;
          /// <summary>
          /// The selected item, which each container's OnClick sets from the matched item.
          /// </summary>
          public UIItemBase curSelectItem;

          public UIContainersBase(CultivateType type, RectTransform transform)
          {
               this.type = type;
               this.transform = transform;

               // GetItemDatas dispatches to the subclass here, before the subclass constructor
               // body runs, so type and transform must be assigned above because the getters use
               // them. With a null or empty list the selection starts as null.
               curSelectItem = GetItemDatas != null && GetItemDatas.Count > 0 ? GetItemDatas.First() : null;
          }

          /// <summary>
          /// Re-resolves the selection against the current list by soleID, and the last item whose
          /// IsOn matches wins. curSelectItem must be non-null on entry, because its soleID is read
          /// for every item.
          /// </summary>
          public void InitItemIsOn()
          {
               if (itemDatas != null)
               {
                    foreach (var item in itemDatas)
                    {
                         if (item.IsOn(curSelectItem.info.soleID))
                         {
                              curSelectItem = item;
                         }
                    }
               }
          }

          public abstract void OnClick(UIItemBase info);
          /// <summary>
          /// Implementations may build the list lazily on first read, so callers should prefer this
          /// property over the field when the list may not exist yet.
          /// </summary>
          public abstract List<UIItemBase> GetItemDatas { get; }

          /// <summary>
          /// Refreshes every item view from its data. Reading through the property lets a lazy
          /// subclass create the list first.
          /// </summary>
          public void Flush()
          {
               if (GetItemDatas != null)
               {
                    foreach (var item in GetItemDatas)
                    {
                         item.Flush();
                    }
               }
          }

          public abstract void Hide();
     }


     /// <summary>
     /// Item view for a decoration entry. Besides its own look, it shows or hides a preview model
     /// while the entry is still locked.
     /// </summary>
     public class UIItem_Decoration : UIItemBase
     {
          public UIItem_Decoration(UIItemBase.Info info) : base(info)
          {
          }
          public override void Flush()
          {
               // Without data the view cannot pick a state, so it logs the type, soleID and name
               // and leaves the UI as it was.
               if (GetCultivateItemData == null)
               {
                    Debug.LogErrorFormat("刷新界面失败，因为传入的Cultivate.ItemDataBase对象为空！<{0}><{1}><{2}>", info.type, info.soleID, info.name);
                    return;
               }

               curState = GetCultivateItemData.GetState();
               // Toggles the root only on a mismatch. For example, state NotShow with the root
               // active gives true == true, so the root is deactivated; any other state with the
               // root inactive gives false == false, so the root is activated.
               if (info.transform.gameObject.activeSelf == (curState == UIState.NotShow))
               {
                    info.transform.gameObject.SetActive(!info.transform.gameObject.activeSelf);
               }
               // A hidden item needs none of its child widgets updated.
               if (curState == UIState.NotShow)
                    return;

               #region 操作UI显示隐藏

               bool stateCanUnlock = curState == UIState.CanUnlock;
               bool stateNotUnlock = curState == UIState.NotUnlock;
               bool stateUnlocked = curState == UIState.Unlocked;
               bool stateCanUpgrade = curState == UIState.CanUpgrade;

               // At most one of the four indicators matches the state, and none match states such
               // as MaxLevel or NotUpgrade. The ?. skips indicators the prefab lacks.
               if (view._GO_CanUnlock?.activeSelf != stateCanUnlock)
                    view._GO_CanUnlock?.SetActive(stateCanUnlock);
               if (view._GO_NotUnlock?.activeSelf != stateNotUnlock)
                    view._GO_NotUnlock?.SetActive(stateNotUnlock);
               if (view._GO_Unlocked?.activeSelf != stateUnlocked)
                    view._GO_Unlocked?.SetActive(stateUnlocked);
               if (view._Img_CanUpgrade?.gameObject.activeSelf != stateCanUpgrade)
                    view._Img_CanUpgrade?.gameObject.SetActive(stateCanUpgrade);

               string bgName = GetBtnBgName(curState);
               // Loads the sprite only when the name differs, so repeated flushes in the same
               // state do not reload assets.
               if (view._Img_Bg && view._Img_Bg.sprite.name != bgName)
               {

                    view._Img_Bg.sprite = LoadAssetManager.inst.LoadUISprite(bgName);

               }

               #endregion
               #region 操作UI刷新
               if (view._Text_Level)
               {

                    // At MaxLevel the label shows "Max" instead of the level number.
                    string curLv = curState == UIState.MaxLevel ? "Max" : GetCultivateItemData.GetLevel.ToString();
                    if (view._Text_Level.text != curLv)
                    {
                         view._Text_Level.text = curLv;

                    }
               }

               // A null or empty icon name leaves the current icon sprite untouched.
               string name_Icon = GetCultivateItemData?.GetIcon;
               if (!string.IsNullOrEmpty(name_Icon) && view._Img_Icon != null)
               {
                    if (view._Img_Icon.sprite?.name != name_Icon)
                    {
                         view._Img_Icon.sprite = LoadAssetManager.inst.LoadUISprite(name_Icon);

                    }
               }
               #endregion
          }



          /// <summary>
          /// Unlocked gets its own background; every other state uses the same default, including
          /// the two locked cases that are listed explicitly.
          /// </summary>
          public override string GetBtnBgName(UIState state)
          {
               string bgKey = null;
               switch (state)
               {
                    case UIState.CanUnlock:
                         bgKey = "cd_wupin01";
                         break;
                    case UIState.NotUnlock:
                         bgKey = "cd_wupin01";
                         break;
                    case UIState.Unlocked:
                         bgKey = "cd_wupin02";
                         break;
                    default:
                         bgKey = "cd_wupin01";
                         break;
               }
               return bgKey;
          }
          /// <summary>
          /// CanUnlock and CanUpgrade share one sprite, CanUse gets another, and every other state
          /// keeps the initial name.
          /// </summary>
          public override string GetTopButtonBg(UIState cacheState)
          {
               string bg = "btn_hui";
               switch (cacheState)
               {
                    case UIState.CanUnlock:
                    case UIState.CanUpgrade:
                         bg = "btn_huang";
                         break;
                    case UIState.CanUse:
                         bg = "btn_cheng";
                         break;
               }
               return bg;
          }
          public override string GetTopButtonIcon(UIState cacheState)
          {
               // Returning null makes TrySetValue in the top buttons reject it, so the top
               // button's icon keeps whatever sprite it had.
               return null;
          }
          public override string GetTopButtonName(UIState cacheState)
          {
               // States not listed keep the enum name as their text; for example, NotShow displays
               // "NotShow".
               string name = cacheState.ToString();
               switch (cacheState)
               {
                    case UIState.CanUnlock:
                    case UIState.NotUnlock:
                         name = ConfigManager.inst.GetLanguage("unlock");
                         break;
                    case UIState.Unlocked:
                    case UIState.CanUpgrade:
                    case UIState.NotUpgrade:
                    case UIState.MaxLevel:
                         name = ConfigManager.inst.GetLanguage("upgrade");
                         break;
                    case UIState.CanUse:
                    case UIState.NotUse:
                         name = ConfigManager.inst.GetLanguage("use");
                         break;
               }
               return name;
          }
          public override string GetTopButtonValue(UIState cacheState)
          {
               // Locked states show the unlock cost, unlocked or upgradable states show the
               // upgrade cost, MaxLevel shows "Max", and any other state, such as CanUse, shows
               // "0".
               string value = "0";
               switch (cacheState)
               {
                    case UIState.CanUnlock:
                    case UIState.NotUnlock:
                         value = AuHelper.TryStringToString(GetCultivateItemData.GetUnlockNeedValue);
                         break;
                    case UIState.Unlocked:
                    case UIState.CanUpgrade:
                    case UIState.NotUpgrade:
                         value = AuHelper.TryStringToString(GetCultivateItemData.GetUpgradeNeedValue);
                         break;
                    case UIState.MaxLevel:
                         value = "Max";
                         break;
               }
               return value;
          }

          public override void Sort()
          {
          }
          /// <summary>
          /// Acts only in CanUnlock, CanUpgrade and CanUse; every other state does nothing. After
          /// unlocking, the preview model is hidden, since IsOn only shows it for locked entries.
          /// </summary>
          public override void TopBtnOnClick_CallBack(params object[] param)
          {
               switch (GetCurState)
               {
                    case UIState.CanUnlock:
                         GetCultivateItemData.Unlock(null);
                         (GetCultivateItemData as Cultivate.ItemData_Decoration).Action_UIShowModel(false);
                         break;
                    case UIState.CanUpgrade:
                         GetCultivateItemData.Upgrade(null);
                         break;
                    case UIState.CanUse:
                         GetCultivateItemData.Use(null);
                         break;
               }
          }

          /// <summary>
          /// Containers call this on every item for each click. Each locked decoration therefore
          /// shows its preview model only when it is the matched one and hides it otherwise;
          /// unlocked items skip this step.
          /// </summary>
          public override bool IsOn(string uid)
          {
               bool isOn = base.IsOn(uid);
               if (!GetCultivateItemData.GetIsUnlock)
               {
                    (GetCultivateItemData as Cultivate.ItemData_Decoration).Action_UIShowModel(isOn);
               }
               return isOn;
          }
          /// <summary>
          /// Called by the container's Hide to take down this item's preview model.
          /// </summary>
          public void Hide_UIShowModel()
          {
               (GetCultivateItemData as Cultivate.ItemData_Decoration).Action_UIShowModel(false);
          }
     }
}
