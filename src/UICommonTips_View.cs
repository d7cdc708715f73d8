/*
 * Finds the tip window's widgets by path under its root. They all sit under _Tsfm_Window, grouped
 * into shared widgets and two sections that UICommonTips shows or hides by type.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICommonTips_View
{
    public Transform _Tsfm_Window;
    /// <summary>
    /// Back and the main button, with the main button's label as its child.
    /// </summary>
    public Button _Btn_Back;
    public Text _Text_Title;
    public Button _Btn_OnClick;
    public Text _Text_OnClick;

    /// <summary>
    /// Section for WatchAdsGetWashBathThing: an icon whose sprite is loaded by name, and a text
    /// that holds the content.
    /// </summary>
    public GameObject _GO_WatchAdsGetWashBathThing;
    public Image _Img_Icon;
    public Text _Text_Number;

    /// <summary>
    /// Section for WatchAdsCreateActor: a text block that holds the content.
    /// </summary>
    public GameObject _GO_Common;
    public Text _Text_Content;

    public UICommonTips_View(Transform transform)
    {
        this._Tsfm_Window = transform.Find("_Tsfm_Window");
        this._Btn_Back = transform.Find("_Tsfm_Window/_Btn_Back").GetComponent<Button>();
        this._Text_Title = transform.Find("_Tsfm_Window/_Text_Title").GetComponent<Text>();
        this._Btn_OnClick = transform.Find("_Tsfm_Window/_Btn_OnClick").GetComponent<Button>();
        this._Text_OnClick = transform.Find("_Tsfm_Window/_Btn_OnClick/_Text_OnClick").GetComponent<Text>();
        this._GO_WatchAdsGetWashBathThing = transform.Find("_Tsfm_Window/_GO_WatchAdsGetWashBathThing").gameObject;
        this._Img_Icon = transform.Find("_Tsfm_Window/_GO_WatchAdsGetWashBathThing/_Img_Icon").GetComponent<Image>();
        this._Text_Number = transform.Find("_Tsfm_Window/_GO_WatchAdsGetWashBathThing/_Text_Number").GetComponent<Text>();
        this._GO_Common = transform.Find("_Tsfm_Window/_GO_Common").gameObject;
        this._Text_Content = transform.Find("_Tsfm_Window/_GO_Common/_Text_Content").GetComponent<Text>();
    }
}
