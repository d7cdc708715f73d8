/*
 * Base for one cell of a cultivate list: the constructor instantiates the cell prefab under
 * info.parent, writes its transform back into info and wires the button to info.onClick. The item
 * data is fetched anew from CultivateManager on each access by type, soleID and deviceType, so
 * Flush, GetCurState and the subclass hooks read the current state. Flush maps that state onto the
 * view's blocks, background, icon and level text; subclasses supply sorting, background and
 * top-button texts, and the top button's action.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UICultivate
{
     /// <summary>
     /// One cell of a cultivate list. The cell is instantiated from the prefab cellPrefabName under
     /// Info.parent, and its state comes from the matching Cultivate.ItemDataBase.
     /// </summary>
     public abstract class UIItemBase
     {
          /// <summary>
          /// Flush only reacts to NotShow, CanUnlock, CanUpgrade and CanGet, and GetLevelText to
          /// MaxLevel.
          /// </summary>
          public enum UIState
          {
               Default, None, NotShow, NotUnlock, CanUnlock, CanNotUnlock, NotCondition, Unlocked, AlreadyEquip,
               Upgrade, CanUpgrade, CannotUpgrade, CanNotUpgrade, NotUpgrade, MaxLevel, MaxNumber,
               CanGet, CanNotGet, NotGet, CanUse, NotUse,
          }

          public class Info
          {
               /// <summary>
               /// Together with type and deviceType, it finds the item in CultivateManager.GetItem,
               /// and IsOn matches it against the selected uid.
               /// </summary>
               public string soleID;
               public CultivateType type;
               /// <summary>
               /// Becomes the cell GameObject's name; the full constructor sets it to soleID.
               /// </summary>
               public string name;
               public DeviceType deviceType;
               public int index;
               /// <summary> The cell itself, set once it is instantiated. </summary>
               public Transform transform;
               public RectTransform parent;
               public Action<UIItemBase> onClick;

               /// <summary>
               /// Leaves every field at its default; with onClick left null, a click does nothing,
               /// because the listener invokes it with ?.
               /// </summary>
               public Info()
               {
               }

               public Info(CultivateType type, DeviceType deviceType, string soleID, int index, RectTransform parent, Action<UIItemBase> onClick)
               {
                    this.type = type;
                    this.deviceType = deviceType;
                    this.soleID = soleID;
                    this.name = soleID;
                    this.index = index;
                    this.parent = parent;
                    this.onClick = onClick;
               }
          }

          public const string cellPrefabName = "_ItemUICultivateManagerItem";

          public Info info;
          /// <summary>
          /// Last read state: Flush and GetCurState refresh it, and it keeps its old value when
          /// GetCurState finds no item data.
          /// </summary>
          public UIState curState;
          protected UICultivateManagerItem_Equipment_View view;

          public UIItemBase(Info info)
          {
               this.info = info;
               // The clone is renamed from Unity's default "(Clone)" name to info.name.
               GameObject go = GameObject.Instantiate(LoadAssetManager.inst.LoadPrefab(cellPrefabName, LoadAssetManager.PrefabConfigDataType.UI), info.parent);
               go.name = info.name;
               info.transform = go.transform;
               view = new UICultivateManagerItem_Equipment_View(go.transform);
               // The lambda captures this cell, so onClick receives the cell that was clicked.
               view._Btn_OnClick.onClick.AddListener(() => info.onClick?.Invoke(this));
          }

          public Cultivate.ItemDataBase GetCultivateItemData
          {
               // Nothing is cached, so each read calls GetItem again, several times per Flush.
               get { return Cultivate.CultivateManager.inst.GetItem(info.type, info.soleID, info.deviceType); }
          }

          /// <summary>
          /// The state is read afresh from the item data, so the top button and its click see the
          /// current coins even before the cell has been flushed.
          /// </summary>
          public UIState GetCurState
          {
               get
               {
                    var data = GetCultivateItemData;
                    if (data != null)
                    {
                         curState = data.GetState();
                    }
                    return curState;
               }
          }

          /// <summary> Whether the cell shows its unlocked block (level and upgrade mark). </summary>
          protected virtual bool IsShowUnlocked
          {
               // Throws when there is no item data; Flush checks for null before it gets here.
               get { return GetCultivateItemData.GetIsUnlock; }
          }

          protected virtual string GetLevelText(UIState state)
          {
               // Example: a MaxLevel item shows "Max", otherwise a level-3 item shows "3".
               return state == UIState.MaxLevel ? "Max" : GetCultivateItemData.GetLevel.ToString();
          }

          public virtual void Flush()
          {
               if (GetCultivateItemData == null)
               {
                    Debug.LogErrorFormat("刷新界面失败，因为传入的Cultivate.ItemDataBase对象为空！<{0}><{1}><{2}>", info.type, info.soleID, info.name);
                    return;
               }

               // The state is re-read here, so Flush does not depend on an earlier GetCurState
               // call.
               curState = GetCultivateItemData.GetState();
               bool isShow = curState != UIState.NotShow;
               SetActive(info.transform.gameObject, isShow);
               // A hidden cell's other parts are left as they were until it is shown and flushed
               // again.
               if (!isShow)
                    return;

               bool isUnlocked = IsShowUnlocked;
               // Exactly one of the Unlocked, CanUnlock and NotUnlock blocks ends up active: a
               // locked item in CanUnlock shows only CanUnlock, and a locked item in any other
               // state shows only NotUnlock.
               SetActive(view._GO_Unlocked, isUnlocked);
               SetActive(view._GO_CanUnlock, !isUnlocked && curState == UIState.CanUnlock);
               SetActive(view._GO_NotUnlock, !isUnlocked && curState != UIState.CanUnlock);
               // The same mark serves levelled items that can upgrade and supplies that can be
               // got.
               SetActive(view._Img_CanUpgrade.gameObject, curState == UIState.CanUpgrade || curState == UIState.CanGet);

               SetSprite(view._Img_Bg, GetBtnBgName(curState));
               SetSprite(view._Img_Icon, GetCultivateItemData.GetIcon);

               string level = GetLevelText(curState);
               if (view._Text_Level.text != level)
               {
                    view._Text_Level.text = level;
               }
          }

          /// <summary>
          /// Marks the cell selected when uid is its own soleID, and reports whether it is.
          /// </summary>
          public virtual bool IsOn(string uid)
          {
               bool isOn = info.soleID == uid;
               // Calling this on every cell with one uid leaves at most the matching cell
               // highlighted.
               SetActive(view._Img_IsOn.gameObject, isOn);
               return isOn;
          }

          /// <summary>
          /// The equipment cell moves itself to the end of its siblings, and the supply cell does
          /// nothing.
          /// </summary>
          public abstract void Sort();
          public abstract string GetBtnBgName(UIState state);
          /// <summary>
          /// The top-button hooks receive the state from the caller instead of reading it, so they
          /// describe whatever state is passed in.
          /// </summary>
          public abstract string GetTopButtonBg(UIState cacheState);
          public abstract string GetTopButtonIcon(UIState cacheState);
          public abstract string GetTopButtonName(UIState cacheState);
          public abstract string GetTopButtonValue(UIState cacheState);
          public abstract void TopBtnOnClick_CallBack(params object[] param);

          protected static void SetActive(GameObject go, bool isActive)
          {
               if (go.activeSelf != isActive)
               {
                    go.SetActive(isActive);
               }
          }

          protected static void SetSprite(Image image, string spriteName)
          {
               // A null or empty name keeps the current sprite, and a sprite whose name already
               // matches is not reloaded.
               if (!string.IsNullOrEmpty(spriteName) && (image.sprite == null || image.sprite.name != spriteName))
               {
                    image.sprite = LoadAssetManager.inst.LoadUISprite(spriteName);
               }
          }
     }
}
