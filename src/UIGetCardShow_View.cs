/*
 * Resolves the card-reveal screen's widgets once, by fixed paths under the root transform, for
 * UIGetCardShow. There are three roots: the background button under Panel, _Tsfm_Content with the
 * card details, and _Tsfm_Animation_1 with the intro's paper image. UIGetCardShow shows either the
 * content or the intro, never both.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGetCardShow_View
{
    /// <summary>
    /// Tap target that advances to the next card; it sits under Panel rather than _Tsfm_Content, so
    /// hiding the content during the intro does not hide it.
    /// </summary>
    public Button _Btn_Bg;

    public Transform _Tsfm_Content;

    public Transform _Tsfm_EarningsType;
    public Text _Text_EarningsType;

    public Transform _Tsfm_Name;
    public Text _Text_Name;

    /// <summary>
    /// The model background, model image and new-card badge are children of this Animator's object,
    /// so toggling that object off and on also toggles them.
    /// </summary>
    public Animator _Anim_MainIcon;

    public Image _Img_ModelBg;
    public RawImage _RawImg_Model;

    public Image _Img_NewGet;
    public Text _Text_NewGet;

    public Transform _Tsfm_Level;
    public Text _Text_CurLevel;

    /// <summary>
    /// The fill image and both labels sit under a child named Slider: Left shows current/needed,
    /// Right the next level number.
    /// </summary>
    public Image _Img_SliderFill;
    public Text _Text_CurNumberAndSum_Left;
    public Text _Text_CurNumberAndSum_Right;

    public Transform _Tsfm_GetNumber;
    public Text _Text_GetNumber;

    /// <summary>
    /// Consumer and tutor groups share _Tsfm_Attribute; the consumer group holds two texts, the
    /// tutor group one.
    /// </summary>
    public Transform _Tsfm_Attribute;
    public Transform _Tsfm_Consumer;
    public Text _Text_Attribute_Consumer_1;
    public Text _Text_Attribute_Consumer_2;
    public Transform _Tsfm_Tutor;
    public Text _Text_Attribute_Tutor;

    /// <summary>
    /// Intro subtree; its paper image receives the ModelToIcon_Card output created in Open.
    /// </summary>
    public Transform _Tsfm_Animation_1;
    public RawImage _RawImg_Paper;

    /// <summary>
    /// A missing path makes GetComponent throw; the plain Transform fields would just hold null.
    /// </summary>
    public UIGetCardShow_View(Transform transform)
    {
        this._Btn_Bg = transform.Find("Panel/_Btn_Bg").GetComponent<Button>();
        this._Tsfm_Content = transform.Find("_Tsfm_Content");

        this._Tsfm_EarningsType = transform.Find("_Tsfm_Content/_Tsfm_EarningsType");
        this._Text_EarningsType = transform.Find("_Tsfm_Content/_Tsfm_EarningsType/_Text_EarningsType").GetComponent<Text>();

        this._Tsfm_Name = transform.Find("_Tsfm_Content/_Tsfm_Name");
        this._Text_Name = transform.Find("_Tsfm_Content/_Tsfm_Name/_Text_Name").GetComponent<Text>();

        this._Anim_MainIcon = transform.Find("_Tsfm_Content/_Anim_MainIcon").GetComponent<Animator>();
        this._Img_ModelBg = transform.Find("_Tsfm_Content/_Anim_MainIcon/_Img_ModelBg").GetComponent<Image>();
        this._RawImg_Model = transform.Find("_Tsfm_Content/_Anim_MainIcon/_RawImg_Model").GetComponent<RawImage>();

        this._Img_NewGet = transform.Find("_Tsfm_Content/_Anim_MainIcon/_Img_NewGet").GetComponent<Image>();
        this._Text_NewGet = transform.Find("_Tsfm_Content/_Anim_MainIcon/_Img_NewGet/_Text_NewGet").GetComponent<Text>();

        this._Tsfm_Level = transform.Find("_Tsfm_Content/_Tsfm_Level");
        this._Text_CurLevel = transform.Find("_Tsfm_Content/_Tsfm_Level/_Text_CurLevel").GetComponent<Text>();

        this._Img_SliderFill = transform.Find("_Tsfm_Content/_Tsfm_Level/Slider/_Img_SliderFill").GetComponent<Image>();
        this._Text_CurNumberAndSum_Left = transform.Find("_Tsfm_Content/_Tsfm_Level/Slider/_Text_CurNumberAndSum_Left").GetComponent<Text>();
        this._Text_CurNumberAndSum_Right = transform.Find("_Tsfm_Content/_Tsfm_Level/Slider/_Text_CurNumberAndSum_Right").GetComponent<Text>();

        this._Tsfm_GetNumber = transform.Find("_Tsfm_Content/_Tsfm_GetNumber");
        this._Text_GetNumber = transform.Find("_Tsfm_Content/_Tsfm_GetNumber/_Text_GetNumber").GetComponent<Text>();

        this._Tsfm_Attribute = transform.Find("_Tsfm_Content/_Tsfm_Attribute");
        this._Tsfm_Consumer = transform.Find("_Tsfm_Content/_Tsfm_Attribute/_Tsfm_Consumer");
        this._Text_Attribute_Consumer_1 = transform.Find("_Tsfm_Content/_Tsfm_Attribute/_Tsfm_Consumer/_Text_Attribute_Consumer_1").GetComponent<Text>();
        this._Text_Attribute_Consumer_2 = transform.Find("_Tsfm_Content/_Tsfm_Attribute/_Tsfm_Consumer/_Text_Attribute_Consumer_2").GetComponent<Text>();
        this._Tsfm_Tutor = transform.Find("_Tsfm_Content/_Tsfm_Attribute/_Tsfm_Tutor");
        this._Text_Attribute_Tutor = transform.Find("_Tsfm_Content/_Tsfm_Attribute/_Tsfm_Tutor/_Text_Attribute_Tutor").GetComponent<Text>();

        this._Tsfm_Animation_1 = transform.Find("_Tsfm_Animation_1");
        this._RawImg_Paper = transform.Find("_Tsfm_Animation_1/_RawImg_Paper").GetComponent<RawImage>();
    }
}
