/*
 * Holds a fixed table of thirty-six entries, each pairing a text with a sprite name, built in code
 * the first time any of its static methods runs. Keys have three colon-separated parts: "device",
 * a group such as "1.1", and an index from 1 to 3. This lets Lis select a whole group by prefix
 * while Tem fetches a single entry by its full key. The dictionary and its init flag are static
 * and shared by every caller.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// One row of the table. Its key is also the dictionary key, so keys must be unique, or
/// Dictionary.Add throws while the table is being built.
/// </summary>
public class ConfigEmoji {
	public string key;
	public string text;
	public string sprite;

	/// <summary>
	/// Keyed by the same string stored in each entry's key field; Dic hands out this live instance
	/// rather than a copy.
	/// </summary>
	protected static Dictionary<string, ConfigEmoji> msData = new Dictionary<string, ConfigEmoji>();
	protected static bool msIsInit = false;

	/// <summary>
	/// Each argument is turned to text and followed by a colon. Lis("device", "1.2") gives
	/// "device:1.2:" and returns the three entries of that group, and Lis("device") returns all
	/// thirty-six. A call with no arguments also matches every key, because the empty prefix starts
	/// every string.
	/// </summary>
	public static List<ConfigEmoji> Lis(params object[] keys) {
		Dic();
		var _key = "";
		foreach(var key in keys) {
			_key += key.ToString() + ":";
		}
		var list = new List<ConfigEmoji>();
		foreach(var item in msData) {
			// Appending a colon to the stored key lets a full three-part query match its own
			// entry: "device:1.1:1:" starts with "device:1.1:1:".
			if((item.Key.ToString() + ":").StartsWith(_key))
				list.Add(item.Value);
		}
		return list;
	}

	/// <summary>
	/// Builds the table on the first call only and returns the shared dictionary on every call; Lis
	/// and Tem both run it before reading.
	/// </summary>
	public static Dictionary<string, ConfigEmoji> Dic() {
		if(!msIsInit) {
			// Setting the flag first means every later call skips this block.
			msIsInit = true;

			var item0 = new ConfigEmoji();
			item0.key = "device:1.1:1";
			item0.text = "Eonji1.1.1";
			item0.sprite = "emoji01";
			msData.Add(item0.key, item0);
			var item1 = new ConfigEmoji();
			item1.key = "device:1.1:2";
			item1.text = "Eonji1.1.2";
			item1.sprite = "emoji02";
			msData.Add(item1.key, item1);
			var item2 = new ConfigEmoji();
			item2.key = "device:1.1:3";
			item2.text = "Eonji1.1.3";
			item2.sprite = "emoji03";
			msData.Add(item2.key, item2);
			var item3 = new ConfigEmoji();
			item3.key = "device:1.2:1";
			item3.text = "Eonji1.2.1";
			item3.sprite = "emoji04";
			msData.Add(item3.key, item3);
			var item4 = new ConfigEmoji();
			item4.key = "device:1.2:2";
			item4.text = "Eonji1.2.2";
			item4.sprite = "emoji05";
			msData.Add(item4.key, item4);
			var item5 = new ConfigEmoji();
			item5.key = "device:1.2:3";
			item5.text = "Eonji1.2.3";
			item5.sprite = "emoji06";
			msData.Add(item5.key, item5);
			var item6 = new ConfigEmoji();
			item6.key = "device:1.3:1";
			item6.text = "Eonji1.3.1";
			item6.sprite = "emoji07";
			msData.Add(item6.key, item6);
			var item7 = new ConfigEmoji();
			item7.key = "device:1.3:2";
			item7.text = "Eonji1.3.2";
			item7.sprite = "emoji08";
			msData.Add(item7.key, item7);
			var item8 = new ConfigEmoji();
			item8.key = "device:1.3:3";
			item8.text = "Eonji1.3.3";
			item8.sprite = "emoji09";
			msData.Add(item8.key, item8);
			var item9 = new ConfigEmoji();
			item9.key = "device:1.4:1";
			item9.text = "Eonji1.4.1";
			item9.sprite = "emoji10";
			msData.Add(item9.key, item9);
			var item10 = new ConfigEmoji();
			item10.key = "device:1.4:2";
			item10.text = "Eonji1.4.2";
			item10.sprite = "emoji11";
			msData.Add(item10.key, item10);
			var item11 = new ConfigEmoji();
			item11.key = "device:1.4:3";
			item11.text = "Eonji1.4.3";
			item11.sprite = "emoji12";
			msData.Add(item11.key, item11);
			var item12 = new ConfigEmoji();
			item12.key = "device:2.1:1";
			item12.text = "Eonji2.1.1";
			item12.sprite = "emoji13";
			msData.Add(item12.key, item12);
			var item13 = new ConfigEmoji();
			item13.key = "device:2.1:2";
			item13.text = "Eonji2.1.2";
			item13.sprite = "emoji14";
			msData.Add(item13.key, item13);
			var item14 = new ConfigEmoji();
			item14.key = "device:2.1:3";
			item14.text = "Eonji2.1.3";
			item14.sprite = "emoji15";
			msData.Add(item14.key, item14);
			var item15 = new ConfigEmoji();
			item15.key = "device:2.2:1";
			item15.text = "Eonji2.2.1";
			item15.sprite = "emoji16";
			msData.Add(item15.key, item15);
			var item16 = new ConfigEmoji();
			item16.key = "device:2.2:2";
			item16.text = "Eonji2.2.2";
			item16.sprite = "emoji17";
			msData.Add(item16.key, item16);
			var item17 = new ConfigEmoji();
			item17.key = "device:2.2:3";
			item17.text = "Eonji2.2.3";
			item17.sprite = "emoji18";
			msData.Add(item17.key, item17);
			var item18 = new ConfigEmoji();
			item18.key = "device:2.3:1";
			item18.text = "Eonji2.3.1";
			item18.sprite = "emoji19";
			msData.Add(item18.key, item18);
			var item19 = new ConfigEmoji();
			item19.key = "device:2.3:2";
			item19.text = "Eonji2.3.2";
			item19.sprite = "emoji20";
			msData.Add(item19.key, item19);
			var item20 = new ConfigEmoji();
			item20.key = "device:2.3:3";
			item20.text = "Eonji2.3.3";
			item20.sprite = "emoji21";
			msData.Add(item20.key, item20);
			var item21 = new ConfigEmoji();
			item21.key = "device:2.4:1";
			item21.text = "Eonji2.4.1";
			item21.sprite = "emoji22";
			msData.Add(item21.key, item21);
			var item22 = new ConfigEmoji();
			item22.key = "device:2.4:2";
			item22.text = "Eonji2.4.2";
			item22.sprite = "emoji23";
			msData.Add(item22.key, item22);
			var item23 = new ConfigEmoji();
			item23.key = "device:2.4:3";
			item23.text = "Eonji2.4.3";
			item23.sprite = "emoji24";
			msData.Add(item23.key, item23);
			// From this group on, the sprite names repeat those of the 2.x groups, so device:3.1:1
			// and device:2.1:1 both show emoji13; a sprite name does not identify one entry.
			var item24 = new ConfigEmoji();
			item24.key = "device:3.1:1";
			item24.text = "Eonji3.1.1";
			item24.sprite = "emoji13";
			msData.Add(item24.key, item24);
			var item25 = new ConfigEmoji();
			item25.key = "device:3.1:2";
			item25.text = "Eonji3.1.2";
			item25.sprite = "emoji14";
			msData.Add(item25.key, item25);
			var item26 = new ConfigEmoji();
			item26.key = "device:3.1:3";
			item26.text = "Eonji3.1.3";
			item26.sprite = "emoji15";
			msData.Add(item26.key, item26);
			var item27 = new ConfigEmoji();
			item27.key = "device:3.2:1";
			item27.text = "Eonji3.2.1";
			item27.sprite = "emoji16";
			msData.Add(item27.key, item27);
			var item28 = new ConfigEmoji();
			item28.key = "device:3.2:2";
			item28.text = "Eonji3.2.2";
			item28.sprite = "emoji17";
			msData.Add(item28.key, item28);
			var item29 = new ConfigEmoji();
			item29.key = "device:3.2:3";
			item29.text = "Eonji3.2.3";
			item29.sprite = "emoji18";
			msData.Add(item29.key, item29);
			var item30 = new ConfigEmoji();
			item30.key = "device:3.3:1";
			item30.text = "Eonji3.3.1";
			item30.sprite = "emoji19";
			msData.Add(item30.key, item30);
			var item31 = new ConfigEmoji();
			item31.key = "device:3.3:2";
			item31.text = "Eonji3.3.2";
			item31.sprite = "emoji20";
			msData.Add(item31.key, item31);
			var item32 = new ConfigEmoji();
			item32.key = "device:3.3:3";
			item32.text = "Eonji3.3.3";
			item32.sprite = "emoji21";
			msData.Add(item32.key, item32);
			var item33 = new ConfigEmoji();
			item33.key = "device:3.4:1";
			item33.text = "Eonji3.4.1";
			item33.sprite = "emoji22";
			msData.Add(item33.key, item33);
			var item34 = new ConfigEmoji();
			item34.key = "device:3.4:2";
			item34.text = "Eonji3.4.2";
			item34.sprite = "emoji23";
			msData.Add(item34.key, item34);
			var item35 = new ConfigEmoji();
			item35.key = "device:3.4:3";
			item35.text = "Eonji3.4.3";
			item35.sprite = "emoji24";
			msData.Add(item35.key, item35);
		}
		return msData;
	}

	/// <summary>
	/// Joins the arguments with colons and returns the entry whose key is equal, or null if there
	/// is none; Tem("device", "2.4", 3) builds "device:2.4:3".
	/// </summary>
	public static ConfigEmoji Tem(params object[] keys) {
		Dic();
		// Arguments are converted with ToString, so a group passed as a number rather than a
		// string is formatted by the current culture and may not match; passing "1.1" as text
		// avoids that. An empty call fails here on keys[0].
		var _key = new System.Text.StringBuilder(keys[0].ToString());
		if(keys.Length > 1)
			for(int i = 1; i < keys.Length; i++)
				_key.Append(":").Append(keys[i].ToString());
		ConfigEmoji item;
		if(msData.TryGetValue(_key.ToString(), out item)) {
			return item;
		}
		return null;
	}
}
