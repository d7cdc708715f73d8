/*
 * Shows a tip window whose layout depends on Info.type. The ad-for-bath-item type shows an icon
 * and an amount, and the ad-for-actor type shows a text block. Default shows only the title and
 * the button. Back runs the cancel callback and closes; the main button runs the enter callback
 * but does not close the window itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UICommonTips : UIBase
{
    public class Info
    {
        public Type type;
        public string title;
        public string content;
        public string btnName;
        public Action callBack_Enter;
        public Action callBack_Cancel;
        public string icon;
    }

    /// <summary>
    /// Default hides both type-specific sections.
    /// </summary>
    public enum Type
    {
        Default,
        WatchAdsCreateActor,
        WatchAdsGetWashBathThing,
    }

    private UICommonTips_View view;
    private Info curInfo;

    public override void Close()
    {
        base.Close();
    }

    public override void Init(Transform transform, UIType uiType)
    {
        this.view = new UICommonTips_View(transform);
        base.Init(transform, uiType);

        // Back reports the dismissal through callBack_Cancel, then closes the window.
        view._Btn_Back.onClick.AddListener(() =>
        {
            curInfo?.callBack_Cancel?.Invoke();
            Close();
        });

        view._Btn_OnClick.onClick.AddListener(() =>
        {
            curInfo?.callBack_Enter?.Invoke();
        });
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override void Open(object _info)
    {
        // base.Open runs first, so a null info still opens the window, with its previous contents,
        // after logging the error.
        base.Open(_info);

        if (_info == null)
        {
            Debug.LogErrorFormat("Info is null !");
            return;
        }

        // A non-Info param leaves curInfo null, and the title comparison below throws.
        this.curInfo = _info as Info;

        // 通用部分
        if (view._Text_Title.text != curInfo.title)
        {
            view._Text_Title.text = curInfo.title;
        }
        if (view._Text_OnClick.text != curInfo.btnName)
        {
            view._Text_OnClick.text = curInfo.btnName;
        }

        // Each section is flipped only when its state differs from what the type needs.
        if (view._GO_WatchAdsGetWashBathThing.activeSelf != (curInfo.type == Type.WatchAdsGetWashBathThing))
        {
            view._GO_WatchAdsGetWashBathThing.SetActive(!view._GO_WatchAdsGetWashBathThing.activeSelf);
        }
        if (view._GO_Common.activeSelf != (curInfo.type == Type.WatchAdsCreateActor))
        {
            view._GO_Common.SetActive(!view._GO_Common.activeSelf);
        }

        if (curInfo.type == Type.WatchAdsGetWashBathThing)
        {
            view._Img_Icon.sprite = SingletonTemplate<LoadAssetManager>.inst.LoadUISprite(curInfo.icon);
            view._Text_Number.text = curInfo.content;
        }
        else if (curInfo.type == Type.WatchAdsCreateActor && view._Text_Content.text != curInfo.content)
        {
            view._Text_Content.text = curInfo.content;
        }
    }
}
