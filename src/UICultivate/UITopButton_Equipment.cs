/*
 * Top button for the Equipment tab. Active shows it only when the requested tab is Equipment.
 * Flush asks the selected item for the name, background, icon and value for its current state,
 * writes each one only when it is new and non-empty, and binds the click to that item's handler.
 * OnClick runs the bound item action first and then reports the tab type to the caller.
 */
using System;
using UICultivate;
using UnityEngine;
using UnityEngine.UI;

namespace UICultivate
{
     public class UITopButton_Equipment : UITopButtonBase
     {
          public UITopButton_Equipment(Transform transform) : base(CultivateType.Equipment, transform)
          {
          }

          public override bool Active(CultivateType type)
          {
               ActionGameObject(this.type == type);
               return this.type == type;
          }

          public override void Flush(UIItemBase itemBase)
          {
               if (itemBase == null)
               {
                    Debug.LogErrorFormat("刷新顶部按钮样式失败，因为传入的UICultivateManagerItemBase对象为空！");
                    return;
               }

               UIItemBase.UIState curState = itemBase.GetCurState;
               // The button is made visible on every flush with a non-null item, regardless of
               // earlier Active calls.
               ActionGameObject(true);

               if (TrySetValue(ref name, itemBase.GetTopButtonName(curState)))
               {
                    if (btnName)
                    {
                         btnName.text = name;
                    }
               }

               if (TrySetValue(ref bg, itemBase.GetTopButtonBg(curState)))
               {
                    if (btnBg)
                    {
                         btnBg.sprite = LoadAssetManager.inst.LoadUISprite(bg);
                    }
               }

               if (TrySetValue(ref icon, itemBase.GetTopButtonIcon(curState)))
               {
                    if (btnIcon)
                    {
                         btnIcon.sprite = LoadAssetManager.inst.LoadUISprite(icon);
                    }
               }

               if (TrySetValue(ref value, itemBase.GetTopButtonValue(curState)))
               {
                    if (btnValue)
                    {
                         btnValue.text = value;
                    }
               }

               if (btnOnClick == null)
               {
                    btnOnClick = new OnClick_CallBack();
               }
               // Rebinds only when the soleID changes, so flushing the same item again keeps the
               // existing handler.
               if (btnOnClick.soleID != itemBase.info.soleID)
               {
                    btnOnClick.soleID = itemBase.info.soleID;
                    btnOnClick.callBack = itemBase.TopBtnOnClick_CallBack;
               }
          }

          public override void OnClick(Action<CultivateType> callBack)
          {
               // The item action runs first, then the caller is told which tab was clicked; either
               // one may be null.
               btnOnClick?.callBack?.Invoke();
               callBack?.Invoke(type);
          }

          /// <summary>
          /// Returns true and updates the cache only for a new non-empty value. For example, with
          /// the cache at "upgrade", a target of "upgrade" or null returns false and the widget
          /// stays as it was.
          /// </summary>
          internal static bool TrySetValue(ref string rootValue, string targetValue)
          {
               if (rootValue != targetValue && !string.IsNullOrEmpty(targetValue))
               {
                    rootValue = targetValue;
                    return true;
               }
               return false;
          }
     }
}
