/*
 * Tests the main screen's buttons on a fresh save: tapping fills the create bar, the watch-ads
 * button runs visitor creation after a confirm, and the not-yet buttons show a tip. Visitors are
 * counted as children of the ConsumerManager object, which holds one at boot.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainScreenButtonTests
{
    const string Down = Game.MainGame + "/_Tsfm_Down";
    const string Create = Down + "/_Tsfm_CreatePlayer/_Btn_CreatePlayer";
    const string WatchAds = Down + "/_Btn_WatchAdsCreateActor";
    const string Tips = "UICanvas/Centre/_UICommonTips";
    const string Tip = "UICanvas/Top/_UITip";

    static int Visitors => Game.Find("ConsumerManager").transform.childCount;

    [Fact]
    public void EachTapFillsTheBarAndTheFourteenthCreatesAVisitor()
    {
        Game.Boot();
        Image bar = Game.Find<Image>(Down + "/_Tsfm_CreatePlayer/CreatePlayerBar/_Img_CreatePlayerBar");

        // Thirteen taps fill 13/14 of the bar with no new visitor; the fourteenth empties it and
        // creates consumer:2.
        for (int i = 0; i < 13; i++)
        {
            Game.Click(Create);
        }
        // Compared to 3 decimal places, as the fill is a float.
        Assert.Equal(13f / 14, bar.fillAmount, 3);
        Assert.Equal(1, Visitors);

        Game.Click(Create);
        Assert.Equal(0, bar.fillAmount);
        Assert.True(Game.Find("ConsumerManager/consumer:2").activeSelf);
    }

    [Fact]
    public void AWatchedVideoCreatesVisitorsUntilNoneFitsThenGivesTheButtonsBackAndPausesWhileTheScreenIsClosed()
    {
        Game.Boot();
        int videos = WJUtils.RewardVideosShown;

        Game.Click(WatchAds);
        Assert.Contains("10", Game.Find<Text>(Tips + "/_Tsfm_Window/_GO_Common/_Text_Content").text);
        // Back closes the tips without playing a video.
        Game.Click(Tips + "/_Tsfm_Window/_Btn_Back");
        Game.Run(0.5f);
        Assert.False(Game.Find(Tips).activeSelf);
        Assert.Equal(videos, WJUtils.RewardVideosShown);

        Game.Click(WatchAds);
        // Confirming plays one video and turns both buttons off while visitors are created.
        Game.Click(Tips + "/_Tsfm_Window/_Btn_OnClick");
        Assert.Equal(videos + 1, WJUtils.RewardVideosShown);
        Assert.False(Game.Find<Button>(Create).enabled || Game.Find<Button>(WatchAds).enabled);
        Assert.True(Game.Find(Create + "/_GO_BtnCreatePlayer_Gray").activeSelf);

        // Closing the screen pauses the run; opening it again goes on with it.
        UIManager.inst.OnClose(UIType.UIMainGame);
        // Three seconds with the screen closed add no visitor.
        Game.Run(3);
        Assert.Equal(1, Visitors);
        UIManager.inst.OnOpen(UIType.UIMainGame, UILayer.Bottom);
        Game.Run(0.5f);
        Assert.False(Game.Find(Tips).activeSelf);

        // Two devices and three queue places: four more visitors fit, the fifth ends the run.
        Game.RunUntil(() => Game.Find<Button>(Create).enabled, 10);
        Assert.Equal(5, Visitors);
        Assert.True(Game.Find<Button>(WatchAds).enabled);
        Assert.False(Game.Find(WatchAds + "/_GO_BtnWatchAdsCreateActor_Gray").activeSelf);
    }

    [Fact]
    public void TheActorAndAddButtonsShowTheNotYetTipWhichClosesByItselfOrOnATap()
    {
        Game.Boot();

        // The tip text is language key 1; it closes by itself within 2 s.
        Game.Click(Game.MainGame + "/_Tsfm_Top/Container/_Btn_ActorManager");
        Assert.Equal(ConfigManager.inst.GetLanguage("1"), Game.Find<Text>(Tip + "/_Tsfm_Window/_Text_Content").text);
        Game.Run(2);
        Assert.False(Game.Find(Tip).activeSelf);

        Game.Click(Game.MainGame + "/_Tsfm_Top/Container/_GO_TopContainerMiddle/_Btn_TopMiddle_AddBtn");
        Assert.True(Game.Find(Tip).activeSelf);
        // The second tip is closed by tapping its close button instead.
        Game.Click(Tip + "/_Btn_Close");
        Game.Run(0.5f);
        Assert.False(Game.Find(Tip).activeSelf);
    }
}
