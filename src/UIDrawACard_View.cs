/*
 * Holds the widgets of the card-drawing screen, resolved once in the constructor from fixed child
 * paths under the screen's root transform. The hierarchy has a top bar with a card-data button,
 * its label, a red dot and a close button; a middle area with an icon; and a bottom row with a
 * draw-1 and a draw-10 button that share the same layout. The class has no behaviour; callers read
 * and change the public fields directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDrawACard_View  
{
    public Transform _Tsfm_Top;

    public Transform _Tsfm_TopLeft;

    public Button _Btn_OpenCardDataUI;

    public Text _Text_OpenCardDataBtn;

    public Image _Img_Red_OpenCardDataUIBtn;

    public Button _Btn_Close;

    public Transform _Tsfm_Content;

    public Transform _Tsfm_Middle;

    public RawImage _RawImg_Icon;

    public Transform _Tsfm_Down;
    
    /// <summary>
    /// Each draw button carries two background images (_Img_BtnBg_DrawCard1 and
    /// _Img_BtnBg_DrawCard1_NotCant), a name label and a cost group whose text sits one level
    /// deeper.
    /// </summary>
    public Button _Btn_DrawCard1;

    public Image _Img_BtnBg_DrawCard1;

    public Image _Img_BtnBg_DrawCard1_NotCant;

    public Text _Text_BtnName_DrawCard1;

    public Transform _Tsfm_NeedValue_DrawCard1;

    public Text _Text_NeedValue_DrawCard1;

    /// <summary>
    /// Same child layout as _Btn_DrawCard1, with 10 in every name.
    /// </summary>
    public Button _Btn_DrawCard10;

    public Image _Img_BtnBg_DrawCard10;

    public Image _Img_BtnBg_DrawCard10_NotCant;

    public Text _Text_BtnName_DrawCard10;

    public Transform _Tsfm_NeedValue_DrawCard10;

    public Text _Text_NeedValue_DrawCard10;

    /// <summary>
    /// transform must be the root of the screen; each path is relative to it with '/' between
    /// levels, so renaming or moving a child in the prefab must be mirrored here. Transform.Find
    /// returns null for a missing path, which makes the following GetComponent call throw, while
    /// the plain Transform fields would simply hold null.
    /// </summary>
    public UIDrawACard_View(Transform transform)
    {
        // Find only searches below transform, so every path starts from a direct child such as
        // _Tsfm_Top or _Tsfm_Content.
        this._Tsfm_Top = transform.Find("_Tsfm_Top");;
        
        this._Tsfm_TopLeft = transform.Find("_Tsfm_Top/_Tsfm_TopLeft");;
        
        this._Btn_OpenCardDataUI = transform.Find("_Tsfm_Top/_Tsfm_TopLeft/_Btn_OpenCardDataUI").GetComponent<Button>();
        
        this._Text_OpenCardDataBtn = transform.Find("_Tsfm_Top/_Tsfm_TopLeft/_Btn_OpenCardDataUI/_Text_OpenCardDataBtn").GetComponent<Text>();
        
        this._Img_Red_OpenCardDataUIBtn = transform.Find("_Tsfm_Top/_Tsfm_TopLeft/_Btn_OpenCardDataUI/_Img_Red_OpenCardDataUIBtn").GetComponent<Image>();
        
        this._Btn_Close = transform.Find("_Tsfm_Top/_Btn_Close").GetComponent<Button>();;
        
        this._Tsfm_Content = transform.Find("_Tsfm_Content");
        
        this._Tsfm_Middle = transform.Find("_Tsfm_Content/_Tsfm_Middle");;
        
        this._RawImg_Icon = transform.Find("_Tsfm_Content/_Tsfm_Middle/_RawImg_Icon").GetComponent<RawImage>();
        
        this._Tsfm_Down = transform.Find("_Tsfm_Content/_Tsfm_Down");;
        
        this._Btn_DrawCard1 = transform.Find("_Tsfm_Content/_Tsfm_Down/_Btn_DrawCard1").GetComponent<Button>();
        
        this._Img_BtnBg_DrawCard1 = transform.Find("_Tsfm_Content/_Tsfm_Down/_Btn_DrawCard1/_Img_BtnBg_DrawCard1").GetComponent<Image>();
        
        this._Img_BtnBg_DrawCard1_NotCant = transform.Find("_Tsfm_Content/_Tsfm_Down/_Btn_DrawCard1/_Img_BtnBg_DrawCard1_NotCant").GetComponent<Image>();
        
        this._Text_BtnName_DrawCard1 = transform.Find("_Tsfm_Content/_Tsfm_Down/_Btn_DrawCard1/_Text_BtnName_DrawCard1").GetComponent<Text>();
        
        this._Tsfm_NeedValue_DrawCard1 = transform.Find("_Tsfm_Content/_Tsfm_Down/_Btn_DrawCard1/_Tsfm_NeedValue_DrawCard1");;
        
        this._Text_NeedValue_DrawCard1 = transform.Find("_Tsfm_Content/_Tsfm_Down/_Btn_DrawCard1/_Tsfm_NeedValue_DrawCard1/_Text_NeedValue_DrawCard1").GetComponent<Text>();
        
        this._Btn_DrawCard10 = transform.Find("_Tsfm_Content/_Tsfm_Down/_Btn_DrawCard10").GetComponent<Button>();
        
        this._Img_BtnBg_DrawCard10 = transform.Find("_Tsfm_Content/_Tsfm_Down/_Btn_DrawCard10/_Img_BtnBg_DrawCard10").GetComponent<Image>();
        
        this._Img_BtnBg_DrawCard10_NotCant = transform.Find("_Tsfm_Content/_Tsfm_Down/_Btn_DrawCard10/_Img_BtnBg_DrawCard10_NotCant").GetComponent<Image>();
        
        this._Text_BtnName_DrawCard10 = transform.Find("_Tsfm_Content/_Tsfm_Down/_Btn_DrawCard10/_Text_BtnName_DrawCard10").GetComponent<Text>();
        
        this._Tsfm_NeedValue_DrawCard10 = transform.Find("_Tsfm_Content/_Tsfm_Down/_Btn_DrawCard10/_Tsfm_NeedValue_DrawCard10");;
        
        this._Text_NeedValue_DrawCard10 = transform.Find("_Tsfm_Content/_Tsfm_Down/_Btn_DrawCard10/_Tsfm_NeedValue_DrawCard10/_Text_NeedValue_DrawCard10").GetComponent<Text>();
    }
}
