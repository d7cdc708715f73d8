/*
 * Drives the ad offers as a player would and checks their phases, rewards and windows. Each test
 * boots a fresh save through Game, then either waits for an offer's button on the main screen and
 * presses watch in the tips window, or calls the item and the ad manager directly. Timing after a
 * restart is tested by rewriting the saved activation date in RestartActivatedAgo, from which the
 * item rebuilds its phase when the game starts again. All runs use fixed 1/30 s frames, so seconds
 * given to Run and RunUntil are game time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests
{
    /// <summary>
    /// Looks the item up through AdsManager.inst on every call; a restart starts the engine anew,
    /// so a reference kept from before it belongs to the old run and must be fetched again, as the
    /// tests do with the value returned by RestartActivatedAgo.
    /// </summary>
    static AdsItemBase Item(AdsType type) => AdsManager.inst.GetAdsControlDic[type];

    /// <summary> Restarts as if the item had been activated the given seconds ago. </summary>
    static AdsItemBase RestartActivatedAgo(AdsType type, double seconds)
    {
        // The date is written before Restart because the restart reloads from the same save
        // folder; 80 seconds brings ExpUp back Active with 10 of its 90 s left, while 1000 puts it
        // past both phases.
        DataManager.inst.SaveData(Item(type).GetLocalDataKey_ActiveDate, DateTime.Now.AddSeconds(-seconds).ToString());
        Game.Restart();
        return Item(type);
    }

    /// <summary>
    /// The chapter keeps coins as a string, so this parses it to decimal for arithmetic
    /// comparisons.
    /// </summary>
    static decimal Coin => decimal.Parse(ChapterManager.inst.GetCurChapterControl.GetCoin);

    /// <summary>
    /// Ends with the item prefix; the AdsType name is appended, so Offers + AdsType.ExpUp ends in
    /// "AdsItem_ExpUp".
    /// </summary>
    const string Offers = Game.MainGame + "/_Tsfm_Top/_Tsfm_TopRightADs/AdsItem_";
    const string Window = "UICanvas/Centre/_UIAdsTips/_Tsfm_Window";

    /// <summary> Waits for the item's offer on the main screen and taps it, as the player does. </summary>
    static void TapOffer(AdsType type, float within)
    {
        // RunUntil tests the condition before any frame, so a within of 0 passes only when the
        // offer is already visible and fails at once otherwise.
        Game.RunUntil(() => Game.Find(Offers + type).activeSelf, within);
        Game.Click(Offers + type + "/btnParent/_Btn_UIAds_Type1");
    }

    [Fact]
    public void TheExpOfferDoublesExperienceWhileActiveAndKeepsItsPhaseAcrossARestart()
    {
        Game.Boot();
        AdsItemBase item = Item(AdsType.ExpUp);
        // A new install leaves ExpUp in Start, before its offer shows; the tap below waits up to
        // 60 s for it.
        Assert.Equal(AdsState.Start, item.state);
        TapOffer(AdsType.ExpUp, 60);
        Game.Click(Window + "/_Btn_BtnWatch");
        Assert.Equal(AdsState.Active, item.state);
        Assert.False(Game.Find(Offers + "ExpUp").activeSelf);
        ChapterControl chapter = ChapterManager.inst.GetCurChapterControl;
        decimal exp = decimal.Parse(chapter.GetExp);
        // Adding 1 experience adds 2 while the offer is active.
        chapter.AddExp = "1";
        Assert.Equal(exp + 2, decimal.Parse(chapter.GetExp));

        // Restarted with 10 of its 90 active seconds left: the rest runs, then the 90 s cool-down.
        item = RestartActivatedAgo(AdsType.ExpUp, 80);
        Assert.Equal(AdsState.Active, item.state);
        // The restart itself runs 3 s, leaving about 7 of the 10 active seconds, so the switch to
        // CD must come within 8.
        Game.RunUntil(() => item.state == AdsState.CD, 8);
        chapter = ChapterManager.inst.GetCurChapterControl;
        exp = decimal.Parse(chapter.GetExp);
        chapter.AddExp = "1";
        // In the cool-down the same call adds only 1.
        Assert.Equal(exp + 1, decimal.Parse(chapter.GetExp));
        // 85 s after CD began is still short of the 90 s cool-down; the tap below then expects the
        // offer back within 6 more seconds.
        Game.Run(85);
        Assert.Equal(AdsState.CD, item.state);
        Assert.False(Game.Find(Offers + "ExpUp").activeSelf);
        TapOffer(AdsType.ExpUp, 6);

        // Restarted with 10 s of the cool-down left (the restart runs 3 s).
        item = RestartActivatedAgo(AdsType.ExpUp, 170);
        // 170 s is the 90 active plus 80 of cool-down, leaving 10; the 3 s restart and these 5
        // leave 2, so CD still holds and Show must come within 3.
        Game.Run(5);
        Assert.Equal(AdsState.CD, item.state);
        Game.RunUntil(() => item.state == AdsState.Show, 3);

        // An unreadable saved view count reads as none; the offer still works.
        DataManager.inst.SaveData(item.GetLocalDataKey_WatchNumber, "x");
        item = RestartActivatedAgo(AdsType.ExpUp, 1000);
        Assert.Equal(0, item.GetWatchNumber);
        // Past both phases, the offer is up at once or within a second.
        TapOffer(AdsType.ExpUp, 1);
        Game.Click(Window + "/_Btn_BtnWatch");
        Assert.Equal(AdsState.Active, item.state);
    }

    /// <summary> The speed-up effects and emojis shown over the devices. </summary>
    static int ShownOverDevices(string name)
    {
        // Counts the active transforms under ChargesManager that are either a speed-up effect
        // clone or carry a T/EmojiSprite child, keeping those whose name starts with the prefix:
        // "effect_TouchSpeedUp" counts effects, "device" counts devices showing an emoji.
        int count = 0;
        foreach (Transform t in Game.Find("ChargesManager").GetComponentsInChildren<Transform>())
        {
            if ((t.name == "effect_TouchSpeedUp(Clone)" || t.Find("T/EmojiSprite")) && t.name.StartsWith(name))
            {
                count++;
            }
        }
        return count;
    }

    [Fact]
    public void SpeedUpKeepsTheDevicesInUseSpeedingAndShowingEmojisWhileActive()
    {
        Game.Boot();
        AdsItemBase item = Item(AdsType.SpeedUp);
        TapOffer(AdsType.SpeedUp, 60);
        Assert.Equal(0, ShownOverDevices("effect_TouchSpeedUp"));

        // A device shows them once a visitor is using it.
        Game.Click(Window + "/_Btn_BtnWatch");
        // Up to 20 s, since a visitor must first reach a device before both kinds appear.
        Game.RunUntil(() => ShownOverDevices("effect_TouchSpeedUp") > 0 && ShownOverDevices("device") > 0, 20);

        // The devices are touched once a 0.4 s loop, not every frame: a second sees a few touches, not 30.
        var touches = new HashSet<double>();
        // 30 frames of 1/30 s make one second; the set keeps each distinct CurTime of the timers
        // whose key ends in "timeKeyToucheSpeedUp", so a timer restarting every 0.4 s yields 2 to
        // 4 values, while a touch every frame could give up to 30.
        for (int i = 0; i < 30; i++)
        {
            Game.Run(Game.FrameTime);
            touches.UnionWith(TimeHelper.inst.GetTimers.FindAll(t => t.Key.EndsWith("timeKeyToucheSpeedUp")).ConvertAll(t => t.CurTime));
        }
        Assert.InRange(touches.Count, 2, 4);

        // The speed-up lasts 90 s, so CD must come within that.
        Game.RunUntil(() => item.state == AdsState.CD, 90);
        // Three more seconds give the effects and emojis time to be removed.
        Game.Run(3);
        Assert.Equal(0, ShownOverDevices("effect_TouchSpeedUp"));
        Assert.Equal(0, ShownOverDevices("device"));
    }

    [Fact]
    public void GiftBagDoublesVisitorOutputWhileActiveAndPaysItsTokensEveryFiveViews()
    {
        Game.Boot();
        var gift = (AdsItem_GiftBag)Item(AdsType.GiftBag);
        // Output must be positive, or doubling zero would pass the check below trivially.
        decimal output = ConsumerManager.inst.GetAllOutput;
        Assert.True(output > 0);

        // Activates directly for 7200 s, skipping the offer window.
        gift.OnActive(2 * 60 * 60, null);
        Assert.Equal(AdsState.Active, gift.state);
        Assert.Equal(2 * output, ConsumerManager.inst.GetAllOutput);

        decimal token = decimal.Parse(ChapterManager.inst.GetToken);
        // Each of the first five checks runs before its view is added, so the reward opens exactly
        // on the fifth view.
        for (int i = 0; i < 5; i++)
        {
            Assert.False(gift.IsCanGetReward_WatchNumber);
            gift.OnAddNumber_WatchNumber();
        }
        Assert.True(gift.IsCanGetReward_WatchNumber);
        gift.GetReward_WatchNumber();
        // Claiming pays 50 tokens and closes the reward until the next five views.
        Assert.Equal(token + 50, decimal.Parse(ChapterManager.inst.GetToken));
        Assert.False(gift.IsCanGetReward_WatchNumber);

        // A cool-down that ended while the game was closed starts a new round of views; views of
        // that round are kept over the next restart.
        DataManager.inst.SaveData(gift.GetLocalDataKey_WatchMaxNumber_Date, DateTime.Now.AddDays(-2).ToString());
        // With the round date two days back, the restart finds the cool-down over and starts a
        // round with zero views.
        Game.Restart();
        gift = (AdsItem_GiftBag)Item(AdsType.GiftBag);
        Assert.Equal(0, gift.GetWatchNumber);
        Assert.False(gift.IsCanGetReward_WatchNumber);
        gift.OnAddNumber_WatchNumber();
        Game.Restart();
        Assert.Equal(1, Item(AdsType.GiftBag).GetWatchNumber);
    }

    [Fact]
    public void TheCoinOfferShowsItsRewardAndWatchingPaysItOnceWhileTheOthersCloseUnwatched()
    {
        Game.Boot();
        var item = (AdsItem_DirectGetCoinOrToken)Item(AdsType.DirectGetCoinOrToken);
        Assert.False(Game.Find(Offers + "DirectGetCoinOrToken").activeSelf);
        TapOffer(AdsType.DirectGetCoinOrToken, 30);
        // The expected reward is the chapter output times 300; an output of 2 would show "600".
        decimal reward = decimal.Parse(ChapterManager.inst.GetCurChapterControl.GetOutput) * 300;
        Assert.Equal(ConfigManager.inst.GetLanguage("58"), Game.Find<Text>(Window + "/_Text_Title").text);
        Assert.Equal(ConfigManager.inst.GetLanguage("55"), Game.Find<Text>(Window + "/_Text_AdsContent").text);
        Assert.Equal("icon_guanggao1", Game.Find<Image>(Window + "/_Img_ContentIcon").sprite.name);
        Assert.Equal("icon_jinbi", Game.Find<Image>(Window + "/Container/_Tsfm_AdsItem1/GameObject/_Img_GetTypeIcon").sprite.name);
        Assert.Equal(ConfigManager.inst.GetLanguage("64"), Game.Find<Text>(Window + "/Container/_Tsfm_AdsItem1/_Text_GetTypeName_AdsItem1").text);
        Assert.Equal(reward.ToString(), Game.Find<Text>(Window + "/Container/_Tsfm_AdsItem1/GameObject/_Text_GetValue_AdsItem1").text);
        // The second row, used for durations, stays hidden for a coin reward.
        Assert.False(Game.Find(Window + "/Container/_Tsfm_AdsItem2").activeSelf);

        // With no video loaded the player gets the tip and nothing is paid.
        decimal coin = Coin;
        // finally restores AdsReady even when an assert fails, so the watch below and later tests
        // find a video ready.
        WJUtils.AdsReady = false;
        try
        {
            Game.Click(Window + "/_Btn_BtnWatch");
            Assert.True(Game.Find("UICanvas/Top/_UITip").activeSelf);
            Assert.Equal(ConfigManager.inst.GetLanguage("62"), Game.Find<Text>("UICanvas/Top/_UITip/_Tsfm_Window/_Text_Content").text);
            Assert.Equal(coin, Coin);
            // A failed watch leaves the item in Show, ready to try again.
            Assert.Equal(AdsState.Show, item.state);
        }
        finally
        {
            WJUtils.AdsReady = true;
        }

        Game.Click(Window + "/_Btn_BtnWatch");
        Assert.Equal(coin + reward, Coin);
        Game.Run(0.5f);
        Assert.False(Game.Find("UICanvas/Centre/_UIAdsTips").activeSelf);
        Assert.Equal(AdsState.CD, item.state);
        Assert.False(Game.Find(Offers + "DirectGetCoinOrToken").activeSelf);
        // 55 s into the cool-down the offer is still hidden; TapOffer then expects it within 6
        // more.
        Game.Run(55);
        Assert.False(Game.Find(Offers + "DirectGetCoinOrToken").activeSelf);
        TapOffer(AdsType.DirectGetCoinOrToken, 6);
        Game.Click(Window + "/_Btn_Back");

        // The speed-up offer shows its duration instead; Cancel and Back close without watching.
        TapOffer(AdsType.SpeedUp, 1);
        Assert.True(Game.Find(Window + "/Container/_Tsfm_AdsItem2").activeSelf);
        // The duration text is language key 65 formatted with the 90 s length.
        Assert.Equal(string.Format(ConfigManager.inst.GetLanguage("65"), "90"), Game.Find<Text>(Window + "/Container/_Tsfm_AdsItem2/_Text_GetTypeValue_AdsItem2").text);
        Game.Click(Window + "/_Btn_Cancel");
        Game.Run(0.5f);
        Assert.False(Game.Find("UICanvas/Centre/_UIAdsTips").activeSelf);
        // Within 0: the offer stays visible after Cancel, so it must be tappable at once.
        TapOffer(AdsType.SpeedUp, 0);
        Game.Click(Window + "/_Btn_Back");
        Game.Run(0.5f);
        Assert.False(Game.Find("UICanvas/Centre/_UIAdsTips").activeSelf);
        Assert.Equal(AdsState.Show, Item(AdsType.SpeedUp).state);
    }

    [Fact]
    public void VideosAreCountedAndInterstitialsKeepFifteenSecondsApart()
    {
        Game.Boot();
        int interstitials = WJUtils.InterstitialsShown;
        bool watched = false;
        // The callback runs before the call returns, so watched is already true.
        Assert.True(AuAdsManager.inst.PlayAdsRewardVideo("test", AuAdsManager.AdsType.SpeedUp, _ => watched = true));
        Assert.True(watched);
        Assert.Equal(1, AuAdsManager.inst.GetWatchAdsTotalNumber);

        // A finished video starts the cool-down as an interstitial does.
        Assert.False(AuAdsManager.inst.PlayAdsInterstitial(AuAdsManager.AdsType.Interstitial_Achievement));
        // Moving the stored time 15 s back allows one; showing it stamps the time again, so the
        // next is refused.
        AuAdsManager.inst.AdsActiveTime_Interstitial = DateTime.Now.AddSeconds(-15).ToString();
        Assert.True(AuAdsManager.inst.PlayAdsInterstitial(AuAdsManager.AdsType.Interstitial_Achievement));
        Assert.False(AuAdsManager.inst.PlayAdsInterstitial(AuAdsManager.AdsType.Interstitial_Achievement));
        Assert.Equal(interstitials + 1, WJUtils.InterstitialsShown);

        // Clearing the stored time removes it from the save.
        AuAdsManager.inst.AdsActiveTime_Interstitial = null;
        Game.Restart();
        // The video total comes back from the save.
        Assert.Equal(1, AuAdsManager.inst.GetWatchAdsTotalNumber);
        // With no stored time after the restart, an interstitial is allowed at once.
        Assert.True(AuAdsManager.inst.PlayAdsInterstitial(AuAdsManager.AdsType.Interstitial_Achievement));
    }
}
