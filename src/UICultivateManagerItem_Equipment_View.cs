/*
 * Finds the widgets of one equipment item by path and keeps them in public fields; every widget
 * sits under the _Btn_OnClick button.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICultivateManagerItem_Equipment_View
{
    public Button _Btn_OnClick;
    public Image _Img_Bg;
    public Image _Img_IsOn;
    public Image _Img_Icon;
    public GameObject _GO_Unlocked;
    public Text _Text_Level;
    public Image _Img_CanUpgrade;
    public GameObject _GO_CanUnlock;
    public GameObject _GO_NotUnlock;

    public UICultivateManagerItem_Equipment_View(Transform transform)
    {
        _Btn_OnClick = transform.Find("_Btn_OnClick").GetComponent<Button>();
        _Img_Bg = transform.Find("_Btn_OnClick/_Img_Bg").GetComponent<Image>();
        _Img_IsOn = transform.Find("_Btn_OnClick/_Img_IsOn").GetComponent<Image>();
        _Img_Icon = transform.Find("_Btn_OnClick/_Img_Icon").GetComponent<Image>();
        // The level text and the upgrade marker are children of _GO_Unlocked, so hiding that
        // object hides them too.
        _GO_Unlocked = transform.Find("_Btn_OnClick/_GO_Unlocked").gameObject;
        _Text_Level = transform.Find("_Btn_OnClick/_GO_Unlocked/Level/_Text_Level").GetComponent<Text>();
        _Img_CanUpgrade = transform.Find("_Btn_OnClick/_GO_Unlocked/_Img_CanUpgrade").GetComponent<Image>();
        // _GO_CanUnlock and _GO_NotUnlock are siblings of _GO_Unlocked, directly under the button.
        _GO_CanUnlock = transform.Find("_Btn_OnClick/_GO_CanUnlock").gameObject;
        _GO_NotUnlock = transform.Find("_Btn_OnClick/_GO_NotUnlock").gameObject;
    }
}
