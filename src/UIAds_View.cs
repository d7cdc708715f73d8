/*
 * Holds the ad offer button, its background image and its label, found by fixed paths under
 * btnParent.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIAds_View
{
    public Button _Btn_UIAds_Type1;
    public Image _Img_Bg;
    public Text _Text_BtnName;

    public UIAds_View(Transform transform)
    {
        _Btn_UIAds_Type1 = transform.Find("btnParent/_Btn_UIAds_Type1").GetComponent<Button>();
        _Img_Bg = transform.Find("btnParent/_Btn_UIAds_Type1/_Img_Bg").GetComponent<Image>();
        _Text_BtnName = transform.Find("btnParent/_Btn_UIAds_Type1/_Img_Bg/_Text_BtnName").GetComponent<Text>();
    }
}
