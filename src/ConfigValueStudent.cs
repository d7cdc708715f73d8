/*
 * Keeps twelve ConfigValueStudent rows, built in code and keyed by strings such as "actor:3", in a
 * static dictionary shared by every caller. Dic fills msData on its first call and returns the
 * same dictionary afterwards. Lis and Tem both call Dic first, so no separate setup step is
 * needed. Tem joins its arguments with ':' into one exact key, while Lis returns every row whose
 * key begins with the given whole segments.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System;

public class ConfigValueStudent
{

	/// <summary>
	/// Colon-separated key, matched exactly by Tem and by whole segments in Lis.
	/// </summary>
	public string key; 
	public string chapterID; 
	public int initLevel; 
	public int maxLevel; 
	public float upgradeExp_GrowthFactor; 
	public float upgradeCoin_GrowthFactor; 
	public float unlockNeed; 
	public float diamondNeed_GrowthFactor; 

	/// <summary>
	/// Appends ':' after each argument to build a prefix, then tests it against each row key plus a
	/// trailing ':'. Lis("actor", 1) builds "actor:1:" and so matches actor:1 but not actor:10,
	/// because "actor:10:" does not start with "actor:1:". Lis("actor") returns all twelve rows.
	/// With no arguments the prefix is empty and every row matches. Rows come back in the
	/// dictionary's enumeration order.
	/// </summary>
	public static List<ConfigValueStudent> Lis(params object[] keys)
	{		
		Dic();
		
		string keyStr = "";
		foreach (var item in keys)
		{
			keyStr = keyStr + item.ToString() + ":";
		}
		
		var result = new List<ConfigValueStudent>();
		foreach (var item in msData)
		{
			if ((item.Key + ":").StartsWith(keyStr))
			{
				result.Add(item.Value);
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// msIsInit is set before any row is added, so later calls skip this block and return the same
	/// dictionary. Adding a key that is already present throws ArgumentException, so keys must stay
	/// unique.
	/// </summary>
	public static Dictionary<string , ConfigValueStudent > Dic()
	{
		if (!msIsInit)
		{

			msIsInit = true;
						
			var item1 = new ConfigValueStudent();
			item1.key = "actor:1";
			// chapterID is the literal text "null", not a null reference, for actor:1 and actor:2,
			// and every numeric field of both rows is 0.
			item1.chapterID = "null";
			item1.initLevel = 0;
			item1.maxLevel = 0;
			item1.upgradeExp_GrowthFactor = 0f;
			item1.upgradeCoin_GrowthFactor = 0f;
			item1.unlockNeed = 0f;
			item1.diamondNeed_GrowthFactor = 0f;
			msData.Add(item1.key, item1);
			
			var item2 = new ConfigValueStudent();
			item2.key = "actor:2";
			item2.chapterID = "null";
			item2.initLevel = 0;
			item2.maxLevel = 0;
			item2.upgradeExp_GrowthFactor = 0f;
			item2.upgradeCoin_GrowthFactor = 0f;
			item2.unlockNeed = 0f;
			item2.diamondNeed_GrowthFactor = 0f;
			msData.Add(item2.key, item2);
			
			var item3 = new ConfigValueStudent();
			item3.key = "actor:3";
			// From actor:3 on, each chapter has two rows whose exp and coin growth factors sum to
			// 0.05, for example 0.02 + 0.03 here. unlockNeed rises by 25 per chapter (25 to 125)
			// and diamondNeed_GrowthFactor rises by 5 (10 to 30).
			item3.chapterID = "chapter:1";
			item3.initLevel = 0;
			item3.maxLevel = 20;
			item3.upgradeExp_GrowthFactor = 0.02f;
			item3.upgradeCoin_GrowthFactor = 0.03f;
			item3.unlockNeed = 25f;
			item3.diamondNeed_GrowthFactor = 10f;
			msData.Add(item3.key, item3);
			
			var item4 = new ConfigValueStudent();
			item4.key = "actor:4";
			item4.chapterID = "chapter:1";
			item4.initLevel = 0;
			item4.maxLevel = 20;
			item4.upgradeExp_GrowthFactor = 0.03f;
			item4.upgradeCoin_GrowthFactor = 0.02f;
			item4.unlockNeed = 25f;
			item4.diamondNeed_GrowthFactor = 10f;
			msData.Add(item4.key, item4);
			
			var item5 = new ConfigValueStudent();
			item5.key = "actor:5";
			item5.chapterID = "chapter:2";
			item5.initLevel = 0;
			item5.maxLevel = 20;
			item5.upgradeExp_GrowthFactor = 0.015f;
			item5.upgradeCoin_GrowthFactor = 0.035f;
			item5.unlockNeed = 50f;
			item5.diamondNeed_GrowthFactor = 15f;
			msData.Add(item5.key, item5);
			
			var item6 = new ConfigValueStudent();
			item6.key = "actor:6";
			item6.chapterID = "chapter:2";
			item6.initLevel = 0;
			item6.maxLevel = 20;
			item6.upgradeExp_GrowthFactor = 0.035f;
			item6.upgradeCoin_GrowthFactor = 0.015f;
			item6.unlockNeed = 50f;
			item6.diamondNeed_GrowthFactor = 15f;
			msData.Add(item6.key, item6);
			
			var item7 = new ConfigValueStudent();
			item7.key = "actor:7";
			item7.chapterID = "chapter:3";
			item7.initLevel = 0;
			item7.maxLevel = 20;
			item7.upgradeExp_GrowthFactor = 0.01f;
			item7.upgradeCoin_GrowthFactor = 0.04f;
			item7.unlockNeed = 75f;
			item7.diamondNeed_GrowthFactor = 20f;
			msData.Add(item7.key, item7);
			
			var item8 = new ConfigValueStudent();
			item8.key = "actor:8";
			item8.chapterID = "chapter:3";
			item8.initLevel = 0;
			item8.maxLevel = 20;
			item8.upgradeExp_GrowthFactor = 0.04f;
			item8.upgradeCoin_GrowthFactor = 0.01f;
			item8.unlockNeed = 75f;
			item8.diamondNeed_GrowthFactor = 20f;
			msData.Add(item8.key, item8);
			
			var item9 = new ConfigValueStudent();
			item9.key = "actor:9";
			item9.chapterID = "chapter:4";
			item9.initLevel = 0;
			item9.maxLevel = 20;
			item9.upgradeExp_GrowthFactor = 0.005f;
			item9.upgradeCoin_GrowthFactor = 0.045f;
			item9.unlockNeed = 100f;
			item9.diamondNeed_GrowthFactor = 25f;
			msData.Add(item9.key, item9);
			
			var item10 = new ConfigValueStudent();
			item10.key = "actor:10";
			item10.chapterID = "chapter:4";
			item10.initLevel = 0;
			item10.maxLevel = 20;
			item10.upgradeExp_GrowthFactor = 0.045f;
			item10.upgradeCoin_GrowthFactor = 0.005f;
			item10.unlockNeed = 100f;
			item10.diamondNeed_GrowthFactor = 25f;
			msData.Add(item10.key, item10);
			
			var item11 = new ConfigValueStudent();
			item11.key = "actor:11";
			item11.chapterID = "chapter:5";
			item11.initLevel = 0;
			item11.maxLevel = 20;
			item11.upgradeExp_GrowthFactor = 0f;
			item11.upgradeCoin_GrowthFactor = 0.05f;
			item11.unlockNeed = 125f;
			item11.diamondNeed_GrowthFactor = 30f;
			msData.Add(item11.key, item11);
			
			var item12 = new ConfigValueStudent();
			item12.key = "actor:12";
			item12.chapterID = "chapter:5";
			item12.initLevel = 0;
			item12.maxLevel = 20;
			item12.upgradeExp_GrowthFactor = 0.05f;
			item12.upgradeCoin_GrowthFactor = 0f;
			item12.unlockNeed = 125f;
			item12.diamondNeed_GrowthFactor = 30f;
			msData.Add(item12.key, item12);
			

		}

		return msData;
	}

	/// <summary>
	/// Joins the arguments with ':' into one exact key, so Tem("actor", 3) and Tem("actor:3") both
	/// find the same row. Returns null when the key is absent; an empty argument list throws
	/// IndexOutOfRangeException on keys[0].
	/// </summary>
	public static ConfigValueStudent Tem(params object[] keys)
	{
		Dic();
		
		var keyStr = new StringBuilder(keys[0].ToString());
		if (keys.Length >1){
			for (int i=1;i<keys.Length;++i)
			{
				keyStr.Append(":").Append(keys[i].ToString());
			}
		}
		ConfigValueStudent result;
		if (msData.TryGetValue(keyStr.ToString(), out result))
		{
			return result ;
		}
		return null;

	}
	
	/// <summary>
	/// Shared by all callers and filled only through Dic.
	/// </summary>
	protected  static Dictionary<string , ConfigValueStudent > msData = new Dictionary<string, ConfigValueStudent>();
	protected  static bool msIsInit = false;
}
