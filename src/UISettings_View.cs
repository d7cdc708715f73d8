/*
 * Holds typed references to the settings window's widgets, all filled once by the constructor.
 * Each field is found by a fixed path under the given root's "_Tsfm_Window" child and, for most of
 * them, fetched with GetComponent as a Button or Text. The class has no behaviour of its own:
 * whoever builds it reads the public fields to set labels, wire clicks and show or hide parts. It
 * must be built after the window hierarchy exists, and a renamed or moved node makes construction
 * fail rather than leaving that one field empty.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// References for the settings window: three on/off rows (sound, music, haptics), the privacy
/// policy row and the debug scroll view, looked up by path from the window root.
/// </summary>
public class UISettings_View
{
    public Button _Btn_Back;
    public Text _Text_Title;
    public Text _Text_Item1Name;
    public Button _Btn_Item1;
    /// <summary>
    /// Off and On are separate child nodes of the row's button, each with its own label Text; the
    /// button itself has no label field.
    /// </summary>
    public Transform _Tsfm_Itme1Off;
    public Text _Text_Item1OffBtnName;
    public Transform _Tsfm_Itme1On;
    public Text _Text_Item1OnBtnName;
    public Text _Text_Item2Name;
    public Button _Btn_Item2;
    public Transform _Tsfm_Itme2Off;
    public Text _Text_Item2OffBtnName;
    public Transform _Tsfm_Itme2On;
    public Text _Text_Item2OnBtnName;
    /// <summary>
    /// Rows 3 and 4 keep their row container as a field, so the whole row can be reached; rows 1
    /// and 2 pass through their Item1/Item2 parents only inside the lookup paths.
    /// </summary>
    public Transform _Tsfm_Item3;
    public Text _Text_Item3Name;
    public Button _Btn_Item3;
    public Transform _Tsfm_Itme3Off;
    public Text _Text_Item3OffBtnName;
    public Transform _Tsfm_Itme3On;
    public Text _Text_Item3OnBtnName;
    /// <summary>
    /// Row 4 has only a name and a button, with no Off/On pair.
    /// </summary>
    public Transform _Tsfm_Item4;
    public Text _Text_Item4Name;
    public Button _Btn_Item4;
    /// <summary>
    /// Stored as a GameObject rather than a component, so the whole debug list can be switched with
    /// SetActive; every debug button below sits in its Viewport/Content.
    /// </summary>
    public GameObject _GO_ScrollView_Debug;
    public Button _Btn_Item_DeleteLocalData;
    public Text _Text_ItemDeleteLocalDataName;
    public Button _Btn_Item_AddCoin;
    public Text _Text_ItemAddCoinName;
    public Button _Btn_Item_AddToken;
    public Text _Text_ItemAddTokenName;
    public Button _Btn_Item_UnlockNextChapter;
    public Text _Text_ItemUnlockNextChapterName;
    public Button _Btn_Item_UpgradeLevel;
    public Text _Text_ItemUpgradeLevelName;
    public Button _Btn_Item_SwitchLanguage;
    public Text _Text_ItemSwitchLanguageName;
    public Button _Btn_Item_OpenLogError;
    public Text _Text_ItemOpenLogError;
    public Button _Btn_Item_SetAbTestType;
    public Text _Text_Item_SetAbTestType;

    /// <summary>
    /// transform is the window root, and every path is relative to it, so passing the
    /// "_Tsfm_Window" node itself would find nothing.
    /// </summary>
    public UISettings_View(Transform transform)
    {
        // Transform.Find returns null for a missing path, and calling GetComponent on that null
        // throws a NullReferenceException, so one wrong name stops construction and leaves the
        // later fields unset; a node that exists but lacks the component gives a null field
        // instead.
        this._Btn_Back = transform.Find("_Tsfm_Window/_Btn_Back").GetComponent<Button>();
        this._Text_Title = transform.Find("_Tsfm_Window/_Text_Title").GetComponent<Text>();
        this._Text_Item1Name = transform.Find("_Tsfm_Window/Item1/_Text_Item1Name").GetComponent<Text>();
        this._Btn_Item1 = transform.Find("_Tsfm_Window/Item1/_Btn_Item1").GetComponent<Button>();
        // Plain Transforms come straight from Find with no GetComponent, so a wrong path here
        // leaves the field null without throwing.
        this._Tsfm_Itme1Off = transform.Find("_Tsfm_Window/Item1/_Btn_Item1/_Tsfm_Itme1Off");
        this._Text_Item1OffBtnName = transform.Find("_Tsfm_Window/Item1/_Btn_Item1/_Tsfm_Itme1Off/_Text_Item1OffBtnName").GetComponent<Text>();
        this._Tsfm_Itme1On = transform.Find("_Tsfm_Window/Item1/_Btn_Item1/_Tsfm_Itme1On");
        this._Text_Item1OnBtnName = transform.Find("_Tsfm_Window/Item1/_Btn_Item1/_Tsfm_Itme1On/_Text_Item1OnBtnName").GetComponent<Text>();
        this._Text_Item2Name = transform.Find("_Tsfm_Window/Item2/_Text_Item2Name").GetComponent<Text>();
        this._Btn_Item2 = transform.Find("_Tsfm_Window/Item2/_Btn_Item2").GetComponent<Button>();
        this._Tsfm_Itme2Off = transform.Find("_Tsfm_Window/Item2/_Btn_Item2/_Tsfm_Itme2Off");
        this._Text_Item2OffBtnName = transform.Find("_Tsfm_Window/Item2/_Btn_Item2/_Tsfm_Itme2Off/_Text_Item2OffBtnName").GetComponent<Text>();
        this._Tsfm_Itme2On = transform.Find("_Tsfm_Window/Item2/_Btn_Item2/_Tsfm_Itme2On");
        this._Text_Item2OnBtnName = transform.Find("_Tsfm_Window/Item2/_Btn_Item2/_Tsfm_Itme2On/_Text_Item2OnBtnName").GetComponent<Text>();
        // Paths must match the hierarchy names exactly as written, including the "Itme" spellings,
        // because Find compares names exactly.
        this._Tsfm_Item3 = transform.Find("_Tsfm_Window/_Tsfm_Item3");
        this._Text_Item3Name = transform.Find("_Tsfm_Window/_Tsfm_Item3/_Text_Item3Name").GetComponent<Text>();
        this._Btn_Item3 = transform.Find("_Tsfm_Window/_Tsfm_Item3/_Btn_Item3").GetComponent<Button>();
        this._Tsfm_Itme3Off = transform.Find("_Tsfm_Window/_Tsfm_Item3/_Btn_Item3/_Tsfm_Itme3Off");
        this._Text_Item3OffBtnName = transform.Find("_Tsfm_Window/_Tsfm_Item3/_Btn_Item3/_Tsfm_Itme3Off/_Text_Item3OffBtnName").GetComponent<Text>();
        this._Tsfm_Itme3On = transform.Find("_Tsfm_Window/_Tsfm_Item3/_Btn_Item3/_Tsfm_Itme3On");
        this._Text_Item3OnBtnName = transform.Find("_Tsfm_Window/_Tsfm_Item3/_Btn_Item3/_Tsfm_Itme3On/_Text_Item3OnBtnName").GetComponent<Text>();
        this._Tsfm_Item4 = transform.Find("_Tsfm_Window/_Tsfm_Item4");
        this._Text_Item4Name = transform.Find("_Tsfm_Window/_Tsfm_Item4/_Text_Item4Name").GetComponent<Text>();
        this._Btn_Item4 = transform.Find("_Tsfm_Window/_Tsfm_Item4/_Btn_Item4").GetComponent<Button>();
        // Reading .gameObject from a missing node throws the same way GetComponent would.
        this._GO_ScrollView_Debug = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug").gameObject;
        // Each debug label path extends its button's path, so renaming or moving a button node
        // means changing both lines.
        this._Btn_Item_DeleteLocalData = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_DeleteLocalData").GetComponent<Button>();
        this._Text_ItemDeleteLocalDataName = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_DeleteLocalData/_Text_ItemDeleteLocalDataName").GetComponent<Text>();
        this._Btn_Item_AddCoin = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_AddCoin").GetComponent<Button>();
        this._Text_ItemAddCoinName = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_AddCoin/_Text_ItemAddCoinName").GetComponent<Text>();
        this._Btn_Item_AddToken = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_AddToken").GetComponent<Button>();
        this._Text_ItemAddTokenName = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_AddToken/_Text_ItemAddTokenName").GetComponent<Text>();
        this._Btn_Item_UnlockNextChapter = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_UnlockNextChapter").GetComponent<Button>();
        this._Text_ItemUnlockNextChapterName = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_UnlockNextChapter/_Text_ItemUnlockNextChapterName").GetComponent<Text>();
        this._Btn_Item_UpgradeLevel = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_UpgradeLevel").GetComponent<Button>();
        this._Text_ItemUpgradeLevelName = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_UpgradeLevel/_Text_ItemUpgradeLevelName").GetComponent<Text>();
        this._Btn_Item_SwitchLanguage = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_SwitchLanguage").GetComponent<Button>();
        this._Text_ItemSwitchLanguageName = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_SwitchLanguage/_Text_ItemSwitchLanguageName").GetComponent<Text>();
        this._Btn_Item_OpenLogError = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_OpenLogError").GetComponent<Button>();
        this._Text_ItemOpenLogError = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_OpenLogError/_Text_ItemOpenLogError").GetComponent<Text>();
        this._Btn_Item_SetAbTestType = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_SetAbTestType").GetComponent<Button>();
        this._Text_Item_SetAbTestType = transform.Find("_Tsfm_Window/_GO_ScrollView_Debug/Viewport/Content/_Btn_Item_SetAbTestType/_Text_Item_SetAbTestType").GetComponent<Text>();
    }
}
