/*
 * Tests moving between chapters on the world map. CompleteChapter1 raises every attribute of
 * chapter 1 to its top level so the next chapter can be unlocked. Item opens the map and returns
 * one chapter entry, and Click presses a button on that entry, then runs 2.5 s so the loading
 * transition can finish. Assertions cover unlock coins, which chapter is current, the one-time
 * completion reward and offline settlement on returning to a chapter.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class WorldMapTests
{
    const string Map = "UICanvas/Centre/_UIWorldMap";
    const string Cultivate = "UICanvas/Centre/_UICultivateManager";
    const string Enter = "_GO_Unlock_Mask/_GO_Btn_LoaaScene/_Btn_LoaaScene";
    const string Reward = "_GO_Unlock_Mask/Progress/_GO_Reward";

    /// <summary>
    /// Chapters are looked up by "chapter:" plus the number, and an unknown number throws.
    /// </summary>
    static ChapterControl Chapter(int n) => ChapterManager.inst.GetChapterControlDic["chapter:" + n];

    /// <summary> Every attribute of chapter 1 at its top level, saved as its upgrades save it. </summary>
    static void CompleteChapter1()
    {
        foreach (var attribute in Chapter(1).GetAttributeInfoDic.Values)
        {
            attribute.level = attribute.GetLevelMax;
            attribute.Unlock(null);
        }
    }

    /// <summary> Opens the map as UIManager does and gives the item of the nth chapter (from 0). </summary>
    static Transform Item(int index)
    {
        // OnOpen is called on every use, so each call works on the map as it is currently shown.
        UIManager.inst.OnOpen(UIType.UIWorldMap, UILayer.Centre);
        return Game.Find(Map + "/_Tsfm_Window/ScrollViewContent/Viewport/_Tsfm_Content").transform.GetChild(index);
    }

    static void Click(Transform item, string button)
    {
        Assert.True(EventSystem.Click(item.Find(button).gameObject));
        // 2.5 s covers the loading overlay's full run, so the new chapter is in place when the
        // call returns.
        Game.Run(2.5f);
    }

    [Fact]
    public void EnteringChapter2PaysItsUnlockCoinsAndShowsItsOwnScreenAndVisitors()
    {
        Game.Boot();
        CompleteChapter1();
        GameObject chapter1Visitor = ConsumerManager.inst.transform.GetChild(0).gameObject;
        Game.Click(Game.MainGame + "/_Tsfm_Down/_Btn_OpenCultivateUI");
        Game.Click(Cultivate + "/_Tsfm_Window/Top/_Btn_Close");
        // The map lists four chapters, and the fourth shows the no-scene mark.
        Assert.Equal(4, Item(1).parent.childCount);
        Assert.True(Item(3).Find("_GO_NotScene").gameObject.activeSelf);

        Click(Item(1), "_GO_NotUnlock/_Btn_Unlock");

        Assert.Equal("chapter:2", ChapterManager.inst.GetCurChapterID);
        // Chapter 2 starts with 1800 coins, shown in short form as 1.8k.
        Assert.Equal("1800", Chapter(2).GetCoin);
        Assert.False(Game.Find(Map).activeSelf);
        Assert.False(Game.Find("UICanvas/Loading/_UILoading").activeSelf);
        Assert.Equal("1.8k", Game.Find<Text>(Game.MainGame + "/_Tsfm_Top/Container/_GO_TopContainerMiddle/_Text_TopMiddleNumber").text);
        Assert.Equal("Lv.1", Game.Find<Text>(Game.MainGame + "/_Tsfm_Top/Container/Right/_Btn_LevelUp/_Text_TopRight_LevelNumber").text);
        // The switch destroys the chapter 1 visitor, so Unity's null check is true.
        Assert.True(chapter1Visitor == null);
        Game.RunUntil(() => Chapter(2).GetLevel == 2, 30);
        Game.Click(Game.MainGame + "/_Tsfm_Down/_Btn_OpenCultivateUI");
        Transform showers = Game.Find(Cultivate + "/_Tsfm_Window/Middle/_ScrollRect_MiddleScrollView/Viewport/Equipment").transform;
        Game.Run(0.1f);
        Assert.NotNull(showers.Find("device_2.1"));
        // The cultivate list now shows chapter 2's devices and none of chapter 1's.
        Assert.Null(showers.Find("device_1.1"));

        Game.Restart();
        Assert.Equal("chapter:2", ChapterManager.inst.GetCurChapterID);
    }

    [Fact]
    public void SwitchingChapterWhileAVisitorStartsAWorkoutLeavesTheTimersRunning()
    {
        Game.Boot();
        CompleteChapter1();
        // Waits until a timer whose key ends in Upload is running, so the switch happens while it
        // is active. Chapter 2 must still reach level 2 afterwards.
        Game.RunUntil(() => TimeHelper.inst.GetTimers.Exists(timer => timer.Key.EndsWith("Upload") && timer.IsPlayTime), 10);

        Click(Item(1), "_GO_NotUnlock/_Btn_Unlock");
        Assert.Equal("chapter:2", ChapterManager.inst.GetCurChapterID);
        Game.RunUntil(() => Chapter(2).GetLevel == 2, 30);
    }

    [Fact]
    public void TheCompletionRewardIsPaidOnce()
    {
        Game.Boot();
        CompleteChapter1();

        Transform item = Item(0);
        Click(item, Reward + "/_GO_CanGetReward/_Btn_Reward");
        // The reward pays 200 tokens and hides its reward area.
        Assert.Equal("200", ChapterManager.inst.GetToken);
        Assert.False(item.Find(Reward).gameObject.activeSelf);
        Assert.True(EventSystem.Click(Game.Find(Map + "/_Tsfm_Window/_Tsfm_Top/_Btn_Back")));
        Game.Run(0.5f);
        Assert.False(Game.Find(Map).activeSelf);

        Game.Restart();
        // After the restart the reward stays hidden and no tokens are added again.
        Assert.False(Item(0).Find(Reward).gameObject.activeSelf);
        Assert.Equal("200", ChapterManager.inst.GetToken);
    }

    [Fact]
    public void AChapterIsUnlockedOnceAndSettlesItsOfflineTimeOnReturn()
    {
        Game.Boot();
        CompleteChapter1();
        Click(Item(1), "_GO_NotUnlock/_Btn_Unlock");
        Click(Item(0), Enter);
        Assert.Equal("chapter:1", ChapterManager.inst.GetCurChapterID);

        Assert.True(DataManager.inst.GetData("OfflinEarningTimechapter:2", out string left));
        // Chapter 2's saved offline start is moved back by 400 seconds while chapter 1 is current.
        DataManager.inst.SaveData("OfflinEarningTimechapter:2", DateTime.Parse(left).AddSeconds(-400).ToString());
        string coin = Chapter(2).GetCoin;
        Assert.True(EventSystem.Click(Item(1).Find(Enter).gameObject));
        // Entering chapter 2 does not add the coins directly; the offline pop-up opens instead.
        Assert.Equal(coin, Chapter(2).GetCoin);
        Assert.True(Game.Find("UICanvas/Centre/_UIOfflineEarningsPopWindow").activeSelf);

        // Chapter 1 is already recorded, so saving it returns false. Saving chapter 2 returns
        // true, then false when repeated.
        Assert.False(DataManager.inst.SaveUnlockChapterID("chapter:1"));
        Assert.True(DataManager.inst.SaveUnlockChapterID("chapter:2"));
        Assert.False(DataManager.inst.SaveUnlockChapterID("chapter:2"));
    }
}
