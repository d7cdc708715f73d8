/*
 * Caches the offline earnings window's references, each found once under _Tsfm_Window relative to
 * the given root: title, back button, two level texts, and the ad and common claim buttons with
 * their amount texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIOfflineEarningsPopWindow_View
{
    public Transform _Tsfm_Window;
    public Text _Text_Title;
    public Button _Btn_Back;
    public Text _Text_CurLevel;
    public Text _Text_NextLevel;
    public Button _Btn_ADsGetCoin;
    public Text _Text_ADsTips;
    public Text _Text_ADsGetCoin;
    public Button _Btn_CommonGetCoin;
    public Text _Text_CommonGetCoin;

    /// <summary>
    /// A wrong path makes Find return null and GetComponent throw a NullReferenceException while
    /// the view is built.
    /// </summary>
    public UIOfflineEarningsPopWindow_View(Transform transform)
    {
        _Tsfm_Window = transform.Find("_Tsfm_Window");
        _Text_Title = transform.Find("_Tsfm_Window/_Text_Title").GetComponent<Text>();
        _Btn_Back = transform.Find("_Tsfm_Window/_Btn_Back").GetComponent<Button>();
        _Text_CurLevel = transform.Find("_Tsfm_Window/LevelContainer/_Text_CurLevel").GetComponent<Text>();
        _Text_NextLevel = transform.Find("_Tsfm_Window/LevelContainer/_Text_NextLevel").GetComponent<Text>();
        _Btn_ADsGetCoin = transform.Find("_Tsfm_Window/_Btn_ADsGetCoin").GetComponent<Button>();
        // The ad tips text sits one level deeper, inside an ADsTips child of the ad button.
        _Text_ADsTips = transform.Find("_Tsfm_Window/_Btn_ADsGetCoin/ADsTips/_Text_ADsTips").GetComponent<Text>();
        _Text_ADsGetCoin = transform.Find("_Tsfm_Window/_Btn_ADsGetCoin/_Text_ADsGetCoin").GetComponent<Text>();
        _Btn_CommonGetCoin = transform.Find("_Tsfm_Window/_Btn_CommonGetCoin").GetComponent<Button>();
        _Text_CommonGetCoin = transform.Find("_Tsfm_Window/_Btn_CommonGetCoin/_Text_CommonGetCoin").GetComponent<Text>();
    }
}
