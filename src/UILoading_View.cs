/*
 * Looks up the loading panel's parent rect, two bar images and message text under the Pop node; a
 * wrong path makes Find return null and GetComponent throw.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILoading_View
{
    public RectTransform _Rect_Parent;
    public Image _Img_bg;
    public Image _Img_pro;
    public Text _Text_Message;

    public UILoading_View(Transform transform)
    {
        _Rect_Parent = transform.Find("Pop/_Rect_Parent").GetComponent<RectTransform>();
        _Img_bg = transform.Find("Pop/_Rect_Parent/_Img_bg").GetComponent<Image>();
        _Img_pro = transform.Find("Pop/_Rect_Parent/_Img_pro").GetComponent<Image>();
        _Text_Message = transform.Find("Pop/_Text_Message").GetComponent<Text>();
    }
}
