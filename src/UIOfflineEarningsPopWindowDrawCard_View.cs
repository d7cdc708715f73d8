/*
 * Holds the popup's widgets, each looked up once in the constructor by a fixed path relative to
 * the root Transform passed in. Every path must exist in the prefab with the named component,
 * since GetComponent is called on the result of each Find without a check.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIOfflineEarningsPopWindowDrawCard_View
{
    /// <summary>
    /// Children of _Tsfm_Top: the title, the welcome text, the earnings value, and the ad and
    /// diamond claim buttons.
    /// </summary>
    public Transform _Tsfm_Top;
    public Text _Text_Title;
    public Text _Text_Describe_Top;
    public Text _Text_GetCoinTitle;
    public Text _Text_GetCoinValue;
    public Button _Btn_ADsGetCoin;
    public Text _Text_ADsGetCoin;
    public Button _Btn_DiamondGetCoin;
    public Image _Img_DiamondGetCoinBg;
    /// <summary>
    /// Shown instead of _Img_DiamondGetCoinBg when the diamond price cannot be paid.
    /// </summary>
    public Image _Img_DiamondGetCoinBg_NoCant;
    public Text _Text_DiamondGetCoin;
    public Text _Text_DiamondGetCoinBtn;

    /// <summary>
    /// Children of _Tsfm_Down: the offline and maximum time labels and the tutor panel.
    /// </summary>
    public Transform _Tsfm_Down;
    public Text _Text_Describe_CurTime;
    public Text _Text_CurTime;
    public Text _Text_MaxTime;

    public Button _Btn_GetTutor;
    public Text _Text_GetTutor;
    public Text _Text_TypeName;
    public Text _Text_TutorName;
    public Text _Text_TutorDescribe;

    /// <summary>
    /// Directly under the root, outside both sections.
    /// </summary>
    public Button _Btn_CommonGetCoin;
    public Image _Img_CommonGetCoinBg;
    public Text _Text_CommonGetCoin;

    public UIOfflineEarningsPopWindowDrawCard_View(Transform transform)
    {
        _Tsfm_Top = transform.Find("_Tsfm_Top");
        // The title sits one level deeper, under a child named Image.
        _Text_Title = transform.Find("_Tsfm_Top/Image/_Text_Title").GetComponent<Text>();
        _Text_Describe_Top = transform.Find("_Tsfm_Top/_Text_Describe_Top").GetComponent<Text>();
        _Text_GetCoinTitle = transform.Find("_Tsfm_Top/GetCoinBg/_Text_GetCoinTitle").GetComponent<Text>();
        _Text_GetCoinValue = transform.Find("_Tsfm_Top/GetCoinBg/_Text_GetCoinValue").GetComponent<Text>();
        _Btn_ADsGetCoin = transform.Find("_Tsfm_Top/_Btn_ADsGetCoin").GetComponent<Button>();
        _Text_ADsGetCoin = transform.Find("_Tsfm_Top/_Btn_ADsGetCoin/_Text_ADsGetCoin").GetComponent<Text>();
        _Btn_DiamondGetCoin = transform.Find("_Tsfm_Top/_Btn_DiamondGetCoin").GetComponent<Button>();
        _Img_DiamondGetCoinBg = transform.Find("_Tsfm_Top/_Btn_DiamondGetCoin/_Img_DiamondGetCoinBg").GetComponent<Image>();
        _Img_DiamondGetCoinBg_NoCant = transform.Find("_Tsfm_Top/_Btn_DiamondGetCoin/_Img_DiamondGetCoinBg_NoCant").GetComponent<Image>();
        // The price label sits under a child named Image inside the diamond button, apart from the
        // button's caption.
        _Text_DiamondGetCoin = transform.Find("_Tsfm_Top/_Btn_DiamondGetCoin/Image/_Text_DiamondGetCoin").GetComponent<Text>();
        _Text_DiamondGetCoinBtn = transform.Find("_Tsfm_Top/_Btn_DiamondGetCoin/_Text_DiamondGetCoinBtn").GetComponent<Text>();
        _Tsfm_Down = transform.Find("_Tsfm_Down");
        _Text_Describe_CurTime = transform.Find("_Tsfm_Down/_Text_Describe_CurTime").GetComponent<Text>();
        // _Text_CurTime is nested under its own caption label.
        _Text_CurTime = transform.Find("_Tsfm_Down/_Text_Describe_CurTime/_Text_CurTime").GetComponent<Text>();
        _Text_MaxTime = transform.Find("_Tsfm_Down/ImagMaxTime/_Text_MaxTime").GetComponent<Text>();
        // The tutor widgets all live under ImageDescribe_Tutor.
        _Btn_GetTutor = transform.Find("_Tsfm_Down/ImageDescribe_Tutor/_Btn_GetTutor").GetComponent<Button>();
        _Text_GetTutor = transform.Find("_Tsfm_Down/ImageDescribe_Tutor/_Btn_GetTutor/_Text_GetTutor").GetComponent<Text>();
        _Text_TypeName = transform.Find("_Tsfm_Down/ImageDescribe_Tutor/_Text_TypeName").GetComponent<Text>();
        _Text_TutorName = transform.Find("_Tsfm_Down/ImageDescribe_Tutor/_Text_TutorName").GetComponent<Text>();
        _Text_TutorDescribe = transform.Find("_Tsfm_Down/ImageDescribe_Tutor/_Text_TutorDescribe").GetComponent<Text>();
        // These three paths start at the root, not at either section Transform.
        _Btn_CommonGetCoin = transform.Find("_Btn_CommonGetCoin").GetComponent<Button>();
        _Img_CommonGetCoinBg = transform.Find("_Btn_CommonGetCoin/_Img_CommonGetCoinBg").GetComponent<Image>();
        _Text_CommonGetCoin = transform.Find("_Btn_CommonGetCoin/_Text_CommonGetCoin").GetComponent<Text>();
    }
}
