/*
 * Finds the dialog's widgets by path under its root and exposes them for UICommonPopWindow.
 * Everything except the panel image sits under _Tsfm_Bg, and each button's label is a child of
 * that button.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICommonPopWindow_View
{
    public Image _Img_Panel;
    public Transform _Tsfm_Bg;
    public Image _Img_Bg;
    public Text _Text_Title;
    /// <summary>
    /// Back acts like Cancel in UICommonPopWindow.
    /// </summary>
    public Button _Btn_Back;
    public Text _Text_BtnBack;
    public Image _Img_BackBtnBg;
    /// <summary>
    /// Filled only in message mode; input mode leaves it unchanged.
    /// </summary>
    public Text _Text_message;
    public Button _Btn_Ok;
    public Text _Text_Ok;
    public Button _Btn_Cancel;
    /// <summary>
    /// Label of the cancel button, filled from textBtnName_Cancel.
    /// </summary>
    public Text _Text_Cance;
    /// <summary>
    /// Turned on for input mode; changes in its input field feed the text passed to the Ok
    /// callback.
    /// </summary>
    public GameObject _GO_Input;
    public InputField _InputField_Content;

    public UICommonPopWindow_View(Transform transform)
    {
        _Img_Panel = transform.Find("_Img_Panel").GetComponent<Image>();
        _Tsfm_Bg = transform.Find("_Tsfm_Bg");
        _Img_Bg = transform.Find("_Tsfm_Bg/_Img_Bg").GetComponent<Image>();
        _Text_Title = transform.Find("_Tsfm_Bg/_Text_Title").GetComponent<Text>();
        _Btn_Back = transform.Find("_Tsfm_Bg/_Btn_Back").GetComponent<Button>();
        _Text_BtnBack = transform.Find("_Tsfm_Bg/_Btn_Back/_Text_BtnBack").GetComponent<Text>();
        _Img_BackBtnBg = transform.Find("_Tsfm_Bg/_Btn_Back/_Img_BackBtnBg").GetComponent<Image>();
        _Text_message = transform.Find("_Tsfm_Bg/_Text_message").GetComponent<Text>();
        _Btn_Ok = transform.Find("_Tsfm_Bg/_Btn_Ok").GetComponent<Button>();
        _Text_Ok = transform.Find("_Tsfm_Bg/_Btn_Ok/_Text_Ok").GetComponent<Text>();
        _Btn_Cancel = transform.Find("_Tsfm_Bg/_Btn_Cancel").GetComponent<Button>();
        _Text_Cance = transform.Find("_Tsfm_Bg/_Btn_Cancel/_Text_Cance").GetComponent<Text>();
        _GO_Input = transform.Find("_Tsfm_Bg/_GO_Input").gameObject;
        _InputField_Content = transform.Find("_Tsfm_Bg/_GO_Input/_InputField_Content").GetComponent<InputField>();
    }
}
