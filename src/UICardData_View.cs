/*
 * Finds the card window's widgets by path under its root and exposes them as public fields for
 * UICardData. Both card sections live in the scroll view's content, each as a parent holding a
 * title and a list.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICardData_View
{
    public Transform _Tsfm_Down;
    public Transform _Tsfm_Centre;
    public ScrollRect _ScrollRect_CardDatas;
    public Transform _Tsfm_Content;
    /// <summary>
    /// Tutor section: the parent, the title bar, the title text, and the list that tutor rows are
    /// instantiated under.
    /// </summary>
    public Transform _Tsfm_TutorList_Parent;
    public Transform _Tsfm_TutorTitle;
    public Text _Text_TutorTitle;
    public Transform _Tsfm_TutorList;
    /// <summary>
    /// Consumer section, laid out like the tutor one; UICardData puts consumer rows into its list.
    /// </summary>
    public Transform _Tsfm_ConsumerList_Parent;
    public Transform _Tsfm_ConsumerTitle;
    public Text _Text_ConsumerTitle;
    public Transform _Tsfm_ConsumerList;
    public Transform _Tsfm_Top;
    public Transform _Tsfm_TopLeft;
    public Button _Btn_Close;

    public UICardData_View(Transform transform)
    {
        _Tsfm_Down = transform.Find("_Tsfm_Down");
        // _Tsfm_Centre is also the root whose child layout groups UICardData rebuilds after
        // refreshing the rows.
        _Tsfm_Centre = transform.Find("_Tsfm_Centre");
        _ScrollRect_CardDatas = transform.Find("_Tsfm_Centre/_ScrollRect_CardDatas").GetComponent<ScrollRect>();
        // Content sits inside the ScrollRect's Viewport, so both sections scroll together.
        _Tsfm_Content = transform.Find("_Tsfm_Centre/_ScrollRect_CardDatas/Viewport/_Tsfm_Content");
        _Tsfm_TutorList_Parent = transform.Find("_Tsfm_Centre/_ScrollRect_CardDatas/Viewport/_Tsfm_Content/_Tsfm_TutorList_Parent");
        _Tsfm_TutorTitle = transform.Find("_Tsfm_Centre/_ScrollRect_CardDatas/Viewport/_Tsfm_Content/_Tsfm_TutorList_Parent/_Tsfm_TutorTitle");
        _Text_TutorTitle = transform.Find("_Tsfm_Centre/_ScrollRect_CardDatas/Viewport/_Tsfm_Content/_Tsfm_TutorList_Parent/_Tsfm_TutorTitle/_Text_TutorTitle").GetComponent<Text>();
        _Tsfm_TutorList = transform.Find("_Tsfm_Centre/_ScrollRect_CardDatas/Viewport/_Tsfm_Content/_Tsfm_TutorList_Parent/_Tsfm_TutorList");
        _Tsfm_ConsumerList_Parent = transform.Find("_Tsfm_Centre/_ScrollRect_CardDatas/Viewport/_Tsfm_Content/_Tsfm_ConsumerList_Parent");
        _Tsfm_ConsumerTitle = transform.Find("_Tsfm_Centre/_ScrollRect_CardDatas/Viewport/_Tsfm_Content/_Tsfm_ConsumerList_Parent/_Tsfm_ConsumerTitle");
        _Text_ConsumerTitle = transform.Find("_Tsfm_Centre/_ScrollRect_CardDatas/Viewport/_Tsfm_Content/_Tsfm_ConsumerList_Parent/_Tsfm_ConsumerTitle/_Text_ConsumerTitle").GetComponent<Text>();
        _Tsfm_ConsumerList = transform.Find("_Tsfm_Centre/_ScrollRect_CardDatas/Viewport/_Tsfm_Content/_Tsfm_ConsumerList_Parent/_Tsfm_ConsumerList");
        _Tsfm_Top = transform.Find("_Tsfm_Top");
        _Tsfm_TopLeft = transform.Find("_Tsfm_Top/_Tsfm_TopLeft");
        // The close button sits directly under _Tsfm_Top, as a sibling of _Tsfm_TopLeft.
        _Btn_Close = transform.Find("_Tsfm_Top/_Btn_Close").GetComponent<Button>();
    }
}
