/*
 * Holds the archive window's widgets by fixed child paths: the close button and title under the
 * top container, and the scroll view whose Viewport content transform becomes the parent of the
 * instantiated cards.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIActorArchive_View 
{
	public Transform          _Tsfm_Top        ;
	public Button             _Btn_Close       ;
	public Text               _Text_Title      ;
	public Transform          _Tsfm_Centre     ;
	public ScrollRect         _ScrollRect_CardDatas       ;
	public Transform          _Tsfm_Content        ;

	public UIActorArchive_View (Transform transform) 
	{
		_Tsfm_Top = transform.Find("_Tsfm_Top");
		_Btn_Close = transform.Find("_Tsfm_Top/_Btn_Close").GetComponent<Button>();
		_Text_Title = transform.Find("_Tsfm_Top/_Text_Title").GetComponent<Text>();
		_Tsfm_Centre = transform.Find("_Tsfm_Centre");
		_ScrollRect_CardDatas = transform.Find("_Tsfm_Centre/_ScrollRect_CardDatas").GetComponent<ScrollRect>();
		_Tsfm_Content = transform.Find("_Tsfm_Centre/_ScrollRect_CardDatas/Viewport/_Tsfm_Content");
	}
}
