/*
 * Runs the card-draw window, which has a single-draw button, a multi-draw button, a close button
 * and a button that opens the card data window. Init localizes the labels and wires the buttons,
 * Open creates the card model shown in the raw image, and Close disposes of it. On Open and after
 * every successful draw, FlushBtnActive checks the fixed prices of 80 and 720 through
 * ChapterManager.IsUseToken and enables or greys out each draw button.
 */
using Actor_UnitName;
using AudioName;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Card;
public class UIDrawACard : UIBase
{
    UIDrawACard_View view;

    /// <summary>
    /// Created anew in each Open and killed in Close, so it exists only while the window is open.
    /// </summary>
    ModelToIcon_Card modelToIcon;
    public override void Close()
    {
        base.Close();
        modelToIcon?.Kill(); modelToIcon = null;
    }

    public override void Init(Transform transform, UIType uiType)
    {
        view = new UIDrawACard_View(transform);

        base.Init(transform, uiType);

        view._Text_BtnName_DrawCard1.text = SingletonTemplate<ConfigManager>.inst.GetLanguage("UIDrawACard_BtnName_Draw1");
        // The 10 in the localized label is replaced by the configured multi-draw count, so with a
        // count of 5 the label names a draw of 5.
        view._Text_BtnName_DrawCard10.text = SingletonTemplate<ConfigManager>.inst.GetLanguage("UIDrawACard_BtnName_Draw10").Replace("10", SingletonBehaviour<CardManager>.inst.GetDrawACardMoreNumber.ToString());
        view._Btn_Close.onClick.AddListener(delegate ()
        {
            Close();
        });
        view._Btn_OpenCardDataUI.onClick.AddListener(delegate ()
        {
            SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UICardData, UILayer.Centre, null);
        });
        view._Btn_DrawCard1.onClick.AddListener(delegate ()
        {
            // On success, the drawn card is shown in UIGetCardShow and the prices are checked
            // again. On failure, the param returned by the manager is passed to the tip window.
            if(SingletonBehaviour<CardManager>.inst.DrawACard_One(out CardData cardData,out object param))
            {
                SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UIGetCardShow, UILayer.Centre, new List<CardData>() { cardData });
                FlushBtnActive();
            }
            else
            {
                SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UITip, UILayer.Top, param);
            }
        });
        view._Btn_DrawCard10.onClick.AddListener(delegate ()
        {
            if (SingletonBehaviour<CardManager>.inst.DrawACard_More(out List< CardData > cardDataList, out object param))
            {
                SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UIGetCardShow, UILayer.Centre, cardDataList);
                FlushBtnActive();
            }
            else
            {
                SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UITip, UILayer.Top, param);
            }
        });
        // These shown prices have to match the strings checked in FlushBtnActive.
        view._Text_NeedValue_DrawCard1.text = "80";
        view._Text_NeedValue_DrawCard10.text = "720";
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override void Open(object param)
    {
        modelToIcon = new ModelToIcon_Card("card_Paper", view._RawImg_Icon, new Vector2(1000,1000), 1f);

        base.Open(param);
        FlushBtnActive();
    }

    /// <summary>
    /// For each draw button, enables the normal background and the button and hides the greyed
    /// background when the price can be paid, and does the reverse otherwise. Each property is
    /// written only when it changes.
    /// </summary>
    void FlushBtnActive()
    {
        bool isCan = SingletonBehaviour<ChapterManager>.inst.IsUseToken("80");
        if (view._Img_BtnBg_DrawCard1.enabled != isCan)
            view._Img_BtnBg_DrawCard1.enabled = isCan;
        if (view._Img_BtnBg_DrawCard1_NotCant.enabled == isCan)
            view._Img_BtnBg_DrawCard1_NotCant.enabled = !isCan;
        if (view._Btn_DrawCard1.enabled != isCan)
            view._Btn_DrawCard1.enabled = isCan;

        isCan = SingletonBehaviour<ChapterManager>.inst.IsUseToken("720");
        if (view._Img_BtnBg_DrawCard10.enabled != isCan)
            view._Img_BtnBg_DrawCard10.enabled = isCan;
        if (view._Img_BtnBg_DrawCard10_NotCant.enabled == isCan)
            view._Img_BtnBg_DrawCard10_NotCant.enabled = !isCan;
        if (view._Btn_DrawCard10.enabled != isCan)
            view._Btn_DrawCard10.enabled = isCan;
    }
}
