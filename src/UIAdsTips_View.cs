/*
 * Holds the ad tips window's widgets, each found by a fixed child path under _Tsfm_Window. The
 * Container holds two alternative detail rows: the first with a type name, a reward icon and a
 * value; the second with a type name and a value text. The watch button's icon and label sit under
 * its bg child, whose layout UIAdsTips rebuilds after changing them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAdsTips_View
{
	public Transform    _Tsfm_Window         ;
	public Button       _Btn_Back        ;
	public Text         _Text_Title      ;
	/// <summary>
	/// First detail row, used only for the direct coin or token offer.
	/// </summary>
	public Transform        _Tsfm_AdsItem1      ;
	public Text         _Text_GetTypeName_AdsItem1 ;
	public Image         _Img_GetTypeIcon ;
	public Text         _Text_GetValue_AdsItem1 ;
	/// <summary>
	/// Second detail row, shown whenever the first is hidden.
	/// </summary>
	public Transform    _Tsfm_AdsItem2       ;
	public Text      _Text_GetTypeName_AdsItem2  ;
	public Text       _Text_GetTypeValue_AdsItem2 ;
	public Text         _Text_AdsContent ;
	public Image         _Img_ContentIcon ;
	public Button       _Btn_BtnWatch    ;

    /// <summary>
    /// Found under the button's bg child, like the watch label.
    /// </summary>
    public Image    _Img_BtnWatchIcon;

    public Text       _Text_BtnWatch   ;
	public Button       _Btn_Cancel      ;
	public Text         _Text_Cancel     ;


	/// <summary>
	/// Transform.Find returns null for a missing path and the chained call then throws, so the
	/// prefab must contain every listed path.
	/// </summary>
	public UIAdsTips_View (Transform transform) {
		_Tsfm_Window = transform.Find("_Tsfm_Window");
		_Btn_Back = transform.Find("_Tsfm_Window/_Btn_Back").GetComponent<Button>();
		_Text_Title = transform.Find("_Tsfm_Window/_Text_Title").GetComponent<Text>();
		_Tsfm_AdsItem1 = transform.Find("_Tsfm_Window/Container/_Tsfm_AdsItem1");
		_Text_GetTypeName_AdsItem1 = transform.Find("_Tsfm_Window/Container/_Tsfm_AdsItem1/_Text_GetTypeName_AdsItem1").GetComponent<Text>();
		_Img_GetTypeIcon = transform.Find("_Tsfm_Window/Container/_Tsfm_AdsItem1/GameObject/_Img_GetTypeIcon").GetComponent<Image>();
		_Text_GetValue_AdsItem1 = transform.Find("_Tsfm_Window/Container/_Tsfm_AdsItem1/GameObject/_Text_GetValue_AdsItem1").GetComponent<Text>();
		_Tsfm_AdsItem2 = transform.Find("_Tsfm_Window/Container/_Tsfm_AdsItem2");
		_Text_GetTypeName_AdsItem2 = transform.Find("_Tsfm_Window/Container/_Tsfm_AdsItem2/_Text_GetTypeName_AdsItem2").GetComponent<Text>();
		_Text_GetTypeValue_AdsItem2 = transform.Find("_Tsfm_Window/Container/_Tsfm_AdsItem2/_Text_GetTypeValue_AdsItem2").GetComponent<Text>();
		_Text_AdsContent = transform.Find("_Tsfm_Window/_Text_AdsContent").GetComponent<Text>();
		_Img_ContentIcon = transform.Find("_Tsfm_Window/_Img_ContentIcon").GetComponent<Image>();
		_Btn_BtnWatch = transform.Find("_Tsfm_Window/_Btn_BtnWatch").GetComponent<Button>();

        _Img_BtnWatchIcon = transform.Find("_Tsfm_Window/_Btn_BtnWatch/bg/_Img_BtnWatchIcon").GetComponent<Image>();
        _Text_BtnWatch = transform.Find("_Tsfm_Window/_Btn_BtnWatch/bg/_Text_BtnWatch").GetComponent<Text>();
		_Btn_Cancel = transform.Find("_Tsfm_Window/_Btn_Cancel").GetComponent<Button>();
		_Text_Cancel = transform.Find("_Tsfm_Window/_Btn_Cancel/_Text_Cancel").GetComponent<Text>();
	}
}
