/*
 * Finds the widgets of one card row by path under the row's root and keeps them in public fields.
 * A missing path makes Find return null, and the GetComponent call then throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICardDataItem_View
{
    public RawImage _RawImg_Icon;
    public Text _Text_Level;
    public Text _Text_Name;
    public Text _Text_Attribute;
    public Image _Img_SliderFill;
    public Text _Text_CurNumberAndSum_Left;
    public Button _Btn_OnClick;

    public UICardDataItem_View(Transform transform)
    {
        _RawImg_Icon = transform.Find("_RawImg_Icon").GetComponent<RawImage>();
        // The level text sits under LevelBg, and the progress widgets sit under Slider.
        _Text_Level = transform.Find("LevelBg/_Text_Level").GetComponent<Text>();
        _Text_Name = transform.Find("_Text_Name").GetComponent<Text>();
        _Text_Attribute = transform.Find("_Text_Attribute").GetComponent<Text>();
        _Img_SliderFill = transform.Find("Slider/_Img_SliderFill").GetComponent<Image>();
        _Text_CurNumberAndSum_Left = transform.Find("Slider/_Text_CurNumberAndSum_Left").GetComponent<Text>();
        _Btn_OnClick = transform.Find("_Btn_OnClick").GetComponent<Button>();
    }
}
