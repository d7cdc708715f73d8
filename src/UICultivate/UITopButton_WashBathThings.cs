/*
 * Top button for the WashBathThings tab, built from two child styles. The normal style's value
 * text shows the cost. The ads style's label is set to the localized "get" text once, at
 * construction. Flush uses the item's isAdsBtn flag to pick which style is visible, and updates
 * name, background and icon the same way as the other buttons. It writes the value into the normal
 * style's text and binds the click to the item's handler. Active shows the button only for the
 * WashBathThings tab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UICultivate
{
     public class UITopButton_WashBathThings : UITopButtonBase
     {
          /// <summary>
          /// The two style children; after each Flush exactly one of them is active.
          /// </summary>
          GameObject commonUIStyle;
          GameObject adsUIStyle;

          private Text _Text_CommonValue;

          public UITopButton_WashBathThings(Transform transform) : base(CultivateType.WashBathThings, transform)
          {
               // A null transform skips all lookups. Otherwise CommonGet and AdsGet must both
               // exist, each with a BtnValue child that holds a Text.
               if (transform)
               {
                    commonUIStyle = transform.Find("CommonGet").gameObject;
                    adsUIStyle = transform.Find("AdsGet").gameObject;

                    _Text_CommonValue = commonUIStyle.transform.Find("BtnValue").GetComponent<Text>();
                    adsUIStyle.transform.Find("BtnValue").GetComponent<Text>().text = ConfigManager.inst.GetLanguage("get");
               }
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

               // The item must be a UIItem_WashBathThings, because isAdsBtn is read from it below.
               UIItem_WashBathThings itemData = itemBase as UIItem_WashBathThings;
               UIItemBase.UIState curState = itemBase.GetCurState;
               ActionGameObject(true);

               // The normal style is active exactly when isAdsBtn is false. For example, isAdsBtn
               // true with the normal style active turns that style off, and the next check turns
               // the ads style on.
               if (commonUIStyle.gameObject.activeSelf == itemData.isAdsBtn)
               {
                    commonUIStyle.gameObject.SetActive(!itemData.isAdsBtn);
               }
               if (adsUIStyle.gameObject.activeSelf != itemData.isAdsBtn)
               {
                    adsUIStyle.gameObject.SetActive(itemData.isAdsBtn);

               }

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
               // The value goes into the normal style's text; the inherited btnValue is not
               // written here.
               if (TrySetValue(ref value, itemBase.GetTopButtonValue(curState)))
               {
                    if (_Text_CommonValue)
                    {
                         _Text_CommonValue.text = value;
                    }
               }

               if (btnOnClick == null)
               {
                    btnOnClick = new OnClick_CallBack();
               }
               // Rebinds only on a new soleID, as the other top buttons do.
               if (btnOnClick.soleID != itemBase.info.soleID)
               {
                    btnOnClick.soleID = itemBase.info.soleID;
                    btnOnClick.callBack = itemBase.TopBtnOnClick_CallBack;
               }
          }
          public override void OnClick(Action<CultivateType> callBack)
          {
               btnOnClick?.callBack?.Invoke();
               callBack?.Invoke(type);
          }

          /// <summary>
          /// Returns true only for a new non-empty value, and the cache then holds that value.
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
