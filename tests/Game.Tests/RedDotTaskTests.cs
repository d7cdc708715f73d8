/*
 * Covers the badge on the cultivate button, the chapter task chain and an achievement row. Coins
 * are changed directly through the chapter's AddCoin and MinusCoin setters, and tasks through
 * TaskManager and a saved task index. Game.Restart follows each claim to show that progress and
 * claimed state are read back from the save.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RedDotTaskTests
{
    static ChapterControl Chapter => ChapterManager.inst.GetCurChapterControl;
    static decimal Coin => decimal.Parse(Chapter.GetCoin);

    [Fact]
    public void TheCultivateBadgeShowsWhileAChapterItemUpgradeIsAffordable()
    {
        Game.Boot();
        GameObject badge = Game.Find(Game.MainGame + "/_Tsfm_Down/_Btn_OpenCultivateUI/_Img_Red_OpenCultivateUI");
        Assert.False(badge.activeSelf);

        // Item 2 (recruiting) is unlocked at level 0 and costs 1000 coins.
        Chapter.AddCoin = "1000";
        Assert.True(badge.activeSelf);
        // Subtracting the whole balance drops the coins below the cost, so the badge hides again.
        Chapter.MinusCoin = Chapter.GetCoin;
        Assert.False(badge.activeSelf);
    }

    [Fact]
    public void ATaskIsClaimedOnceItsLevelIsReachedAndTheChainEndsAfterTheChaptersLastTask()
    {
        Game.Boot();
        TaskManager tasks = TaskManager.inst;
        Assert.Equal(1, tasks.GetCurTaskProgressIndex);
        Assert.Equal(CommonEnum.TaskType.ChapterLevel, tasks.GetCurTaskType);
        Assert.False(tasks.IsCanGet);

        // The first task is a chapter-level goal. Letting visitors run for up to 120 seconds
        // raises the chapter to level 2, which makes the task claimable.
        Game.RunUntil(() => tasks.IsCanGet, 120);
        Assert.Equal(2, Chapter.GetLevel);
        decimal coin = Coin;
        Assert.True(tasks.GetReward());
        // Claiming pays 100 coins and moves to task 2, which is not yet met.
        Assert.Equal(coin + 100, Coin);
        Assert.Equal(2, tasks.GetCurTaskProgressIndex);
        Assert.False(tasks.IsCanGet);

        // Chapter 1 has 61 tasks.
        DataManager.inst.SaveData("CurTaskProgressIndex" + Chapter.soleID, "61");
        // The restart makes TaskManager reload the saved index, so the last task is current.
        // Claiming it ends the chain, and any further claim returns false.
        Game.Restart();
        tasks = TaskManager.inst;
        Assert.False(tasks.IsComplete);
        Assert.True(tasks.GetReward());
        Assert.True(tasks.IsComplete);
        Assert.False(tasks.GetReward());
        Game.Restart();
        // The completed state is saved too, and a finished chain is never claimable.
        Assert.True(TaskManager.inst.IsComplete);
        Assert.False(TaskManager.inst.IsCanGet);
    }

    [Fact]
    public void AnAchievementRowPaysItsRewardOnceWhenItsCountIsReached()
    {
        Game.Boot();
        AchievementBase ads = AchievementManager.inst.GetAchievementControlDic[CommonEnum.AchievementType.WatchAdsNumber];
        // The row is built from its prefab under the centre layer and renamed, so the fixed paths
        // below resolve to it.
        GameObject row = Object.Instantiate(LoadAssetManager.inst.LoadPrefab("_ItemUIAchievementItem", LoadAssetManager.PrefabConfigDataType.UI),
            Game.Find("UICanvas/Centre").transform);
        row.name = "Row";
        var item = new UIAchievementItem(row.transform, ads);
        item.FlushUI(true);
        Assert.Equal("0 / 5", Game.Find<Text>("UICanvas/Centre/Row/RewardContent/_Text_ProgressValue").text);
        Assert.False(Game.Find<Button>("UICanvas/Centre/Row/_Btn_GetRewrd").enabled);

        for (int i = 0; i < 5; i++)
        {
            // Five rewarded ads meet the first target of five.
            AuAdsManager.inst.PlayAdsRewardVideo("test", AuAdsManager.AdsType.Default);
        }
        item.FlushUI();
        Assert.Equal("5 / 5", Game.Find<Text>("UICanvas/Centre/Row/RewardContent/_Text_ProgressValue").text);
        Assert.Equal("btn_chengse", Game.Find<Image>("UICanvas/Centre/Row/_Btn_GetRewrd/_Img_BtnBg").sprite.name);

        decimal token = decimal.Parse(ChapterManager.inst.GetToken);
        Game.Click("UICanvas/Centre/Row/_Btn_GetRewrd");
        // Claiming pays 10 tokens. The next target is 20, and the count of 5 carries over to it.
        Assert.Equal(token + 10, decimal.Parse(ChapterManager.inst.GetToken));
        Assert.Equal("5 / 20", Game.Find<Text>("UICanvas/Centre/Row/RewardContent/_Text_ProgressValue").text);
        Assert.False(Game.Find<Button>("UICanvas/Centre/Row/_Btn_GetRewrd").enabled);

        Game.Restart();
        ads = AchievementManager.inst.GetAchievementControlDic[CommonEnum.AchievementType.WatchAdsNumber];
        // After a restart the next target is not met, so GetReward fails with the notGet tip and
        // the 10 tokens are not paid a second time.
        Assert.False(ads.GetReward(out string tip));
        Assert.Equal(ConfigManager.inst.GetLanguage("notGet"), tip);
        Assert.Equal(token + 10, decimal.Parse(ChapterManager.inst.GetToken));
    }
}
