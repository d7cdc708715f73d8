/*
 * Drives the cultivate window on a fresh save and checks coins, cell texts and scene models after
 * each action. A test gives coins by writing Chapter.AddCoin, opens the window, picks a tab with
 * Tab, selects a cell with Select and presses the single action button, whose label and enabled
 * state follow the selected cell. Tabs 'a', 'b' and 'c' lead to the supply, decoration and
 * equipment cells as used here.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The cultivate window (opened from the main screen): supplies, decorations and equipment, driven by
/// its tabs, cells and action button. Coins and chapter levels are handed out through the chapter.
/// </summary>
public class CultivateTests
{
    const string W = "UICanvas/Centre/_UICultivateManager/_Tsfm_Window";
    const string Action = W + "/Top/_Btn_TopCommonBtn";

    /// <summary>
    /// Read through the singleton each time so it gives the current chapter after a restart.
    /// </summary>
    static ChapterControl Chapter => ChapterManager.inst.GetCurChapterControl;
    static decimal Coin => decimal.Parse(Chapter.GetCoin);

    static void Open() => Game.Click(Game.MainGame + "/_Tsfm_Down/_Btn_OpenCultivateUI");
    /// <summary>
    /// The letter names the toggle, so 'b' clicks "_Toggle_Bottom_b".
    /// </summary>
    static void Tab(char c) => Game.Click($"{W}/Bottom/BtnContainer/_Toggle_Bottom_{c}");
    /// <summary>
    /// Cells are named by item id inside the content object of their tab, e.g.
    /// ".../Viewport/Decoration/decoration:1.1".
    /// </summary>
    static string Cell(string tab, string id) => $"{W}/Middle/_ScrollRect_MiddleScrollView/Viewport/{tab}/{id}";
    static void Select(string tab, string id) => Game.Click(Cell(tab, id) + "/_Btn_OnClick");
    static string Text(string path) => Game.Find<Text>(path).text;
    static bool ActionEnabled => Game.Find<Button>(Action).enabled;

    [Fact]
    public void BuyingASupplyTakesItsPriceAndAddsOneToTheStock()
    {
        Game.Boot();
        // The AddCoin setter adds the amount rather than replacing the balance.
        Chapter.AddCoin = "1000";
        decimal coin = Coin;
        Open();

        // The supplies tab opens with shampoo selected, so the action buys it.
        Assert.Equal("Shampoo", Text(W + "/Top/_GO_TopShowItemDescription/_Text_TopShowItemName"));
        Assert.Equal("50", Text(Action + "/WashBathThings/CommonGet/BtnValue"));
        Game.Click(Action);

        Assert.Equal(coin - 50, Coin);
        // A supply's stock shows in its cell's Level text.
        Assert.Equal("1", Text(Cell("WashBathThings", "washbaththings:1") + "/_Btn_OnClick/_GO_Unlocked/Level/_Text_Level"));
    }

    [Fact]
    public void TheAdEntryGivesTenOfAnOpenSupplyUntilNoneHasRoom()
    {
        Game.Boot();
        // Two rounds: each closes the window within a second, shows the tips with 10 shampoo, and
        // is confirmed before the next.
        for (int i = 1; i <= 2; i++)
        {
            Open();
            Select("WashBathThings", "washbaththings:ads");
            Game.Click(Action);

            GameObject window = Game.Find("UICanvas/Centre/_UICultivateManager"), tips = Game.Find("UICanvas/Centre/_UICommonTips");
            Game.RunUntil(() => !window.activeSelf, 1);
            Assert.Equal("icon_xifashui", tips.transform.Find("_Tsfm_Window/_GO_WatchAdsGetWashBathThing/_Img_Icon").GetComponent<Image>().sprite.name);
            Assert.Equal("10", tips.transform.Find("_Tsfm_Window/_GO_WatchAdsGetWashBathThing/_Text_Number").GetComponent<Text>().text);
            Game.Click("UICanvas/Centre/_UICommonTips/_Tsfm_Window/_Btn_OnClick");
            Game.RunUntil(() => !tips.activeSelf, 1);
        }
        // Shampoo is full at 20 and the other supplies wait for higher chapter levels.
        Open();
        Select("WashBathThings", "washbaththings:1");
        Assert.False(Game.Find(Cell("WashBathThings", "washbaththings:2")).activeSelf);
        // Two rounds of 10 fill the stock of 20.
        Assert.Equal("20", Text(Cell("WashBathThings", "washbaththings:1") + "/_Btn_OnClick/_GO_Unlocked/Level/_Text_Level"));
        Assert.False(ActionEnabled);
        // With the stock full the button is off and labeled Max.
        Assert.Equal("Max", Text(Action + "/WashBathThings/CommonGet/BtnValue"));

        Select("WashBathThings", "washbaththings:ads");
        Game.Click(Action);
        // With no open supply below its limit, the ad entry only shows this tip.
        Assert.Equal("No bath supplies can be given right now!", Text("UICanvas/Top/_UITip/_Tsfm_Window/_Text_Content"));
    }

    [Fact]
    public void UnlockingADecorationTakesItsPriceAndPlacesItsModel()
    {
        Game.Boot();
        Chapter.AddCoin = "1000";
        decimal coin = Coin;
        Open();
        // Tab 'b' holds the decorations.
        Tab('b');

        // The potted plant is selected and previewed; the lantern waits for chapter level 2.
        Assert.True(Game.Find("Decoration-GameObject-Dic/decoration:1.1_UIShow").activeSelf);
        Assert.False(Game.Find(Cell("Decoration", "decoration:1.2")).activeSelf);
        Assert.Equal("200", Text(Action + "/Decoration/BtnValue"));
        Game.Click(Action);

        Assert.Equal(coin - 200, Coin);
        // After the purchase the placed model shows and its preview is hidden.
        Assert.True(Game.Find("Decoration-GameObject-Dic/decoration:1.1").activeSelf);
        Assert.False(Game.Find("Decoration-GameObject-Dic/decoration:1.1_UIShow").activeSelf);
        Assert.True(Game.Find(Cell("Decoration", "decoration:1.1") + "/_Btn_OnClick/_GO_Unlocked").activeSelf);
    }

    [Fact]
    public void UpgradingTheBathSwapsTheChapterModelForItsLevel()
    {
        Game.Boot();
        Chapter.AddCoin = "5000";
        decimal coin = Coin;
        Open();
        Tab('c');
        Select("Equipment", "Baths");
        // Costs of a thousand and more are shortened, so 1000 reads "1k" and 2000 "2k".
        Assert.Equal("1k", Text(Action + "/Equipment/BtnValue"));
        Game.Click(Action);

        Assert.Equal(coin - 1000, Coin);
        // The bath upgrade switches the chapter model: chapter:1.2 is enabled and chapter:1.1
        // disabled under the chapter object.
        Assert.Equal("chapter:1.2", Chapter.CurChapterModelID);
        Assert.True(Game.Find("chapter:1/chapter:1.2").activeSelf);
        Assert.False(Game.Find("chapter:1/chapter:1.1").activeSelf);
        Assert.Equal("Lv.2", Text(W + "/Top/_GO_TopShowItemIcon/_GO_TopShowItemIconLevel/_Text_TopShowItemLevel"));
        Assert.Equal("2k", Text(Action + "/Equipment/BtnValue"));
        // The larger model has room for a second shower, offered locked.
        Assert.True(Game.Find(Cell("Equipment", "device_1.3") + "/_Btn_OnClick/_GO_CanUnlock").activeSelf);
    }

    [Fact]
    public void AShowerUnlocksAndUpgradesToTheModelOfItsLevelAndKeepsItAfterARestart()
    {
        Game.Boot();
        Chapter.AddCoin = "5000";
        Open();
        Tab('c');
        Select("Equipment", "Baths");
        Game.Click(Action);
        // This shower cell only becomes available after the bath upgrade above.
        Select("Equipment", "device_1.3");
        Assert.True(Game.Find("Decoration-GameObject-Dic/device_1.3_UIShow").activeSelf);
        decimal coin = Coin;
        Game.Click(Action);

        // Unlocking costs 300 and registers the shower with ChargesManager.
        Assert.Equal(coin - 300, Coin);
        Assert.False(Game.Find("Decoration-GameObject-Dic/device_1.3_UIShow").activeSelf);
        Assert.True(ChargesManager.inst.GetChargesControl("chapter:1", "device_1.3", out ChargesControl shower));
        Assert.Equal("150", Text(Action + "/Equipment/BtnValue"));
        Game.Click(Action);

        // The level 1 to 2 upgrade adds 150, 450 spent in all; level 3 would cost 300.
        Assert.Equal(coin - 450, Coin);
        Assert.Equal("Lv.2", Text(W + "/Top/_GO_TopShowItemIcon/_GO_TopShowItemIconLevel/_Text_TopShowItemLevel"));
        Assert.Equal("300", Text(Action + "/Equipment/BtnValue"));
        // One second lets the device switch to its level 2 model.
        Game.Run(1);
        // Passing true also finds the component on an inactive object.
        DeviceCompent models = shower.GetTransform.GetComponentInChildren<DeviceCompent>(true);
        Assert.True(models.GetModel("PS_BoothWashe2_1").activeSelf);
        Assert.False(models.GetModel("PS_BoothWashe1_1").activeSelf);

        // Re-registered at start with the model of its saved level.
        Game.Restart();
        // The restart replaced the managers, so the shower is fetched again.
        Assert.True(ChargesManager.inst.GetChargesControl("chapter:1", "device_1.3", out shower));
        models = shower.GetTransform.GetComponentInChildren<DeviceCompent>(true);
        Assert.True(models.GetModel("PS_BoothWashe2_1").activeSelf);
        Assert.False(models.GetModel("PS_BoothWashe1_1").activeSelf);
    }

    [Fact]
    public void AShowerUpgradeNeedsCoinsThenTheChapterLevelAndStopsAtMax()
    {
        Game.Boot();
        Open();
        Tab('c');
        // The default shower at level 1 costs 150, more than the coins at start.
        Assert.True(Coin < 150);
        Assert.False(ActionEnabled);
        Assert.Equal("150", Text(Action + "/Equipment/BtnValue"));

        Chapter.AddCoin = "5000";
        Game.Click(Action);
        Game.Click(Action);
        // Levels above 2 wait for chapter level 2.
        Assert.False(ActionEnabled);
        // Debug_UpgradeLevel raises the chapter to level 2.
        Chapter.Debug_UpgradeLevel();
        // Switching to the supplies tab and back shows the equipment tab again, so the action
        // button is set up anew under the new chapter level.
        Tab('a');
        Tab('c');
        // Two more presses reach the top level.
        Game.Click(Action);
        Game.Click(Action);

        Assert.Equal("Max", Text(W + "/Top/_GO_TopShowItemIcon/_GO_TopShowItemIconLevel/_Text_TopShowItemLevel"));
        Assert.Equal("Max", Text(Action + "/Equipment/BtnValue"));
        Assert.False(ActionEnabled);
    }
}
