using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds its view from the given GameObject's transform through the base constructor.
/// </summary>
public class UIAds : UIBase
{
    private UIAds_View view;

    public UIAds(GameObject go) : base(go)
    {
        view = new UIAds_View(transform);
    }
}
