/*
 * Shows a network-unavailable message: Init builds the view and sets its text from the localized
 * NetworkNotReachable entry; Open and Close only defer to UIBase.
 */
using UnityEngine;

public class UINetworkNotReachable : UIBase
{
    private UINetworkNotReachable_View view;
    public override void Close()
    {
        base.Close();
    }

    public override void Init(Transform transform, UIType uiType)
    {
        view = new UINetworkNotReachable_View(transform);

        base.Init(transform, uiType);

        view._Text_Message.text = ConfigManager.inst.GetLanguage("NetworkNotReachable");
    }

    public override void Open(object param)
    {
        base.Open(param);
    }
}
