/*
 * Caches the guide overlay's widgets, found once by fixed paths under the root transform, for
 * UIGuide.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGuide_View
{
    public Image _Img_Bg;
    /// <summary>
    /// The whole narration group, kept as a GameObject so UIGuide can toggle it as one.
    /// </summary>
    public GameObject _GO_NarrateContetn;

    public Image _Img_NarrateContetnBg;
    public Text _Text_NarrateContetn;

    public Image _Img_Icon;

    public Text _Text_Close;

    public Button _Btn_OnClick;

    public UIGuide_View(Transform transform)
    {
        this._Img_Bg = transform.Find("_Img_Bg").GetComponent<Image>();
        this._GO_NarrateContetn = transform.Find("_GO_NarrateContetn").gameObject;
        this._Img_NarrateContetnBg = transform.Find("_GO_NarrateContetn/_Img_NarrateContetnBg").GetComponent<Image>();
        this._Text_NarrateContetn = transform.Find("_GO_NarrateContetn/_Img_NarrateContetnBg/_Text_NarrateContetn").GetComponent<Text>();
        this._Img_Icon = transform.Find("_GO_NarrateContetn/_Img_NarrateContetnBg/_Text_NarrateContetn/_Img_Icon").GetComponent<Image>();
        this._Text_Close = transform.Find("_GO_NarrateContetn/_Text_Close").GetComponent<Text>();

        // The click button sits at the root, outside the narration group, so it stays usable when
        // the bubble is hidden.
        this._Btn_OnClick = transform.Find("_Btn_OnClick").GetComponent<Button>();
    }
}
