/*
 * Looks up the parts of a settings window from a root transform by fixed hierarchy paths and keeps
 * them in public fields, so other code can fill the title, wire the back button and add entries
 * under the content transform.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

public class UISettingAbTest_View
{
    public Image _Img_Panel;
    public Transform _Tsfm_Window;
    public Image _Img_Bg;
    public Text _Text_Title;
    public Button _Btn_Back;
    public Text _Text_BtnBack;
    public Image _Img_BackBtnBg;
    public Transform _Tsfm_Content;
    public GameObject _GO_ToggleBase;
    

    public UISettingAbTest_View(Transform transform)
    {
        // Transform.Find returns null for a path that does not exist, so a renamed or moved child
        // makes the GetComponent call here throw.
        _Img_Panel = transform.Find("_Img_Panel").GetComponent<Image>();
        _Tsfm_Window = transform.Find("_Tsfm_Window");
        _Img_Bg = transform.Find("_Tsfm_Window/_Img_Bg").GetComponent<Image>();

        _Text_Title = transform.Find("_Tsfm_Window/_Img_Bg/Top/_Text_Title").GetComponent<Text>();
        _Btn_Back = transform.Find("_Tsfm_Window/_Img_Bg/Top/_Btn_Back").GetComponent<Button>();
        _Text_BtnBack = transform.Find("_Tsfm_Window/_Img_Bg/Top/_Btn_Back/_Text_BtnBack").GetComponent<Text>();
        _Img_BackBtnBg = transform.Find("_Tsfm_Window/_Img_Bg/Top/_Btn_Back/_Img_BackBtnBg").GetComponent<Image>();
        _Tsfm_Content = transform.Find("_Tsfm_Window/_Img_Bg/Scroll View/Viewport/_Tsfm_Content");
        _GO_ToggleBase = transform.Find("_Tsfm_Window/_Img_Bg/Scroll View/Viewport/_Tsfm_Content/_GO_ToggleBase").gameObject;
    }
}
