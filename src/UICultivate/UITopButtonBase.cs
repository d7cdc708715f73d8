/*
 * Base for the action button shown above a tab. It finds the name text, value text, icon and
 * background on the button's transform and caches the last applied strings. It also keeps a record
 * that binds the button's click to one item's handler. Subclasses decide when the button is
 * visible and how Flush fills it from the selected item.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UICultivate
{
     public abstract class UITopButtonBase
     {
          public CultivateType type;
          public Transform transform;
          public Text btnName;
          public Image btnBg;
          public Image btnIcon;
          public Text btnValue;
          public OnClick_CallBack btnOnClick;

          /// <summary>
          /// Last applied strings, which the subclasses' TrySetValue compares against to skip
          /// unchanged updates.
          /// </summary>
          public string name, bg, icon, value;

          public UITopButtonBase(CultivateType type, Transform transform)
          {
               this.type = type;
               this.transform = transform;

               if (transform)
               {
                    // Uses Unity's object-to-bool test, so each field is null when the child is
                    // missing or lacks the component.
                    btnName = (transform.Find("BtnName"))?.GetComponent<Text>() ? transform.Find("BtnName").GetComponent<Text>() : null;
                    btnValue = (transform.Find("BtnValue"))?.GetComponent<Text>() ? transform.Find("BtnValue").GetComponent<Text>() : null;
                    btnBg = transform.GetComponent<Image>();
                    btnIcon = (transform.Find("BtnIcon"))?.GetComponent<Image>() ? transform.Find("BtnIcon").GetComponent<Image>() : null;
               }
          }

          public abstract void OnClick(Action<CultivateType> callBack);
          public abstract bool Active(CultivateType type);
          public abstract void Flush(UIItemBase itemBase);

          public void ActionGameObject(bool isShow)
          {
               // Calls SetActive only when the visibility actually changes.
               if (transform.gameObject.activeSelf != isShow)
               {
                    transform.gameObject.SetActive(isShow);
               }
          }

          /// <summary>
          /// Pairs the soleID of the item the button is bound to with that item's click handler.
          /// </summary>
          public class OnClick_CallBack
          {
               public string soleID;
               public Handlers callBack;

               public OnClick_CallBack()
               {
                    soleID = "";
                    callBack = null;
               }
          }
     }
}
