/// <summary>
/// The game's shared enums. Several are turned into strings with ToString() (event names, save
/// keys, language keys) or parsed back from config strings, so a member's name is its contract.
/// </summary>
public class CommonEnum
{
    public enum MoneyType { Default, Coin, Token }

    public enum MT_source_GetDiamond { Ads, Gift, ChapterComplete, Turntable }

    /// <summary> The value is the level-up reward multiplier, so none is 0. </summary>
    public enum MT_source_LevelUp { NoAds = 1, WatchAds = 2, WatchAdsComplete = 3 }

    public enum MT_source_UseDiamondType { UpgradeTutor, UpgradeConsumer }

    public enum MT_StatusRecordType { Default, Item_1, Item_2 }

    public enum RedDotSystemType { Default, ChapterUnlock, Achievement, ChapterItemLevelUp }

    public enum ComEvent { Flush_Red_Dot_UI, Refresh_Task_UI, GAME_STATE_PLAY }

    public enum GameEvent { Refresh_Task_UI, Flush_Red_Dot_UI }

    /// <summary> The value is the attribute's uid ("1", "2", "101" ...). </summary>
    public enum ChapterAttributeType { item1 = 1, item2 = 2, item3 = 3, item4 = 4, item5 = 5, item101 = 101, item102 = 102, item103 = 103 }

    public enum TypeName { ChapterAttribute }

    public enum UI_Language { m_20 }

    public enum TaskType { Default, ChapterLevel, Item1, Item2, Item3, Item4, Item5, Item101, Item102, Item103 }

    public enum AchievementType { TurntableNumber, WatchAdsNumber, UnlockTutor, UnlockConsumer, UpgradeTutor, UpgradeConsumer }

    public enum GuideType { Force, Narrate, Supple }

    public enum GuideMethodType { Default, AddCoin, InheritedOnClick, ClickSpeedUp }

    public enum GuideTriggerType { Default, ChapterLevel, GuideIndex, CanChapterLevel, ShowAdsBtn }
}
