/*
 * Holds references to the world-map panel's background, scroll content, title, back button and top
 * and bottom sections. They are found by path under the root transform during construction, and a
 * GetComponent call on a missing path throws there.
 */
using UnityEngine;
using UnityEngine.UI;
using UP.UP_Game;

public class UIWorldMap_View
{
    public UnityEngine.UI.Image _Img_Bg;

    public UnityEngine.Transform _Tsfm_Window;

    public UnityEngine.Transform _Tsfm_Content;

    public UnityEngine.Transform _Tsfm_Top;

    public UnityEngine.UI.Text _Text_Title;

    public UnityEngine.UI.Button _Btn_Back;

    public UnityEngine.Transform _Tsfm_Down;


    public UIWorldMap_View(UnityEngine.Transform transform)
    {
        _Img_Bg = transform.Find("_Img_Bg").GetComponent<Image>();
        _Tsfm_Window = transform.Find("_Tsfm_Window");
        _Tsfm_Content = transform.Find("_Tsfm_Window/ScrollViewContent/Viewport/_Tsfm_Content");
        _Tsfm_Top = transform.Find("_Tsfm_Window/_Tsfm_Top");
        _Text_Title = transform.Find("_Tsfm_Window/_Tsfm_Top/_Text_Title").GetComponent<Text>();
        _Btn_Back = transform.Find("_Tsfm_Window/_Tsfm_Top/_Btn_Back").GetComponent<Button>();
        _Tsfm_Down = transform.Find("_Tsfm_Window/_Tsfm_Down");

    }
}
