/*
 * Holds a fixed table of nine entries, built in code on first use and looked up by colon-joined
 * keys, either exactly or by key prefix. Dic fills the shared static dictionary once, and Lis and
 * Tem call it before reading, so any of the three can be the first call and still see the full
 * table.
 */
using System;
using System.Collections.Generic;

public class ConfigDirectGetCoinOrToken {
	public string key;
	public float targetValue;
	public float probabilityValue;
	public string moneyType;
	public string languageKey;
	public float outputTimeValue;

	/// <summary>
	/// Shared by every caller. Dic returns this same instance, so changes made through it are seen
	/// by later Lis and Tem calls.
	/// </summary>
	protected static Dictionary<string, ConfigDirectGetCoinOrToken> msData = new Dictionary<string, ConfigDirectGetCoinOrToken>();
	/// <summary>
	/// Set to true as soon as Dic starts filling the table, so the entries are added only once per
	/// run.
	/// </summary>
	protected static bool msIsInit = false;

	/// <summary>
	/// Returns every entry whose key starts with the given parts. For example, Lis("diamond")
	/// builds "diamond:" and yields the seven diamond entries, while a call with no arguments
	/// builds an empty prefix and yields all nine.
	/// </summary>
	public static List<ConfigDirectGetCoinOrToken> Lis(params object[] keys) {
		Dic();
		var _key = "";
		foreach(var key in keys) {
			_key += key.ToString() + ":";
		}
		var list = new List<ConfigDirectGetCoinOrToken>();
		foreach(var item in msData) {
			// Both sides end in a colon, so a prefix only matches whole parts: "ads:1:" would not
			// match a key "ads:10".
			if((item.Key.ToString() + ":").StartsWith(_key))
				list.Add(item.Value);
		}
		return list;
	}

	public static Dictionary<string, ConfigDirectGetCoinOrToken> Dic() {
		if(!msIsInit) {
			msIsInit = true;

			var item0 = new ConfigDirectGetCoinOrToken();
			item0.key = "ads:1";
			item0.targetValue = 0f;
			item0.probabilityValue = 100;
			item0.moneyType = "Coin";
			item0.languageKey = "64";
			item0.outputTimeValue = 300;
			msData.Add(item0.key, item0);
			var item1 = new ConfigDirectGetCoinOrToken();
			item1.key = "ads:2";
			item1.targetValue = 0f;
			item1.probabilityValue = 0;
			item1.moneyType = "Token";
			item1.languageKey = "63";
			item1.outputTimeValue = 0;
			msData.Add(item1.key, item1);

			var item2 = new ConfigDirectGetCoinOrToken();
			item2.key = "diamond:1";
			item2.targetValue = 15f;
			item2.probabilityValue = 10;
			item2.moneyType = "";
			item2.languageKey = "";
			item2.outputTimeValue = 0;
			msData.Add(item2.key, item2);
			var item3 = new ConfigDirectGetCoinOrToken();
			item3.key = "diamond:2";
			item3.targetValue = 16f;
			item3.probabilityValue = 10;
			item3.moneyType = "";
			item3.languageKey = "";
			item3.outputTimeValue = 0;
			msData.Add(item3.key, item3);
			var item4 = new ConfigDirectGetCoinOrToken();
			item4.key = "diamond:3";
			item4.targetValue = 17f;
			item4.probabilityValue = 10;
			item4.moneyType = "";
			item4.languageKey = "";
			item4.outputTimeValue = 0;
			msData.Add(item4.key, item4);
			var item5 = new ConfigDirectGetCoinOrToken();
			item5.key = "diamond:4";
			item5.targetValue = 18f;
			item5.probabilityValue = 10;
			item5.moneyType = "";
			item5.languageKey = "";
			item5.outputTimeValue = 0;
			msData.Add(item5.key, item5);
			var item6 = new ConfigDirectGetCoinOrToken();
			item6.key = "diamond:5";
			item6.targetValue = 19f;
			item6.probabilityValue = 10;
			item6.moneyType = "";
			item6.languageKey = "";
			item6.outputTimeValue = 0;
			msData.Add(item6.key, item6);
			var item7 = new ConfigDirectGetCoinOrToken();
			item7.key = "diamond:6";
			item7.targetValue = 20f;
			item7.probabilityValue = 10;
			item7.moneyType = "";
			item7.languageKey = "";
			item7.outputTimeValue = 0;
			msData.Add(item7.key, item7);
			var item8 = new ConfigDirectGetCoinOrToken();
			item8.key = "diamond:7";
			item8.targetValue = 21f;
			item8.probabilityValue = 10;
			item8.moneyType = "";
			item8.languageKey = "";
			item8.outputTimeValue = 0;
			msData.Add(item8.key, item8);
		}
		return msData;
	}

	/// <summary>
	/// Looks up one entry by its exact key and returns null when it is absent; Tem("ads", 2) builds
	/// "ads:2".
	/// </summary>
	public static ConfigDirectGetCoinOrToken Tem(params object[] keys) {
		Dic();
		// At least one key is needed, since keys[0] is read without a length check.
		var _key = new System.Text.StringBuilder(keys[0].ToString());
		if(keys.Length > 1)
			for(int i = 1; i < keys.Length; i++)
				_key.Append(":").Append(keys[i].ToString());
		ConfigDirectGetCoinOrToken item;
		if(msData.TryGetValue(_key.ToString(), out item)) {
			return item;
		}
		return null;
	}
}
