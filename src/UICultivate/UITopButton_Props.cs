/*
 * Top button for the Props tab, which is kept hidden. Active always hides it and returns false,
 * and Flush hides it too. Flush still writes the current item's name, background, icon and value
 * into its widgets and binds the click handler. Those updates follow the same change-only rules as
 * the Equipment button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UICultivate
{
     public class UITopButton_Props : UITopButtonBase
     {
          public UITopButton_Props(Transform transform) : base(CultivateType.Props, transform)
          {
          }

          public override bool Active(CultivateType type)
          {
               // Ignores the requested tab type.
               ActionGameObject(false);
               return false;
          }

          public override void Flush(UIItemBase itemBase)
          {
               if (itemBase == null)
               {
                    // Unlike the Equipment button, a null item also hides the button before the
                    // error is logged.
                    ActionGameObject(false);
                    Debug.LogErrorFormat("刷新顶部按钮样式失败，因为传入的UICultivateManagerItemBase对象为空！");
                    return;
               }

               UIItemBase.UIState curState = itemBase.GetCurState;
               // The button is hidden here even though the widgets below are still filled.
               ActionGameObject(false);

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
               // Rebinding happens only when a different soleID arrives.
               if (btnOnClick.soleID != itemBase.info.soleID)
               {
                    btnOnClick.soleID = itemBase.info.soleID;
                    btnOnClick.callBack = itemBase.TopBtnOnClick_CallBack;
               }
          }

          public override void OnClick(Action<CultivateType> callBack)
          {
               // Clicking runs the bound item's action and then passes Props to the caller's
               // callback.
               btnOnClick?.callBack?.Invoke();
               callBack?.Invoke(type);
          }

          /// <summary>
          /// Uses the same change check as the Equipment button: a null, empty or unchanged target
          /// returns false and keeps the cached string.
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
