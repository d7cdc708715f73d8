using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests
{
    static AdsItemBase Item(AdsType type) => AdsManager.inst.GetAdsControlDic[type];

    /// <summary> Restarts as if the item had been activated the given seconds ago. </summary>
    static AdsItemBase RestartActivatedAgo(AdsType type, double seconds)
    {
        DataManager.inst.SaveData(Item(type).GetLocalDataKey_ActiveDate, DateTime.Now.AddSeconds(-seconds).ToString());
        Game.Restart();
        return Item(type);
    }

    static decimal Coin => decimal.Parse(ChapterManager.inst.GetCurChapterControl.GetCoin);

    [Fact]
    public void AnAdItemGoesFromStartToShowActiveAndCoolDownAndKeepsItsPhaseAcrossARestart()
    {
        Game.Boot();
        AdsItemBase item = Item(AdsType.ExpUp);
        Assert.Equal(AdsState.Start, item.state);
        Game.RunUntil(() => item.state == AdsState.Show, 60);

        bool called = false;
        item.OnActive(-1, _ => called = true);
        Assert.True(called);
        Assert.Equal(AdsState.Active, item.state);

        // Restarted with 10 of its 90 active seconds left: the rest runs, then the 90 s cool-down.
        item = RestartActivatedAgo(AdsType.ExpUp, 80);
        Assert.Equal(AdsState.Active, item.state);
        Game.RunUntil(() => item.state == AdsState.CD, 8);
        Game.Run(85);
        Assert.Equal(AdsState.CD, item.state);
        Game.RunUntil(() => item.state == AdsState.Show, 6);

        // Restarted with 10 s of the cool-down left (the restart runs 3 s).
        item = RestartActivatedAgo(AdsType.ExpUp, 170);
        Game.Run(5);
        Assert.Equal(AdsState.CD, item.state);
        Game.RunUntil(() => item.state == AdsState.Show, 3);
    }

    [Fact]
    public void ExpUpDoublesExperienceWhileActive()
    {
        Game.Boot();
        ChapterControl chapter = ChapterManager.inst.GetCurChapterControl;
        AdsItemBase item = Item(AdsType.ExpUp);
        Game.RunUntil(() => item.state == AdsState.Show, 60);

        item.OnActive(-1, null);
        decimal exp = decimal.Parse(chapter.GetExp);
        chapter.AddExp = "1";
        Assert.Equal(exp + 2, decimal.Parse(chapter.GetExp));

        item.OnClose();
        exp = decimal.Parse(chapter.GetExp);
        chapter.AddExp = "1";
        Assert.Equal(exp + 1, decimal.Parse(chapter.GetExp));
    }

    /// <summary> The speed-up effects and emojis shown over the devices. </summary>
    static int ShownOverDevices(string name)
    {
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
        Game.RunUntil(() => item.state == AdsState.Show, 60);
        Assert.Equal(0, ShownOverDevices("effect_TouchSpeedUp"));

        // A device shows them once a visitor is using it.
        item.OnActive(-1, null);
        Game.RunUntil(() => ShownOverDevices("effect_TouchSpeedUp") > 0 && ShownOverDevices("device") > 0, 20);

        Game.RunUntil(() => item.state == AdsState.CD, 90);
        Game.Run(3);
        Assert.Equal(0, ShownOverDevices("effect_TouchSpeedUp"));
        Assert.Equal(0, ShownOverDevices("device"));
    }

    [Fact]
    public void GiftBagDoublesVisitorOutputWhileActiveAndPaysItsTokensEveryFiveViews()
    {
        Game.Boot();
        var gift = (AdsItem_GiftBag)Item(AdsType.GiftBag);
        decimal output = ConsumerManager.inst.GetAllOutput;
        Assert.True(output > 0);

        gift.OnActive(2 * 60 * 60, null);
        Assert.Equal(AdsState.Active, gift.state);
        Assert.Equal(2 * output, ConsumerManager.inst.GetAllOutput);

        decimal token = decimal.Parse(ChapterManager.inst.GetToken);
        for (int i = 0; i < 5; i++)
        {
            Assert.False(gift.IsCanGetReward_WatchNumber);
            gift.OnAddNumber_WatchNumber();
        }
        Assert.True(gift.IsCanGetReward_WatchNumber);
        gift.GetReward_WatchNumber();
        Assert.Equal(token + 50, decimal.Parse(ChapterManager.inst.GetToken));
        Assert.False(gift.IsCanGetReward_WatchNumber);
    }

    [Fact]
    public void TheCoinOfferShowsItsRewardInTheTipsWindowAndWatchingPaysIt()
    {
        Game.Boot();
        var item = (AdsItem_DirectGetCoinOrToken)Item(AdsType.DirectGetCoinOrToken);
        Game.RunUntil(() => item.state == AdsState.Show, 30);
        decimal reward = decimal.Parse(ChapterManager.inst.GetCurChapterControl.GetOutput) * 300;
        Assert.Equal(reward.ToString(), item.GetRewardValue);

        // Opened as an offer's caller opens it: Watch plays the video, which activates the offer.
        bool closed = false;
        var info = new UIAdsTipsInfo(AdsType.DirectGetCoinOrToken,
            _ => AuAdsManager.inst.PlayAdsRewardVideo("DirectGetCoinOrToken", AuAdsManager.AdsType.DirectGetCoin,
                __ => item.OnActive(-1, ___ => UIManager.inst.OnClose(UIType.UIAdsTips))),
            _ => closed = true, item.GetCurRewardIconName, item.GetCurMoneyName, null, item.GetRewardValue);
        UIManager.inst.OnOpen(UIType.UIAdsTips, UILayer.Centre, info);
        const string window = "UICanvas/Centre/_UIAdsTips/_Tsfm_Window";
        Assert.Equal(ConfigManager.inst.GetLanguage("58"), Game.Find<Text>(window + "/_Text_Title").text);
        Assert.Equal(ConfigManager.inst.GetLanguage("55"), Game.Find<Text>(window + "/_Text_AdsContent").text);
        Assert.Equal("icon_guanggao1", Game.Find<Image>(window + "/_Img_ContentIcon").sprite.name);
        Assert.Equal("icon_jinbi", Game.Find<Image>(window + "/Container/_Tsfm_AdsItem1/GameObject/_Img_GetTypeIcon").sprite.name);
        Assert.Equal(ConfigManager.inst.GetLanguage("64"), Game.Find<Text>(window + "/Container/_Tsfm_AdsItem1/_Text_GetTypeName_AdsItem1").text);
        Assert.Equal(reward.ToString(), Game.Find<Text>(window + "/Container/_Tsfm_AdsItem1/GameObject/_Text_GetValue_AdsItem1").text);
        Assert.False(Game.Find(window + "/Container/_Tsfm_AdsItem2").activeSelf);

        decimal coin = Coin;
        Game.Click(window + "/_Btn_BtnWatch");
        Assert.Equal(coin + reward, Coin);
        Game.Run(0.5f);
        Assert.False(Game.Find("UICanvas/Centre/_UIAdsTips").activeSelf);
        Assert.False(closed);
        Game.RunUntil(() => item.state == AdsState.CD, 1);

        // The speed-up offer shows its duration instead; Cancel and Back close without watching.
        info = new UIAdsTipsInfo(AdsType.SpeedUp, _ => Assert.Fail("watched"), _ => closed = true, null, null, "90");
        UIManager.inst.OnOpen(UIType.UIAdsTips, UILayer.Centre, info);
        Assert.True(Game.Find(window + "/Container/_Tsfm_AdsItem2").activeSelf);
        Assert.Equal(string.Format(ConfigManager.inst.GetLanguage("65"), "90"), Game.Find<Text>(window + "/Container/_Tsfm_AdsItem2/_Text_GetTypeValue_AdsItem2").text);
        Game.Click(window + "/_Btn_Cancel");
        Game.Run(0.5f);
        Assert.True(closed);
        Assert.False(Game.Find("UICanvas/Centre/_UIAdsTips").activeSelf);
        closed = false;
        UIManager.inst.OnOpen(UIType.UIAdsTips, UILayer.Centre, info);
        Game.Click(window + "/_Btn_Back");
        Game.Run(0.5f);
        Assert.True(closed);
        Assert.False(Game.Find("UICanvas/Centre/_UIAdsTips").activeSelf);
    }

    [Fact]
    public void VideosAreCountedAndInterstitialsKeepFifteenSecondsApart()
    {
        Game.Boot();
        int interstitials = WJUtils.InterstitialsShown;
        bool watched = false;
        Assert.True(AuAdsManager.inst.PlayAdsRewardVideo("test", AuAdsManager.AdsType.SpeedUp, _ => watched = true));
        Assert.True(watched);
        Assert.Equal(1, AuAdsManager.inst.GetWatchAdsTotalNumber);

        // A finished video starts the cool-down as an interstitial does.
        Assert.False(AuAdsManager.inst.PlayAdsInterstitial(AuAdsManager.AdsType.Interstitial_Achievement));
        AuAdsManager.inst.AdsActiveTime_Interstitial = DateTime.Now.AddSeconds(-15).ToString();
        Assert.True(AuAdsManager.inst.PlayAdsInterstitial(AuAdsManager.AdsType.Interstitial_Achievement));
        Assert.False(AuAdsManager.inst.PlayAdsInterstitial(AuAdsManager.AdsType.Interstitial_Achievement));
        Assert.Equal(interstitials + 1, WJUtils.InterstitialsShown);

        // Clearing the stored time removes it from the save.
        AuAdsManager.inst.AdsActiveTime_Interstitial = null;
        Game.Restart();
        Assert.Equal(1, AuAdsManager.inst.GetWatchAdsTotalNumber);
        Assert.True(AuAdsManager.inst.PlayAdsInterstitial(AuAdsManager.AdsType.Interstitial_Achievement));

        // With no ad loaded the player gets the tip instead.
        WJUtils.AdsReady = false;
        try
        {
            Assert.False(AuAdsManager.inst.PlayAdsRewardVideo("test", AuAdsManager.AdsType.SpeedUp));
            Assert.True(Game.Find("UICanvas/Top/_UITip").activeSelf);
            Assert.Equal(ConfigManager.inst.GetLanguage("62"), Game.Find<Text>("UICanvas/Top/_UITip/_Tsfm_Window/_Text_Content").text);
        }
        finally
        {
            WJUtils.AdsReady = true;
        }
    }
}
