/*
 * Holds a card's widgets, each found by a fixed child path: the name label sits under the top
 * container, and the level label sits inside the level group below it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIActorArchiveItem_View
{
	public Button       _Btn_OnClick     ;
	public Transform    _Tsfm_Top        ;
	public Text         _Text_Name       ;
	public GameObject   _GO_Level        ;
	public Text         _Text_Level      ;
	public Transform     _Tsfm_Centre         ;

	public UIActorArchiveItem_View(Transform transform)
	{
		_Btn_OnClick = transform.Find("_Btn_OnClick").GetComponent<Button>();
		_Tsfm_Top = transform.Find("_Tsfm_Top");
		_Text_Name = transform.Find("_Tsfm_Top/_Text_Name").GetComponent<Text>();
		_GO_Level = transform.Find("_Tsfm_Top/_GO_Level").gameObject;
		_Text_Level = transform.Find("_Tsfm_Top/_GO_Level/_Text_Level").GetComponent<Text>();
		_Tsfm_Centre =transform.Find("_Tsfm_Centre");
	}
}
