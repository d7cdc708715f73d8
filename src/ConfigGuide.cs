/*
 * Keeps a fixed table of guide step records. The table is built in code and cached in a static
 * dictionary keyed by strings such as "Guide:3" or "ABTest1171_Guide:9". Dic fills the table on
 * its first call and returns it afterwards. Lis and Tem each call Dic first, so any of the three
 * can be the first call. Tem finds one record by joining its keys with ":" and matching exactly.
 * Lis returns every record whose key begins with the joined keys, which gives all steps of one
 * group. Lookups hand out the shared record instances themselves, so changing a field on a
 * returned record changes it for every later caller.
 */
using System;
using System.Collections.Generic;
using System.Text;

// 自动生成，不要手工修改！
public class ConfigGuide
{
	/// <summary>
	/// Same string used as this record's key in msData. In every shown record, the part after the
	/// last ":" equals index written as text, and the part before it names the group the record
	/// belongs to.
	/// </summary>
	public string  key = null;
	/// <summary>
	/// Step number within the group, starting at 1 in each group; the same number appears at the
	/// end of key.
	/// </summary>
	public int  index = 0;
	/// <summary>
	/// -1 in most records. Step 5 of each group holds 4 and step 7 holds 6. These two steps are
	/// also exactly the records where isCloseAllWindow is false.
	/// </summary>
	public int  startIndex = 0;
	/// <summary>
	/// Values used in the table are "Narrate", "Force" and "Supple".
	/// </summary>
	public string  guideType = null;
	/// <summary>
	/// Holds "Default" in every record of the table.
	/// </summary>
	public string  targetUIType = null;
	/// <summary>
	/// A slash-separated path string, or empty for some "Narrate" and "Supple" steps. Every
	/// non-empty value begins with either "Down/" or "Centre/".
	/// </summary>
	public string  targetValue = null;
	/// <summary>
	/// True only in step 8 of the ABTest1161 group; false in every other record.
	/// </summary>
	public bool  isHideButton = false;
	public bool  isCloseAllWindow = false;
	public bool  isShowMask = false;
	/// <summary>
	/// Values used are "ChapterLevel", "GuideIndex" and "CanChapterLevel". The value that goes with
	/// it sits in triggerValue.
	/// </summary>
	public string  triggerType = null;
	/// <summary>
	/// A number stored as text. For every "GuideIndex" record it equals that record's own index,
	/// e.g. "Guide:5" has triggerValue "5".
	/// </summary>
	public string  triggerValue = null;
	/// <summary>
	/// Values used are "AddCoin", "Default" and "InheritedOnClick".
	/// </summary>
	public string  methodType = null;
	/// <summary>
	/// "0" for the "AddCoin" steps. Otherwise it holds the four-letter text "null", which is a real
	/// string and not a null reference, so a check against null does not match it.
	/// </summary>
	public string  methodValue = null;
	/// <summary>
	/// Empty for steps 5 and 7 of every group, and a "GuideIndex" followed by a number in all other
	/// records.
	/// </summary>
	public string  cofigLanguageKey = null;

	/// <summary>
	/// The one shared table behind Dic, Lis and Tem. It maps each record's key to that record and
	/// stays empty until the first call to any of the three methods.
	/// </summary>
	protected static Dictionary<string, ConfigGuide> msData = new Dictionary<string, ConfigGuide>();
	/// <summary>
	/// Set once by Dic so that the table is built only on the first call. The rest of this code
	/// never resets it, so the table is not rebuilt while the process runs.
	/// </summary>
	protected static bool msIsInit = false;

	/// <summary>
	/// Returns every record in a group, or in a narrower prefix of it. It joins the keys into a
	/// prefix and scans the whole table. For example, Lis("Guide") returns the seven records
	/// "Guide:1" to "Guide:7" and none of the "ABTest..._Guide" records, because matching starts at
	/// the first character of the key.
	/// </summary>
	public static List<ConfigGuide> Lis(params object[] keys)
	{
		// Builds the table if this is the first call, because the loop below reads msData
		// directly.
		Dic();
		// Each key is turned to text and followed by ":". Lis("Guide", 1) gives "Guide:1:", and
		// with no keys the prefix stays empty, so every record in the table is returned (33 in
		// all). A null element among the keys makes ToString throw.
		string tSearchKey = "";
		foreach (var tKey in keys)
			tSearchKey += tKey.ToString() + ":";

		// A new list on every call. It is empty, not null, when nothing matches.
		List<ConfigGuide> rLis = new List<ConfigGuide>();
		// Results come out in the dictionary's enumeration order, which Dictionary does not
		// promise to be by index. Sort by index where step order matters.
		foreach (KeyValuePair<string, ConfigGuide> tKeyValue in msData)
		{
			// A ":" is appended to the stored key so that only whole segments match.
			// Lis("ABTest1171_Guide", 1) searches for "ABTest1171_Guide:1:", which matches
			// "ABTest1171_Guide:1:" but not "ABTest1171_Guide:10:".
			if ((tKeyValue.Key + ":").StartsWith(tSearchKey))
			{
				rLis.Add(tKeyValue.Value);
			}
		}

		// The list is new, but its elements are the same instances stored in msData.
		return rLis;
	}

	/// <summary>
	/// Builds the whole table on the first call and after that only returns it. It hands back the
	/// live dictionary, not a copy, so entries a caller adds or removes are seen by every later Lis
	/// and Tem call.
	/// </summary>
	public static Dictionary<string, ConfigGuide> Dic()
	{
		if (!msIsInit)
		{
			// The flag is set before any record is added. Later calls therefore skip this block,
			// even calls made while it is still running.
			msIsInit = true;
			ConfigGuide  tConfigGuide;
			// Each block creates a fresh instance and sets all fourteen fields. The variable is
			// reused but the objects are not, so no two records share state.
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "Guide:1";
			tConfigGuide.index = 1;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Narrate";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "ChapterLevel";
			tConfigGuide.triggerValue = "1";
			tConfigGuide.methodType = "AddCoin";
			tConfigGuide.methodValue = "0";
			tConfigGuide.cofigLanguageKey = "GuideIndex10";
			// Dictionary.Add throws ArgumentException on a duplicate key, so every key in this
			// table must be unique. Records are stored under their own key field, so a lookup key
			// and a record's key never differ.
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "Guide:2";
			tConfigGuide.index = 2;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Down/_Tsfm_DownBtns/EquipLevelUp/Btn";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "2";
			tConfigGuide.methodType = "Default";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex11";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "Guide:3";
			tConfigGuide.index = 3;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Supple";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "3";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex12";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "Guide:4";
			tConfigGuide.index = 4;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Top/Container/Right/_Btn_LevelUp";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "CanChapterLevel";
			tConfigGuide.triggerValue = "2";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex13";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "Guide:5";
			tConfigGuide.index = 5;
			tConfigGuide.startIndex = 4;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Centre/_UILevelUpPopWindow/_Tsfm_Window/_Btn_CommonGetCoin";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = false;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "5";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "Guide:6";
			tConfigGuide.index = 6;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Top/_Tsfm_TopRightADs/AdsItem_SpeedUp";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "6";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex14";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "Guide:7";
			tConfigGuide.index = 7;
			tConfigGuide.startIndex = 6;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Centre/_UIAdsTips/_Tsfm_Window/_Btn_BtnWatch";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = false;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "7";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "";
			msData.Add(tConfigGuide.key, tConfigGuide);

			// The ABTest1161 group repeats steps 1 to 7 of "Guide" with the same field values and
			// adds a step 8. Lis with the group name returns all eight steps.
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1161_Guide:1";
			tConfigGuide.index = 1;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Narrate";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "ChapterLevel";
			tConfigGuide.triggerValue = "1";
			tConfigGuide.methodType = "AddCoin";
			tConfigGuide.methodValue = "0";
			tConfigGuide.cofigLanguageKey = "GuideIndex10";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1161_Guide:2";
			tConfigGuide.index = 2;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Down/_Tsfm_DownBtns/EquipLevelUp/Btn";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "2";
			tConfigGuide.methodType = "Default";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex11";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1161_Guide:3";
			tConfigGuide.index = 3;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Supple";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "3";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex12";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1161_Guide:4";
			tConfigGuide.index = 4;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Top/Container/Right/_Btn_LevelUp";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "CanChapterLevel";
			tConfigGuide.triggerValue = "2";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex13";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1161_Guide:5";
			tConfigGuide.index = 5;
			tConfigGuide.startIndex = 4;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Centre/_UILevelUpPopWindow/_Tsfm_Window/_Btn_CommonGetCoin";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = false;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "5";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1161_Guide:6";
			tConfigGuide.index = 6;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Top/_Tsfm_TopRightADs/AdsItem_SpeedUp";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "6";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex14";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1161_Guide:7";
			tConfigGuide.index = 7;
			tConfigGuide.startIndex = 6;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Centre/_UIAdsTips/_Tsfm_Window/_Btn_BtnWatch";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = false;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "7";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1161_Guide:8";
			tConfigGuide.index = 8;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Narrate";
			tConfigGuide.targetUIType = "Default";
			// Step 8 adds a "Narrate" step with a target path, triggered by "ChapterLevel" "3". It
			// is the only record with isHideButton set to true.
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Down/DownRight/_Tsfm_MiniGames";
			tConfigGuide.isHideButton = true;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "ChapterLevel";
			tConfigGuide.triggerValue = "3";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex17";
			msData.Add(tConfigGuide.key, tConfigGuide);

			// The ABTest1171 group repeats steps 1 to 7 of "Guide" and adds steps 8 to 11. Because
			// its keys reach two digits, the whole-segment matching in Lis keeps step 1 apart from
			// step 10 and step 11.
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1171_Guide:1";
			tConfigGuide.index = 1;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Narrate";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "ChapterLevel";
			tConfigGuide.triggerValue = "1";
			tConfigGuide.methodType = "AddCoin";
			tConfigGuide.methodValue = "0";
			tConfigGuide.cofigLanguageKey = "GuideIndex10";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1171_Guide:2";
			tConfigGuide.index = 2;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Down/_Tsfm_DownBtns/EquipLevelUp/Btn";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "2";
			tConfigGuide.methodType = "Default";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex11";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1171_Guide:3";
			tConfigGuide.index = 3;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Supple";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "3";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex12";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1171_Guide:4";
			tConfigGuide.index = 4;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Top/Container/Right/_Btn_LevelUp";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "CanChapterLevel";
			tConfigGuide.triggerValue = "2";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex13";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1171_Guide:5";
			tConfigGuide.index = 5;
			tConfigGuide.startIndex = 4;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Centre/_UILevelUpPopWindow/_Tsfm_Window/_Btn_CommonGetCoin";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = false;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "5";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1171_Guide:6";
			tConfigGuide.index = 6;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Top/_Tsfm_TopRightADs/AdsItem_SpeedUp";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "6";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex14";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1171_Guide:7";
			tConfigGuide.index = 7;
			tConfigGuide.startIndex = 6;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Centre/_UIAdsTips/_Tsfm_Window/_Btn_BtnWatch";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = false;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "7";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "";
			msData.Add(tConfigGuide.key, tConfigGuide);
			// Step 8 reuses step 4's target and "CanChapterLevel" trigger, with triggerValue "3"
			// instead of "2".
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1171_Guide:8";
			tConfigGuide.index = 8;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Top/Container/Right/_Btn_LevelUp";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "CanChapterLevel";
			tConfigGuide.triggerValue = "3";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex13";
			msData.Add(tConfigGuide.key, tConfigGuide);
			// Step 9 has the same values as step 8 of the ABTest1161 group, except that
			// isHideButton is false here.
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1171_Guide:9";
			tConfigGuide.index = 9;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Narrate";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Down/DownRight/_Tsfm_MiniGames";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "ChapterLevel";
			tConfigGuide.triggerValue = "3";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex17";
			msData.Add(tConfigGuide.key, tConfigGuide);
			// Step 10 repeats the same target and trigger type once more, with triggerValue "4".
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1171_Guide:10";
			tConfigGuide.index = 10;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Top/Container/Right/_Btn_LevelUp";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "CanChapterLevel";
			tConfigGuide.triggerValue = "4";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex13";
			msData.Add(tConfigGuide.key, tConfigGuide);
			// Step 11 is triggered by "ChapterLevel" "4", the same level value step 10 uses for
			// "CanChapterLevel".
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1171_Guide:11";
			tConfigGuide.index = 11;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Down/DownRight/_Tsfm_OtherLevelUpPop/_Btn_OtherLevelUpPop";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "ChapterLevel";
			tConfigGuide.triggerValue = "4";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex15";
			msData.Add(tConfigGuide.key, tConfigGuide);
			// The ABTest1181 group repeats steps 1 to 7 of "Guide" with the same values and adds
			// no further steps.
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1181_Guide:1";
			tConfigGuide.index = 1;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Narrate";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "ChapterLevel";
			tConfigGuide.triggerValue = "1";
			tConfigGuide.methodType = "AddCoin";
			tConfigGuide.methodValue = "0";
			tConfigGuide.cofigLanguageKey = "GuideIndex10";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1181_Guide:2";
			tConfigGuide.index = 2;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Down/_Tsfm_DownBtns/EquipLevelUp/Btn";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "2";
			tConfigGuide.methodType = "Default";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex11";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1181_Guide:3";
			tConfigGuide.index = 3;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Supple";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "3";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex12";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1181_Guide:4";
			tConfigGuide.index = 4;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Top/Container/Right/_Btn_LevelUp";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "CanChapterLevel";
			tConfigGuide.triggerValue = "2";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex13";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1181_Guide:5";
			tConfigGuide.index = 5;
			tConfigGuide.startIndex = 4;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Centre/_UILevelUpPopWindow/_Tsfm_Window/_Btn_CommonGetCoin";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = false;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "5";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1181_Guide:6";
			tConfigGuide.index = 6;
			tConfigGuide.startIndex = -1;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Down/_UIGame/_Tsfm_Top/_Tsfm_TopRightADs/AdsItem_SpeedUp";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = true;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "6";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "GuideIndex14";
			msData.Add(tConfigGuide.key, tConfigGuide);
			tConfigGuide = new ConfigGuide();
			tConfigGuide.key = "ABTest1181_Guide:7";
			tConfigGuide.index = 7;
			tConfigGuide.startIndex = 6;
			tConfigGuide.guideType = "Force";
			tConfigGuide.targetUIType = "Default";
			tConfigGuide.targetValue = "Centre/_UIAdsTips/_Tsfm_Window/_Btn_BtnWatch";
			tConfigGuide.isHideButton = false;
			tConfigGuide.isCloseAllWindow = false;
			tConfigGuide.isShowMask = true;
			tConfigGuide.triggerType = "GuideIndex";
			tConfigGuide.triggerValue = "7";
			tConfigGuide.methodType = "InheritedOnClick";
			tConfigGuide.methodValue = "null";
			tConfigGuide.cofigLanguageKey = "";
			msData.Add(tConfigGuide.key, tConfigGuide);
		}
		// Returns the shared table itself on every call, whether or not this call built it.
		return msData;
	}

	/// <summary>
	/// Finds one record by exact key. The first argument is used as it is, and each further
	/// argument is appended after a ":". Tem("Guide", 3) and Tem("Guide:3") both look up "Guide:3".
	/// At least one key is required, because keys[0] is read without a check. A key that matches no
	/// record returns null rather than throwing.
	/// </summary>
	public static ConfigGuide Tem(params object[] keys)
	{
		// Builds the table if this is the first call, because the lookup below reads msData
		// directly.
		Dic ();
		// Unlike Lis, no ":" is added after the last part, because this is an exact match and not
		// a prefix search.
		StringBuilder tSearchKey = new StringBuilder(keys[0].ToString());
		if (keys.Length > 1) {
			// Integer keys become their decimal text, so Tem("ABTest1171_Guide", 10) looks up
			// "ABTest1171_Guide:10".
			for (int i = 1; i < keys.Length; i++) {
				tSearchKey.Append(":").Append(keys[i].ToString());
			}
		}
		// TryGetValue is used so that a missing key gives null here instead of the
		// KeyNotFoundException the indexer would throw.
		if (msData.TryGetValue(tSearchKey.ToString(), out var data)) {
			return data;
		}
		// Callers must check for null before reading any field of the result.
		return null;
	}


}
