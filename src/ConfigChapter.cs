/*
 * Defines a fixed table of three chapter entries, "chapter:1" to "chapter:3". Each holds unlock
 * links, rewards, icon and model lists, and per-attribute level caps, unlock levels and named
 * value entries for attribute ids 1 to 5 and 101 to 103. Dic builds all three rows on its first
 * call and keeps them in the static msData dictionary; Lis and Tem call it before reading, so no
 * setup order is needed. Many string fields carry text such as "ConfigLevel:..." or
 * semicolon-separated lists that are stored verbatim and parsed nowhere in this class, leaving
 * interpretation to whoever reads them.
 */
using System; //System
using System.Collections.Generic; //List,Dictionary
using System.Text; //StringBuilder

public class ConfigChapter
{
    /// <summary>
    /// key, chapterID and soleID hold identical text in each row, such as "chapter:2"; msData is
    /// keyed by key.
    /// </summary>
    public string      key;
    public string      chapterID;
    public string      soleID;
    /// <summary>
    /// Names the key of the chapter that precedes this one, forming a chain from 3 to 2 to 1 within
    /// this same table.
    /// </summary>
    public string      unlock;
    public int      completeRewardValue              = 0;
    /// <summary>
    /// Kept as digit text ("100", "1800", "4000") while completeRewardValue is an int, so a reader
    /// must parse it before doing arithmetic.
    /// </summary>
    public string      unlockReward;
    /// <summary>
    /// initDeviceUnlockCount is 1 and deviceMaxCount is 24 in every row.
    /// </summary>
    public int      initDeviceUnlockCount              = 0;
    public int      deviceMaxCount              = 0;
    /// <summary>
    /// 61 in the first row and 81 in the other two.
    /// </summary>
    public int      taskMaskIndex              = 0;
    /// <summary>
    /// Matches maxLevel_Ati_101, _102 and _103 in each row: 48 for chapter 1 and 72 for chapters 2
    /// and 3.
    /// </summary>
    public int      levelMax              = 0;
    /// <summary>
    /// 0 in all three rows, and a float unlike the int fields around it.
    /// </summary>
    public float      offlineEarningsTime              = 0.0f;
    /// <summary>
    /// Text of the form "ConfigLevel:name", here and in the other fields that use that prefix,
    /// names an entry by string. This class stores it unchanged and never looks it up.
    /// </summary>
    public string      upgredeRewardValue;
    public string      offlineEarningsValue;
    /// <summary>
    /// Eight id:icon pairs split by semicolons, such as "101:icon_tubiao01", with ids that match
    /// the _Ati_ suffixes below. The text is the same in all three rows.
    /// </summary>
    public string      iconName;
    public string      attributeIconName;
    /// <summary>
    /// Number,key pairs split by semicolons. Each row lists four, such as "6,chapter:1.2", with
    /// leading numbers 0, 6, 12 and 18.
    /// </summary>
    public string      modelID;
    /// <summary>
    /// Four digit strings, "500" in every row, stored as text like unlockReward.
    /// </summary>
    public string      unlockModel_Item1_NeedValue;
    public string      unlockModel_Item2_NeedValue;
    public string      unlockModel_Item3_NeedValue;
    public string      unlockModel_Item4_NeedValue;
    public string      chapter_UpgradeNeed;
    /// <summary>
    /// Only attribute 3 has this extra field; it is "60" in all three rows.
    /// </summary>
    public string      time_otherValue_Ati_3;
    public string      otherValue_Ati_1;
    public string      otherValue_Ati_2;
    public string      otherValue_Ati_3;
    public string      otherValue_Ati_4;
    public string      otherValue_Ati_5;
    public string      otherValue_Ati_101;
    public string      otherValue_Ati_102;
    public string      otherValue_Ati_103;
    /// <summary>
    /// Chapter 1 caps ids 1 to 5 at 20. Chapters 2 and 3 keep id 1 at 20 and raise ids 2 to 5 to
    /// 40, 30, 30 and 30.
    /// </summary>
    public int      maxLevel_Ati_1              = 0;
    public int      maxLevel_Ati_2              = 0;
    public int      maxLevel_Ati_3              = 0;
    public int      maxLevel_Ati_4              = 0;
    public int      maxLevel_Ati_5              = 0;
    public int      maxLevel_Ati_101              = 0;
    public int      maxLevel_Ati_102              = 0;
    public int      maxLevel_Ati_103              = 0;
    /// <summary>
    /// The same in every row: ids 1, 2 and 101 to 103 at 1, id 3 at 5, id 4 at 10 and id 5 at 15.
    /// </summary>
    public int      unlockLevel_Ati_1              = 0;
    public int      unlockLevel_Ati_2              = 0;
    public int      unlockLevel_Ati_3              = 0;
    public int      unlockLevel_Ati_4              = 0;
    public int      unlockLevel_Ati_5              = 0;
    public int      unlockLevel_Ati_101              = 0;
    public int      unlockLevel_Ati_102              = 0;
    public int      unlockLevel_Ati_103              = 0;
    /// <summary>
    /// Each value is built from the chapter number and the attribute id, so chapter 2 with id 101
    /// holds "ConfigLevel:chapter_Item2_upgradeNeed_Ati_101". The otherValue fields follow the same
    /// pattern.
    /// </summary>
    public string      upgradeNeed_Ati_1;
    public string      upgradeNeed_Ati_2;
    public string      upgradeNeed_Ati_3;
    public string      upgradeNeed_Ati_4;
    public string      upgradeNeed_Ati_5;
    public string      upgradeNeed_Ati_101;
    public string      upgradeNeed_Ati_102;
    public string      upgradeNeed_Ati_103;
    
    /// <summary>
    /// Each argument is followed by a colon, and so is each stored key before the StartsWith test.
    /// Lis("chapter") returns all three rows, and Lis("chapter", 2) returns only "chapter:2".
    /// Because the key text is joined as given, Lis("chapter:1") with one argument finds the same
    /// row as Lis("chapter", 1).
    /// </summary>
    public static List<ConfigChapter> Lis(params object[] keys)
    {
	    Dic();
	    var tmpKeyStr = "";
	    foreach (var key in keys)
	    {
		    tmpKeyStr += $"{key}:";
	    }
		List<ConfigChapter> tmpConfigs = new List<ConfigChapter>();
	    foreach (var item in msData)
	    {
		    if ($"{item.Key}:".StartsWith(tmpKeyStr))
		    {
			    tmpConfigs.Add(item.Value);
		    }
	    }
	    return tmpConfigs;
    }
	
    /// <summary>
    /// Returns msData itself, not a copy, so entries added or removed through the result change
    /// what Lis and Tem see afterward.
    /// </summary>
    public static Dictionary<string, ConfigChapter> Dic()
    {
	    if (!msIsInit)
	    {
		    // Raised before the rows are built, so later calls skip straight to the return.
		    // Dictionary.Add throws on a repeated key, which leaves the flag set with only the
		    // rows added so far.
		    msIsInit = true;
		    ConfigChapter tmpConfig = null;
		    
		    tmpConfig = new ConfigChapter();
			    tmpConfig.key = "chapter:1";
			    tmpConfig.chapterID = "chapter:1";
			    tmpConfig.soleID = "chapter:1";
			    // This is the four-letter text "null", not a null reference, so a test like unlock
			    // == null is false for chapter 1.
			    tmpConfig.unlock = "null";
			    tmpConfig.completeRewardValue = 200;
			    tmpConfig.unlockReward = "100";
			    tmpConfig.initDeviceUnlockCount = 1;
			    tmpConfig.deviceMaxCount = 24;
			    tmpConfig.taskMaskIndex = 61;
			    tmpConfig.levelMax = 48;
			    tmpConfig.offlineEarningsTime = 0f;
			    tmpConfig.upgredeRewardValue = "ConfigLevel:UpgradeRewardValue_ChapterItem1";
			    tmpConfig.offlineEarningsValue = "ConfigLevel:OfflineEarningValue_ChapterItem1";
			    tmpConfig.iconName = "icon_Chapter1";
			    tmpConfig.attributeIconName = "1:icon_tu01;2:icon_tu02;3:icon_tu03;4:icon_tu04;5:icon_tu05;101:icon_tubiao01;102:icon_tubiao02;103:icon_tubiao03";
			    tmpConfig.modelID = "0,chapter:1.1;6,chapter:1.2;12,chapter:1.3;18,chapter:1.4";
			    tmpConfig.unlockModel_Item1_NeedValue = "500";
			    tmpConfig.unlockModel_Item2_NeedValue = "500";
			    tmpConfig.unlockModel_Item3_NeedValue = "500";
			    tmpConfig.unlockModel_Item4_NeedValue = "500";
			    tmpConfig.chapter_UpgradeNeed = "ConfigLevel:chapter_UpgradeNeed_Item1";
			    tmpConfig.time_otherValue_Ati_3 = "60";
			    tmpConfig.otherValue_Ati_1 = "ConfigLevel:chapter_Item1_otherValue_Ati_1";
			    tmpConfig.otherValue_Ati_2 = "ConfigLevel:chapter_Item1_otherValue_Ati_2";
			    tmpConfig.otherValue_Ati_3 = "ConfigLevel:chapter_Item1_otherValue_Ati_3";
			    tmpConfig.otherValue_Ati_4 = "ConfigLevel:chapter_Item1_otherValue_Ati_4";
			    tmpConfig.otherValue_Ati_5 = "ConfigLevel:chapter_Item1_otherValue_Ati_5";
			    tmpConfig.otherValue_Ati_101 = "ConfigLevel:chapter_Item1_otherValue_Ati_101";
			    tmpConfig.otherValue_Ati_102 = "ConfigLevel:chapter_Item1_otherValue_Ati_102";
			    tmpConfig.otherValue_Ati_103 = "ConfigLevel:chapter_Item1_otherValue_Ati_103";
			    tmpConfig.maxLevel_Ati_1 = 20;
			    tmpConfig.maxLevel_Ati_2 = 20;
			    tmpConfig.maxLevel_Ati_3 = 20;
			    tmpConfig.maxLevel_Ati_4 = 20;
			    tmpConfig.maxLevel_Ati_5 = 20;
			    tmpConfig.maxLevel_Ati_101 = 48;
			    tmpConfig.maxLevel_Ati_102 = 48;
			    tmpConfig.maxLevel_Ati_103 = 48;
			    tmpConfig.unlockLevel_Ati_1 = 1;
			    tmpConfig.unlockLevel_Ati_2 = 1;
			    tmpConfig.unlockLevel_Ati_3 = 5;
			    tmpConfig.unlockLevel_Ati_4 = 10;
			    tmpConfig.unlockLevel_Ati_5 = 15;
			    tmpConfig.unlockLevel_Ati_101 = 1;
			    tmpConfig.unlockLevel_Ati_102 = 1;
			    tmpConfig.unlockLevel_Ati_103 = 1;
			    tmpConfig.upgradeNeed_Ati_1 = "ConfigLevel:chapter_Item1_upgradeNeed_Ati_1";
			    tmpConfig.upgradeNeed_Ati_2 = "ConfigLevel:chapter_Item1_upgradeNeed_Ati_2";
			    tmpConfig.upgradeNeed_Ati_3 = "ConfigLevel:chapter_Item1_upgradeNeed_Ati_3";
			    tmpConfig.upgradeNeed_Ati_4 = "ConfigLevel:chapter_Item1_upgradeNeed_Ati_4";
			    tmpConfig.upgradeNeed_Ati_5 = "ConfigLevel:chapter_Item1_upgradeNeed_Ati_5";
			    tmpConfig.upgradeNeed_Ati_101 = "ConfigLevel:chapter_Item1_upgradeNeed_Ati_101";
			    tmpConfig.upgradeNeed_Ati_102 = "ConfigLevel:chapter_Item1_upgradeNeed_Ati_102";
			    tmpConfig.upgradeNeed_Ati_103 = "ConfigLevel:chapter_Item1_upgradeNeed_Ati_103";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigChapter();
			    tmpConfig.key = "chapter:2";
			    tmpConfig.chapterID = "chapter:2";
			    tmpConfig.soleID = "chapter:2";
			    // Following unlock from chapter 3 leads to chapter 2 and then chapter 1, whose
			    // unlock text is "null".
			    tmpConfig.unlock = "chapter:1";
			    tmpConfig.completeRewardValue = 200;
			    tmpConfig.unlockReward = "1800";
			    tmpConfig.initDeviceUnlockCount = 1;
			    tmpConfig.deviceMaxCount = 24;
			    tmpConfig.taskMaskIndex = 81;
			    tmpConfig.levelMax = 72;
			    tmpConfig.offlineEarningsTime = 0f;
			    tmpConfig.upgredeRewardValue = "ConfigLevel:UpgradeRewardValue_ChapterItem2";
			    tmpConfig.offlineEarningsValue = "ConfigLevel:OfflineEarningValue_ChapterItem2";
			    tmpConfig.iconName = "icon_Chapter2";
			    tmpConfig.attributeIconName = "1:icon_tu01;2:icon_tu02;3:icon_tu03;4:icon_tu04;5:icon_tu05;101:icon_tubiao01;102:icon_tubiao02;103:icon_tubiao03";
			    // Chapter 2's list points at keys "chapter:2.1" to "chapter:2.4", and the other
			    // rows follow the same pattern.
			    tmpConfig.modelID = "0,chapter:2.1;6,chapter:2.2;12,chapter:2.3;18,chapter:2.4";
			    tmpConfig.unlockModel_Item1_NeedValue = "500";
			    tmpConfig.unlockModel_Item2_NeedValue = "500";
			    tmpConfig.unlockModel_Item3_NeedValue = "500";
			    tmpConfig.unlockModel_Item4_NeedValue = "500";
			    tmpConfig.chapter_UpgradeNeed = "ConfigLevel:chapter_UpgradeNeed_Item2";
			    tmpConfig.time_otherValue_Ati_3 = "60";
			    tmpConfig.otherValue_Ati_1 = "ConfigLevel:chapter_Item2_otherValue_Ati_1";
			    tmpConfig.otherValue_Ati_2 = "ConfigLevel:chapter_Item2_otherValue_Ati_2";
			    tmpConfig.otherValue_Ati_3 = "ConfigLevel:chapter_Item2_otherValue_Ati_3";
			    tmpConfig.otherValue_Ati_4 = "ConfigLevel:chapter_Item2_otherValue_Ati_4";
			    tmpConfig.otherValue_Ati_5 = "ConfigLevel:chapter_Item2_otherValue_Ati_5";
			    tmpConfig.otherValue_Ati_101 = "ConfigLevel:chapter_Item2_otherValue_Ati_101";
			    tmpConfig.otherValue_Ati_102 = "ConfigLevel:chapter_Item2_otherValue_Ati_102";
			    tmpConfig.otherValue_Ati_103 = "ConfigLevel:chapter_Item2_otherValue_Ati_103";
			    tmpConfig.maxLevel_Ati_1 = 20;
			    tmpConfig.maxLevel_Ati_2 = 40;
			    tmpConfig.maxLevel_Ati_3 = 30;
			    tmpConfig.maxLevel_Ati_4 = 30;
			    tmpConfig.maxLevel_Ati_5 = 30;
			    tmpConfig.maxLevel_Ati_101 = 72;
			    tmpConfig.maxLevel_Ati_102 = 72;
			    tmpConfig.maxLevel_Ati_103 = 72;
			    tmpConfig.unlockLevel_Ati_1 = 1;
			    tmpConfig.unlockLevel_Ati_2 = 1;
			    tmpConfig.unlockLevel_Ati_3 = 5;
			    tmpConfig.unlockLevel_Ati_4 = 10;
			    tmpConfig.unlockLevel_Ati_5 = 15;
			    tmpConfig.unlockLevel_Ati_101 = 1;
			    tmpConfig.unlockLevel_Ati_102 = 1;
			    tmpConfig.unlockLevel_Ati_103 = 1;
			    tmpConfig.upgradeNeed_Ati_1 = "ConfigLevel:chapter_Item2_upgradeNeed_Ati_1";
			    tmpConfig.upgradeNeed_Ati_2 = "ConfigLevel:chapter_Item2_upgradeNeed_Ati_2";
			    tmpConfig.upgradeNeed_Ati_3 = "ConfigLevel:chapter_Item2_upgradeNeed_Ati_3";
			    tmpConfig.upgradeNeed_Ati_4 = "ConfigLevel:chapter_Item2_upgradeNeed_Ati_4";
			    tmpConfig.upgradeNeed_Ati_5 = "ConfigLevel:chapter_Item2_upgradeNeed_Ati_5";
			    tmpConfig.upgradeNeed_Ati_101 = "ConfigLevel:chapter_Item2_upgradeNeed_Ati_101";
			    tmpConfig.upgradeNeed_Ati_102 = "ConfigLevel:chapter_Item2_upgradeNeed_Ati_102";
			    tmpConfig.upgradeNeed_Ati_103 = "ConfigLevel:chapter_Item2_upgradeNeed_Ati_103";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigChapter();
			    tmpConfig.key = "chapter:3";
			    tmpConfig.chapterID = "chapter:3";
			    tmpConfig.soleID = "chapter:3";
			    tmpConfig.unlock = "chapter:2";
			    tmpConfig.completeRewardValue = 200;
			    tmpConfig.unlockReward = "4000";
			    tmpConfig.initDeviceUnlockCount = 1;
			    tmpConfig.deviceMaxCount = 24;
			    tmpConfig.taskMaskIndex = 81;
			    tmpConfig.levelMax = 72;
			    tmpConfig.offlineEarningsTime = 0f;
			    tmpConfig.upgredeRewardValue = "ConfigLevel:UpgradeRewardValue_ChapterItem3";
			    tmpConfig.offlineEarningsValue = "ConfigLevel:OfflineEarningValue_ChapterItem3";
			    tmpConfig.iconName = "icon_Chapter3";
			    tmpConfig.attributeIconName = "1:icon_tu01;2:icon_tu02;3:icon_tu03;4:icon_tu04;5:icon_tu05;101:icon_tubiao01;102:icon_tubiao02;103:icon_tubiao03";
			    tmpConfig.modelID = "0,chapter:3.1;6,chapter:3.2;12,chapter:3.3;18,chapter:3.4";
			    tmpConfig.unlockModel_Item1_NeedValue = "500";
			    tmpConfig.unlockModel_Item2_NeedValue = "500";
			    tmpConfig.unlockModel_Item3_NeedValue = "500";
			    tmpConfig.unlockModel_Item4_NeedValue = "500";
			    tmpConfig.chapter_UpgradeNeed = "ConfigLevel:chapter_UpgradeNeed_Item3";
			    tmpConfig.time_otherValue_Ati_3 = "60";
			    tmpConfig.otherValue_Ati_1 = "ConfigLevel:chapter_Item3_otherValue_Ati_1";
			    tmpConfig.otherValue_Ati_2 = "ConfigLevel:chapter_Item3_otherValue_Ati_2";
			    tmpConfig.otherValue_Ati_3 = "ConfigLevel:chapter_Item3_otherValue_Ati_3";
			    tmpConfig.otherValue_Ati_4 = "ConfigLevel:chapter_Item3_otherValue_Ati_4";
			    tmpConfig.otherValue_Ati_5 = "ConfigLevel:chapter_Item3_otherValue_Ati_5";
			    tmpConfig.otherValue_Ati_101 = "ConfigLevel:chapter_Item3_otherValue_Ati_101";
			    tmpConfig.otherValue_Ati_102 = "ConfigLevel:chapter_Item3_otherValue_Ati_102";
			    tmpConfig.otherValue_Ati_103 = "ConfigLevel:chapter_Item3_otherValue_Ati_103";
			    tmpConfig.maxLevel_Ati_1 = 20;
			    tmpConfig.maxLevel_Ati_2 = 40;
			    tmpConfig.maxLevel_Ati_3 = 30;
			    tmpConfig.maxLevel_Ati_4 = 30;
			    tmpConfig.maxLevel_Ati_5 = 30;
			    tmpConfig.maxLevel_Ati_101 = 72;
			    tmpConfig.maxLevel_Ati_102 = 72;
			    tmpConfig.maxLevel_Ati_103 = 72;
			    tmpConfig.unlockLevel_Ati_1 = 1;
			    tmpConfig.unlockLevel_Ati_2 = 1;
			    tmpConfig.unlockLevel_Ati_3 = 5;
			    tmpConfig.unlockLevel_Ati_4 = 10;
			    tmpConfig.unlockLevel_Ati_5 = 15;
			    tmpConfig.unlockLevel_Ati_101 = 1;
			    tmpConfig.unlockLevel_Ati_102 = 1;
			    tmpConfig.unlockLevel_Ati_103 = 1;
			    tmpConfig.upgradeNeed_Ati_1 = "ConfigLevel:chapter_Item3_upgradeNeed_Ati_1";
			    tmpConfig.upgradeNeed_Ati_2 = "ConfigLevel:chapter_Item3_upgradeNeed_Ati_2";
			    tmpConfig.upgradeNeed_Ati_3 = "ConfigLevel:chapter_Item3_upgradeNeed_Ati_3";
			    tmpConfig.upgradeNeed_Ati_4 = "ConfigLevel:chapter_Item3_upgradeNeed_Ati_4";
			    tmpConfig.upgradeNeed_Ati_5 = "ConfigLevel:chapter_Item3_upgradeNeed_Ati_5";
			    tmpConfig.upgradeNeed_Ati_101 = "ConfigLevel:chapter_Item3_upgradeNeed_Ati_101";
			    tmpConfig.upgradeNeed_Ati_102 = "ConfigLevel:chapter_Item3_upgradeNeed_Ati_102";
			    tmpConfig.upgradeNeed_Ati_103 = "ConfigLevel:chapter_Item3_upgradeNeed_Ati_103";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
	    }
		return msData;
    }
	
    /// <summary>
    /// Tem("chapter", 3) joins to "chapter:3" and returns the last row. Tem("chapter") alone looks
    /// up "chapter", which has no row, so it returns null. Calling with no arguments throws at
    /// keys[0].
    /// </summary>
    public static ConfigChapter Tem(params object[] keys)
    {
	    Dic();
	    var tmpKey = new StringBuilder(keys[0].ToString());
	    if (keys.Length > 1)
	    {
		    for (int i = 1; i < keys.Length; i++)
		    {
			    tmpKey.Append(":").Append(keys[i].ToString());
		    }
	    }
	    if (msData.TryGetValue(tmpKey.ToString(), out var result))
	    {
		    return result;
	    }
	    return null;
    }

    /// <summary>
    /// Filled once by Dic and shared by every caller of Lis, Tem and Dic.
    /// </summary>
    protected static Dictionary<string, ConfigChapter> msData = new Dictionary<string, ConfigChapter>();
    protected static bool msIsInit = false;
    
}
