/*
 * Overlay window for one guide step: Open takes a UIGuideInfo, shows the narration bubble only for
 * a non-empty description, shows _Img_Bg when showMask is set, and routes its button to the step's
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary> 这个类代表着某一张各个步骤用到的界面  </summary>
public class UIGuide : UIBase
{
    private UIGuide_View view;

    public override void Init(Transform transform, UIType uiType)
    {
        this.view = new UIGuide_View(transform);
        base.Init(transform, uiType);
    }

    public override void Close()
    {
        base.Close();
    }

    public override void Open(object guideInfo)
    {
        base.Open(guideInfo);
        var info = guideInfo as UIGuideInfo;

        bool value = !string.IsNullOrEmpty(info.description);
        if (this.view._GO_NarrateContetn.activeSelf != value)
        {
            this.view._GO_NarrateContetn.SetActive(value);
        }
        if (value)
        {
            this.view._Text_NarrateContetn.text = info.description;
            // Called after the text is set so the bubble background's layout is rebuilt for the
            // new description.
            AuHelper.ForceRebuildLayoutImmediate(this.view._Img_NarrateContetnBg.transform);
        }

        if (this.view._Img_Bg.gameObject.activeSelf != info.showMask)
        {
            this.view._Img_Bg.gameObject.SetActive(info.showMask);
        }

        // Clearing first means only the latest step's callback fires when the window is reused
        // across steps.
        this.view._Btn_OnClick.onClick.RemoveAllListeners();
        this.view._Btn_OnClick.onClick.AddListener(() => {
            info?.callBack?.Invoke(null);
        });
    }
}

/// <summary>
/// Input for UIGuide.Open: the callback run on click, the narration text, and whether _Img_Bg is
/// shown.
/// </summary>
public class UIGuideInfo
{
    public Handler callBack;
    public string description;
    public bool showMask;
}
