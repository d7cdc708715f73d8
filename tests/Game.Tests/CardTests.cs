/*
 * Tests the card draw, reveal and collection windows on a fresh save. Tokens are granted through
 * ChapterManager.AddToken; draws happen either by clicking the draw buttons, which open the reveal
 * window that RevealAll taps through, or by calling CardManager directly. Prices checked are 80
 * tokens for one draw and 720 for ten, and a restart checks that drawn cards stay in the save.
 */
using System.Collections.Generic;
using System.Linq;
using Card;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class CardTests
{
    const string Draw = "UICanvas/Centre/_UIDrawACard";
    const string Draw1 = Draw + "/_Tsfm_Content/_Tsfm_Down/_Btn_DrawCard1";
    const string Draw10 = Draw + "/_Tsfm_Content/_Tsfm_Down/_Btn_DrawCard10";
    const string Show = "UICanvas/Centre/_UIGetCardShow";
    const string ShowContent = Show + "/_Tsfm_Content";
    const string Data = "UICanvas/Centre/_UICardData";
    const string DataLists = Data + "/_Tsfm_Centre/_ScrollRect_CardDatas/Viewport/_Tsfm_Content";

    static void GiveTokens(int number)
    {
        // AddToken takes the amount as a string, so the count is converted; the source is tagged
        // as Ads.
        ChapterManager.inst.AddToken(number.ToString(), CommonEnum.MT_source_GetDiamond.Ads);
    }

    static string Text(string path) => Game.Find<Text>(path).text;

    /// <summary> Clicks through the reveal of each drawn card; gives the "+N" of each. </summary>
    static List<string> RevealAll()
    {
        var got = new List<string>();
        // The reveal opens with an intro and shows its content within 3 s; each tap on the
        // background then moves on until the window closes after the last card.
        Game.RunUntil(() => Game.Find(ShowContent).activeSelf, 3);
        while (Game.Find(Show).activeSelf)
        {
            got.Add(Text(ShowContent + "/_Tsfm_GetNumber/_Text_GetNumber"));
            Game.Click(Show + "/Panel/_Btn_Bg");
        }
        return got;
    }

    [Fact]
    public void TheDrawButtonsSpendTheirTokensAndRevealTheDrawnCards()
    {
        Game.Boot();
        // 800 tokens pay for one ten-draw (720) and one single draw (80), leaving exactly 0.
        GiveTokens(800);
        UIManager.inst.OnOpen(UIType.UIDrawACard, UILayer.Centre);
        Game.Run(0.5f);

        Assert.Equal("Draw x 1", Text(Draw1 + "/_Text_BtnName_DrawCard1"));
        Assert.Equal("Draw x 10", Text(Draw10 + "/_Text_BtnName_DrawCard10"));
        Assert.Equal("720", Text(Draw10 + "/_Tsfm_NeedValue_DrawCard10/_Text_NeedValue_DrawCard10"));
        Game.Click(Draw10);
        Assert.Equal("80", ChapterManager.inst.GetToken);
        // Repeated cards are revealed once with their count, so the "+N" values, not the number of
        // reveals, add up to 10.
        Assert.Equal(10, RevealAll().Sum(got => int.Parse(got.TrimStart('+'))));
        // The 80 left is below 720, so the ten-draw button is disabled and its not-affordable
        // image shown.
        Assert.False(Game.Find<Button>(Draw10).enabled);
        Assert.True(Game.Find<Image>(Draw10 + "/_Img_BtnBg_DrawCard10_NotCant").enabled);

        Game.Click(Draw1);
        Assert.Equal("0", ChapterManager.inst.GetToken);
        Assert.Equal(new[] { "+1" }, RevealAll());
        Assert.False(Game.Find<Button>(Draw1).enabled);

        Game.Click(Draw + "/_Tsfm_Top/_Tsfm_TopLeft/_Btn_OpenCardDataUI");
        Assert.True(Game.Find(Data).activeSelf);
        Game.Click(Draw + "/_Tsfm_Top/_Btn_Close");
        Assert.False(Game.Find(Draw).activeSelf);
    }

    [Fact]
    public void WithTooFewTokensTheButtonIsOffAndADrawShowsTheTip()
    {
        Game.Boot();
        // 80 tokens are exactly one single draw.
        GiveTokens(80);
        UIManager.inst.OnOpen(UIType.UIDrawACard, UILayer.Centre);
        Game.Run(0.5f);
        // EventSystem.Click reports false because the ten-draw button cannot be pressed with 80
        // tokens.
        Assert.False(EventSystem.Click(Game.Find(Draw10)));

        // Tokens spent elsewhere while the window is open, as a visitor unlock does.
        ChapterManager.inst.MinusToken("1");
        // The single-draw button still takes the tap, as Game.Click asserts; the draw itself finds
        // 79 too few.
        Game.Click(Draw1);

        Assert.Equal("79", ChapterManager.inst.GetToken);
        Assert.Equal("Not enough diamonds!", Text("UICanvas/Top/_UITip/_Tsfm_Window/_Text_Content"));
        // Player.Find is used because Game.Find would assert; null means no reveal window was
        // created.
        Assert.Null(Player.Find(Show));
    }

    [Fact]
    public void TheRevealCarriesTheProgressIntoNewLevels()
    {
        Game.Boot();
        // card:1 needs 2 to unlock, then 2, 5, 8 ... per level: 10 copies give Lv.3 and 1 of 8.
        var card = new CardData("card:1");
        card.AddNumber(10);
        // Opening the reveal with a list of one card skips the draw.
        UIManager.inst.OnOpen(UIType.UIGetCardShow, UILayer.Centre, new List<CardData> { card });
        Game.Run(0.5f);
        Assert.False(Game.Find(ShowContent).activeSelf);
        Assert.True(Game.Find(Show + "/_Tsfm_Animation_1").activeSelf);
        // A tap during the intro neither shows nor skips a card.
        Game.Click(Show + "/Panel/_Btn_Bg");

        // Four seconds let the intro finish.
        Game.Run(4);
        Assert.True(Game.Find(ShowContent).activeInHierarchy);
        Assert.Equal("Housewife", Text(ShowContent + "/_Tsfm_Name/_Text_Name"));
        Assert.Equal("+10", Text(ShowContent + "/_Tsfm_GetNumber/_Text_GetNumber"));
        Assert.Equal("Lv.3", Text(ShowContent + "/_Tsfm_Level/_Text_CurLevel"));
        Assert.Equal("1/8", Text(ShowContent + "/_Tsfm_Level/Slider/_Text_CurNumberAndSum_Left"));
        Assert.Equal("4", Text(ShowContent + "/_Tsfm_Level/Slider/_Text_CurNumberAndSum_Right"));
        Assert.Equal("DISCIPLE", Text(ShowContent + "/_Tsfm_EarningsType/_Text_EarningsType"));
        Assert.True(Game.Find(ShowContent + "/_Anim_MainIcon/_Img_NewGet").activeSelf);
        // The card's 3D model is built under "Model To ICON" and rendered into the icon texture.
        Assert.True(Game.Find("Model To ICON/card_1ModelToIcon/card_1(Clone)/Base/card_Base_01(Clone)").activeSelf);

        Texture icon = Game.Find<RawImage>(ShowContent + "/_Anim_MainIcon/_RawImg_Model").texture;
        Game.Click(Show + "/Panel/_Btn_Bg");
        Assert.False(Game.Find(Show).activeSelf);
        Assert.Null(Player.Find("Model To ICON/card_1ModelToIcon"));
        // The texture was destroyed with the model; Unity's overloaded == treats a destroyed
        // object as null, which Assert.Null, checking the plain reference, would not.
        Assert.True(icon == null);
    }

    [Fact]
    public void TheCollectionListsEveryCardAndKeepsTheDrawsAfterARestart()
    {
        Game.Boot();
        GiveTokens(80);
        Assert.True(CardManager.inst.DrawACard_One(out CardData drawn, out _));
        Game.Restart();

        UIManager.inst.OnOpen(UIType.UICardData, UILayer.Centre);
        Game.Run(0.5f);
        Assert.Equal("0", ChapterManager.inst.GetToken);
        // Every card has a row: 6 consumers and 3 tutors.
        Assert.Equal(6, Game.Find(DataLists + "/_Tsfm_ConsumerList_Parent/_Tsfm_ConsumerList").transform.childCount);
        Assert.Equal(3, Game.Find(DataLists + "/_Tsfm_TutorList_Parent/_Tsfm_TutorList").transform.childCount);
        // A row sits in the list for its card type and is named by the card's soleID.
        string list = drawn.GetConfigData.cardType == "Tutor" ? "/_Tsfm_TutorList_Parent/_Tsfm_TutorList/" : "/_Tsfm_ConsumerList_Parent/_Tsfm_ConsumerList/";
        string row = DataLists + list + drawn.soleID;
        Assert.Equal(drawn.name, Text(row + "/_Text_Name"));
        // One copy is below the unlock need, so the card shows level 0 in gray.
        Assert.Equal("0", Text(row + "/LevelBg/_Text_Level"));
        Assert.Equal("1/" + drawn.GetConfigData.unlockNeedValue, Text(row + "/Slider/_Text_CurNumberAndSum_Left"));
        Assert.Equal("UIGray", Game.Find<RawImage>(row + "/_RawImg_Icon").material.name);

        Game.Click(row + "/_Btn_OnClick");
        Assert.Equal(drawn.name, Text("UICanvas/Centre/_UIShowACard/_Tsfm_Window/_Text_Name"));
        Assert.Equal("Locked", Text("UICanvas/Centre/_UIShowACard/_Tsfm_Window/_Text_Level"));
        Game.Click("UICanvas/Centre/_UIShowACard/_Tsfm_Window/_Btn_Close");
        Game.Click(Data + "/_Tsfm_Top/_Btn_Close");
        Game.Run(0.5f);
        Assert.False(Game.Find("UICanvas/Centre/_UIShowACard").activeSelf);
        Assert.False(Game.Find(Data).activeSelf);
    }

    [Fact]
    public void DrawsFollowTheCardWeights()
    {
        Game.Boot();
        // 43200 tokens pay for exactly 60 ten-draws.
        GiveTokens(720 * 60);
        var got = new Dictionary<string, int>();
        for (int i = 0; i < 60; i++)
        {
            Assert.True(CardManager.inst.DrawACard_More(out List<CardData> cards, out _));
            foreach (CardData card in cards)
            {
                // GetValueOrDefault starts each type at 0; getNumber adds all copies a card stood
                // for.
                got[card.GetConfigData.cardType] = got.GetValueOrDefault(card.GetConfigData.cardType) + card.getNumber;
            }
        }
        Assert.Equal("0", ChapterManager.inst.GetToken);
        // Tutor cards weigh 5 each against 10 for each consumer card: 15 of 75, 120 of 600 expected.
        Assert.Equal(600, got["Tutor"] + got["Consumer"]);
        // The 80 to 160 range allows random spread around the expected 120.
        Assert.InRange(got["Tutor"], 80, 160);
    }
}
