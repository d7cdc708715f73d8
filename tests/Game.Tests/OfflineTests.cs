/*
 * Checks the offline earnings pop-ups. Each test boots the game, then Away fakes an absence by
 * moving the current chapter's saved start time back before focus returns, and Click measures how
 * much coin one button press added. Both the default window and the draw-card window are driven
 * this way: setting the A/B group to B switches to the draw-card window. The tests check plain,
 * tripled and diamond-paid payouts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OfflineTests
{
    const string Pop = "UICanvas/Centre/_UIOfflineEarningsPopWindow";
    const string DrawCard = "UICanvas/Centre/_UIOfflineEarningsPopWindowDrawCard";

    static ChapterControl Chapter => ChapterManager.inst.GetCurChapterControl;
    static decimal Coin => decimal.Parse(Chapter.GetCoin);

    /// <summary> Focus lost, the saved start moved back by the seconds, focus regained; gives the capped (60 s) earnings. </summary>
    static decimal Away(int seconds)
    {
        Player.SendFocus(false);
        string key = "OfflinEarningTime" + Chapter.soleID;
        // Losing focus must have written this key, so the test fails here rather than rewinding a
        // value that is missing.
        Assert.True(DataManager.inst.GetData(key, out string start));
        DataManager.inst.SaveData(key, DateTime.Parse(start).AddSeconds(-seconds).ToString());
        Player.SendFocus(true);
        // The expected payout is the 60-second cap whatever the absence was: an output of 10 gives
        // 10 × 0.05 × 60 = 30.
        decimal earned = decimal.Parse(Chapter.GetOutput) * 0.05m * 60;
        Game.Run(0.5f);
        return earned;
    }

    /// <summary> Clicks and gives the coins the click added (visitors pay too as frames run), then lets the window close. </summary>
    static decimal Click(string path, bool clickable = true)
    {
        // Coin is read just before and just after the click, before any frame runs, so visitor
        // payments made during the following half second are left out of the result.
        decimal coin = Coin;
        // EventSystem.Click returns whether the object took the click. The draw-card diamond
        // button is expected to refuse it while no tokens are held.
        Assert.Equal(clickable, UnityEngine.EventSystems.EventSystem.Click(Game.Find(path)));
        coin = Coin - coin;
        Game.Run(0.5f);
        return coin;
    }

    [Fact]
    public void ComingBackAfterFiveMinutesOpensThePopUpWithTheCappedEarnings()
    {
        Game.Boot();
        decimal earned = Away(400);

        Assert.True(Game.Find(Pop).activeSelf);
        Assert.Equal("+ " + AuHelper.TryStringToString(earned.ToString()), Game.Find<Text>(Pop + "/_Tsfm_Window/_Btn_CommonGetCoin/_Text_CommonGetCoin").text);
        Assert.Equal(earned, Click(Pop + "/_Tsfm_Window/_Btn_CommonGetCoin"));
        Assert.False(Game.Find(Pop).activeSelf);
    }

    [Fact]
    public void AnAbsenceUnderFiveMinutesPaysNothing()
    {
        Game.Boot();
        // 290 seconds stays under the threshold, so the window is never created at all.
        Away(290);

        Assert.Null(Player.Find(Pop));
    }

    [Fact]
    public void BackPaysOnceAndTheVideoThreeTimes()
    {
        Game.Boot();
        decimal earned = Away(400);
        Assert.Equal(earned, Click(Pop + "/_Tsfm_Window/_Btn_Back"));
        Assert.False(Game.Find(Pop).activeSelf);

        int videos = WJUtils.RewardVideosShown;
        earned = Away(400);
        Assert.Equal(3 * earned, Click(Pop + "/_Tsfm_Window/_Btn_ADsGetCoin"));
        // The tripled payout counts exactly one more reward video.
        Assert.Equal(videos + 1, WJUtils.RewardVideosShown);
        Assert.False(Game.Find(Pop).activeSelf);
    }

    [Fact]
    public void TheDrawCardVariantPaysByItsButtons()
    {
        Game.Boot();
        // Group B switches the offline pop-up to the draw-card variant.
        AbTest.SaveData_AbTestType(ABTestType.B);

        decimal earned = Away(400);
        Click(DrawCard + "/_Tsfm_Top/_Btn_DiamondGetCoin", false);
        Assert.Equal(earned, Click(DrawCard + "/_Btn_CommonGetCoin"));
        Assert.False(Game.Find(DrawCard).activeSelf);

        earned = Away(400);
        Assert.Equal(3 * earned, Click(DrawCard + "/_Tsfm_Top/_Btn_ADsGetCoin"));

        earned = Away(400);
        Assert.Equal(earned, Click(DrawCard + "/_Tsfm_Down/ImageDescribe_Tutor/_Btn_GetTutor"));
        Assert.True(Game.Find("UICanvas/Centre/_UIShowOfflineData").activeSelf);
        Click("UICanvas/Centre/_UIShowOfflineData/_Tsfm_Window/_Btn_Close");
        Assert.False(Game.Find("UICanvas/Centre/_UIShowOfflineData").activeSelf);

        // With 20 tokens the diamond button takes the click, and its tripled payout leaves the
        // token balance at 0.
        ChapterManager.inst.AddToken("20", CommonEnum.MT_source_GetDiamond.Gift);
        earned = Away(400);
        Assert.Equal(3 * earned, Click(DrawCard + "/_Tsfm_Top/_Btn_DiamondGetCoin"));
        Assert.Equal("0", ChapterManager.inst.GetToken);
    }
}
