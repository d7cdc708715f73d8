using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short message over the game. It shows the text it is opened with (null shows "not available
/// yet") and closes itself after showTime seconds or on a tap anywhere.
/// </summary>
public class UITip : UIBase
{
    private const float showTime = 1.5f;

    private Text _Text_Content;
    private float closeTime;
    private bool isShow;

    public override void Init(Transform transform, UIType uiType)
    {
        base.Init(transform, uiType);
        _Text_Content = transform.Find("_Tsfm_Window/_Text_Content").GetComponent<Text>();
        transform.Find("_Btn_Close").GetComponent<Button>().onClick.AddListener(Close);
    }

    public override void Open(object param)
    {
        base.Open(param);
        _Text_Content.text = param == null ? ConfigManager.inst.GetLanguage("1") : param.ToString();
        closeTime = Time.time + showTime;
        isShow = true;
    }

    public override void OnUpdate()
    {
        if (isShow && Time.time >= closeTime)
        {
            Close();
        }
    }

    /// <summary>
    /// Closes once: a tap and the timer may both ask for it.
    /// </summary>
    public override void Close()
    {
        if (!isShow)
            return;
        isShow = false;
        base.Close();
    }
}
