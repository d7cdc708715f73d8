/*
 * Keeps four ConfigValueTutor rows, keyed "tutor:1" to "tutor:4", in a static dictionary that Dic
 * fills on its first call and returns on every later one. Tem builds one exact colon-joined key
 * and returns the matching row or null. Lis returns every row whose key begins with the given
 * whole segments.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System;

public class ConfigValueTutor
{

	public string key; 
	public int unlockIndex; 
	public int initLevel; 
	public int maxLevel; 
	public string buffType; 
	public float buffValue_Base; 
	public float buffValue_GrowthFactor; 
	public float unlockNeed; 
	public float diamondNeed_GrowthFactor; 
	public float attackValue; 
	public float hpValue; 

	/// <summary>
	/// Lis("tutor", 1) builds the prefix "tutor:1:", which matches only tutor:1. With no arguments
	/// every row matches, in dictionary enumeration order.
	/// </summary>
	public static List<ConfigValueTutor> Lis(params object[] keys)
	{		
		Dic();
		
		string keyStr = "";
		foreach (var item in keys)
		{
			keyStr = keyStr + item.ToString() + ":";
		}
		
		var result = new List<ConfigValueTutor>();
		foreach (var item in msData)
		{
			if ((item.Key + ":").StartsWith(keyStr))
			{
				result.Add(item.Value);
			}
		}
		
		return result;
	}
	
	public static Dictionary<string , ConfigValueTutor > Dic()
	{
		if (!msIsInit)
		{

			// Set before the rows are added, so later calls return msData without adding them
			// again, which would throw on the duplicate keys.
			msIsInit = true;
						
			var item1 = new ConfigValueTutor();
			item1.key = "tutor:1";
			// unlockIndex runs from 1 to 4 in row order, matching the number in each key.
			item1.unlockIndex = 1;
			item1.initLevel = 0;
			item1.maxLevel = 30;
			item1.buffType = "";
			item1.buffValue_Base = 60f;
			item1.buffValue_GrowthFactor = 10f;
			item1.unlockNeed = 50f;
			item1.diamondNeed_GrowthFactor = 20f;
			item1.attackValue = 20f;
			item1.hpValue = 10f;
			msData.Add(item1.key, item1);
			
			var item2 = new ConfigValueTutor();
			item2.key = "tutor:2";
			item2.unlockIndex = 2;
			item2.initLevel = 0;
			item2.maxLevel = 10;
			item2.buffType = "";
			item2.buffValue_Base = 0f;
			item2.buffValue_GrowthFactor = 0.5f;
			item2.unlockNeed = 100f;
			item2.diamondNeed_GrowthFactor = 30f;
			item2.attackValue = 30f;
			item2.hpValue = 15f;
			msData.Add(item2.key, item2);
			
			var item3 = new ConfigValueTutor();
			item3.key = "tutor:3";
			item3.unlockIndex = 3;
			item3.initLevel = 0;
			item3.maxLevel = 10;
			item3.buffType = "";
			item3.buffValue_Base = 0f;
			item3.buffValue_GrowthFactor = 0.02f;
			item3.unlockNeed = 200f;
			item3.diamondNeed_GrowthFactor = 50f;
			item3.attackValue = 50f;
			item3.hpValue = 25f;
			msData.Add(item3.key, item3);
			
			// tutor:3 and tutor:4 share every value except key and unlockIndex.
			var item4 = new ConfigValueTutor();
			item4.key = "tutor:4";
			item4.unlockIndex = 4;
			item4.initLevel = 0;
			item4.maxLevel = 10;
			item4.buffType = "";
			item4.buffValue_Base = 0f;
			item4.buffValue_GrowthFactor = 0.02f;
			item4.unlockNeed = 200f;
			item4.diamondNeed_GrowthFactor = 50f;
			item4.attackValue = 50f;
			item4.hpValue = 25f;
			msData.Add(item4.key, item4);
			

		}

		return msData;
	}

	public static ConfigValueTutor Tem(params object[] keys)
	{
		Dic();
		
		// An empty argument list throws on keys[0]; Tem("tutor", 2) looks up "tutor:2".
		var keyStr = new StringBuilder(keys[0].ToString());
		if (keys.Length >1){
			for (int i=1;i<keys.Length;++i)
			{
				keyStr.Append(":").Append(keys[i].ToString());
			}
		}
		ConfigValueTutor result;
		if (msData.TryGetValue(keyStr.ToString(), out result))
		{
			return result ;
		}
		return null;

	}
	
	protected  static Dictionary<string , ConfigValueTutor > msData = new Dictionary<string, ConfigValueTutor>();
	protected  static bool msIsInit = false;
}
