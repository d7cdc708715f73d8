/*
 * Holds the single-actor window's widgets, each found by a fixed child path below the root. The
 * close button and title sit in the top container. The centre container has a Top group with the
 * name label, a level group and a button; a Centre group with the icon background; and a Down
 * group with a level bar and two labels plus two property slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIActorSingleShow_View
{
	public Transform          _Tsfm_Top        ;
	public Button             _Btn_Close       ;
	public Text               _Text_Title      ;
	public Transform          _Tsfm_Centre     ;
	public Button             _Btn_OpenRehandling           ;
	public Text         _Text_ActorName  ;
	public GameObject   _GO_Level        ;
	public Text         _Text_ActorLevel ;
	public Image         _Img_ActorIconBg ;
	/// <summary>
	/// The bar image and its two labels share the Down/Scrollbar parent.
	/// </summary>
	public Image         _Img_Scrollbar_ActorLevel       ;
	public Text         _Text_Scrollbar_ActorLevel_FillAmount        ;
	public Text         _Text_Scrollbar_ActorLevel_Number        ;
	/// <summary>
	/// Property slots 1 and 2 share one layout: a group object holding an icon and a label. Each
	/// slot can therefore be switched as a whole through its GameObject.
	/// </summary>
	public GameObject         _GO_Property_1       ;
	public Image         _Img_Property_1_Icon       ;
	public Text         _Text_Property_1       ;
	public GameObject         _GO_Property_2       ;
	public Image         _Img_Property_2_Icon       ;
	public Text         _Text_Property_2       ;


	/// <summary>
	/// Transform.Find returns null for a missing path, and the chained GetComponent then throws, so
	/// every path listed here must exist in the prefab.
	/// </summary>
	public UIActorSingleShow_View (Transform transform) {
		_Tsfm_Top = transform.Find("_Tsfm_Top");
		_Btn_Close = transform.Find("_Tsfm_Top/_Btn_Close").GetComponent<Button>();
		_Text_Title = transform.Find("_Tsfm_Top/_Text_Title").GetComponent<Text>();
		_Tsfm_Centre = transform.Find("_Tsfm_Centre");
		_Btn_OpenRehandling = transform.Find("_Tsfm_Centre/Top/_Btn_OpenRehandling").GetComponent<Button>();
		_Text_ActorName = transform.Find("_Tsfm_Centre/Top/_Text_ActorName").GetComponent<Text>();
		_GO_Level = transform.Find("_Tsfm_Centre/Top/_GO_Level").gameObject;
		_Text_ActorLevel = transform.Find("_Tsfm_Centre/Top/_GO_Level/_Text_ActorLevel").GetComponent<Text>();
		_Img_ActorIconBg = transform.Find("_Tsfm_Centre/Centre/_Img_ActorIconBg").GetComponent<Image>();
		_Img_Scrollbar_ActorLevel = transform.Find("_Tsfm_Centre/Down/Scrollbar/_Img_Scrollbar_ActorLevel").GetComponent<Image>();
		_Text_Scrollbar_ActorLevel_FillAmount = transform.Find("_Tsfm_Centre/Down/Scrollbar/_Text_Scrollbar_ActorLevel_FillAmount").GetComponent<Text>();
		_Text_Scrollbar_ActorLevel_Number = transform.Find("_Tsfm_Centre/Down/Scrollbar/_Text_Scrollbar_ActorLevel_Number").GetComponent<Text>();
		_GO_Property_1 = transform.Find("_Tsfm_Centre/Down/_GO_Property_1").gameObject;
		_Img_Property_1_Icon = transform.Find("_Tsfm_Centre/Down/_GO_Property_1/_Img_Property_1_Icon").GetComponent<Image>();
		_Text_Property_1 = transform.Find("_Tsfm_Centre/Down/_GO_Property_1/_Text_Property_1").GetComponent<Text>();
		_GO_Property_2 = transform.Find("_Tsfm_Centre/Down/_GO_Property_2").gameObject;
		_Img_Property_2_Icon = transform.Find("_Tsfm_Centre/Down/_GO_Property_2/_Img_Property_2_Icon").GetComponent<Image>();
		_Text_Property_2 = transform.Find("_Tsfm_Centre/Down/_GO_Property_2/_Text_Property_2").GetComponent<Text>();
	}
}
