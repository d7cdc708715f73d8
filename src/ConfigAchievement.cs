/*
 * Builds, on first use, a static table of twelve achievement stages, two for each of six
 * AchievementType names, and hands it out whole through Dic or filtered by key prefix through Lis.
 * Lis calls Dic first, so no setup call is needed, and the entries it returns are the same shared
 * objects held in msData.
 */
using System.Collections.Generic;

/// <summary>
/// Achievement stages keyed by "AchievementType:N", claimed in order of N. targetID names the
/// tutor or disciple a stage is about; targetValue is the count, or the level, to reach.
/// rewardType is a CommonEnum.MoneyType name.
/// </summary>
public class ConfigAchievement
{
	public string key;
	public string targetID;
	public int targetValue;
	public string rewardType;
	public string rewardValue;
	public string languageKey;

	/// <summary>
	/// Returns every stage whose key plus ':' starts with the arguments joined and ended by ':'.
	/// Lis("UpgradeTutor") builds "UpgradeTutor:" and returns both UpgradeTutor stages, while
	/// Lis("UpgradeTutor", 1) returns only stage 1. With no arguments the prefix is empty and all
	/// twelve stages come back.
	/// </summary>
	public static List<ConfigAchievement> Lis(params object[] keys)
	{
		Dic();
		string keyStr = "";
		foreach (var item in keys)
		{
			keyStr = keyStr + item.ToString() + ":";
		}
		var result = new List<ConfigAchievement>();
		foreach (var item in msData)
		{
			if ((item.Key + ":").StartsWith(keyStr))
			{
				result.Add(item.Value);
			}
		}
		return result;
	}

	public static Dictionary<string, ConfigAchievement> Dic()
	{
		if (!msIsInit)
		{
			// The flag is set before the Adds, so the stages are added at most once per process.
			msIsInit = true;
			Add(new ConfigAchievement { key = "TurntableNumber:1", targetValue = 5, rewardType = "Token", rewardValue = "10", languageKey = "AchievementTypeTurntableNumber" });
			Add(new ConfigAchievement { key = "TurntableNumber:2", targetValue = 20, rewardType = "Token", rewardValue = "30", languageKey = "AchievementTypeTurntableNumber" });
			Add(new ConfigAchievement { key = "WatchAdsNumber:1", targetValue = 5, rewardType = "Token", rewardValue = "10", languageKey = "AchievementTypeWatchAdsNumber" });
			Add(new ConfigAchievement { key = "WatchAdsNumber:2", targetValue = 20, rewardType = "Token", rewardValue = "30", languageKey = "AchievementTypeWatchAdsNumber" });
			// Unlock stages use targetValue 1, while the two Upgrade stages of the same targetID
			// use 5 and then 10.
			Add(new ConfigAchievement { key = "UnlockTutor:1", targetID = "tutor:2", targetValue = 1, rewardType = "Token", rewardValue = "20", languageKey = "AchievementTypeUnlockTutor" });
			Add(new ConfigAchievement { key = "UnlockTutor:2", targetID = "tutor:3", targetValue = 1, rewardType = "Token", rewardValue = "40", languageKey = "AchievementTypeUnlockTutor" });
			Add(new ConfigAchievement { key = "UnlockConsumer:1", targetID = "actor:3", targetValue = 1, rewardType = "Coin", rewardValue = "1000", languageKey = "AchievementTypeUnlockConsumer" });
			Add(new ConfigAchievement { key = "UnlockConsumer:2", targetID = "actor:4", targetValue = 1, rewardType = "Coin", rewardValue = "3000", languageKey = "AchievementTypeUnlockConsumer" });
			Add(new ConfigAchievement { key = "UpgradeTutor:1", targetID = "tutor:1", targetValue = 5, rewardType = "Token", rewardValue = "20", languageKey = "AchievementTypeUpgradeTutor" });
			Add(new ConfigAchievement { key = "UpgradeTutor:2", targetID = "tutor:1", targetValue = 10, rewardType = "Token", rewardValue = "50", languageKey = "AchievementTypeUpgradeTutor" });
			Add(new ConfigAchievement { key = "UpgradeConsumer:1", targetID = "actor:3", targetValue = 5, rewardType = "Coin", rewardValue = "2000", languageKey = "AchievementTypeUpgradeConsumer" });
			Add(new ConfigAchievement { key = "UpgradeConsumer:2", targetID = "actor:3", targetValue = 10, rewardType = "Coin", rewardValue = "5000", languageKey = "AchievementTypeUpgradeConsumer" });
		}
		return msData;
	}

	private static void Add(ConfigAchievement config)
	{
		// Dictionary.Add throws ArgumentException on a repeated key, so each stage key passed here
		// must be unique.
		msData.Add(config.key, config);
	}

	protected static Dictionary<string, ConfigAchievement> msData = new Dictionary<string, ConfigAchievement>();
	protected static bool msIsInit = false;
}
