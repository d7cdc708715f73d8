/*
 * Holds a fixed table of twelve device entries, in three groups of four keyed "device:1.1" to
 * "device:3.4", each giving an animation name, a level cap and model names. Dic builds the rows
 * once on its first call and keeps them in the static msData dictionary. Lis and Tem call Dic
 * before reading, so no setup call is needed. Tem finds one row by its colon-joined key, and Lis
 * filters by key prefix, but the dot inside each key means a prefix match on the group number
 * alone finds nothing.
 */
using System; //System
using System.Collections.Generic; //List,Dictionary
using System.Text; //StringBuilder

public class ConfigCharges
{
    public string      key;
    public string      soleID;
    /// <summary>
    /// Follows the key's number, e.g. "anim_2.3" for "device:2.3".
    /// </summary>
    public string      animationName;
    /// <summary>
    /// 2 in all twelve rows.
    /// </summary>
    public int      intensifyLevelMax              = 0;
    /// <summary>
    /// Holds "ConfigLevel:" text naming another entry, like intensifyOtherValue below, and is
    /// stored unchanged; defaultModelName holds a plain name instead.
    /// </summary>
    public string      modelName;
    public string      intensifyOtherValue;
    /// <summary>
    /// The key's number plus a trailing letter, e.g. "device_1.1a".
    /// </summary>
    public string      defaultModelName;
    
    /// <summary>
    /// Lis joins each argument with a following colon and tests it against each stored key plus a
    /// colon. Lis("device") gives "device:" and returns all twelve rows. Lis("device", 1) gives
    /// "device:1:", which no key matches, since in "device:1.1:" the 1 is followed by a dot.
    /// Lis("device", "1.1") gives "device:1.1:" and returns that single row. With no arguments
    /// every row is returned.
    /// </summary>
    public static List<ConfigCharges> Lis(params object[] keys)
    {
	    Dic();
	    var tmpKeyStr = "";
	    foreach (var key in keys)
	    {
		    tmpKeyStr += $"{key}:";
	    }
		List<ConfigCharges> tmpConfigs = new List<ConfigCharges>();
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
    /// Adds the rows in key order, four per group, and returns msData itself, so a change through
    /// the result is seen by later Lis and Tem calls.
    /// </summary>
    public static Dictionary<string, ConfigCharges> Dic()
    {
	    if (!msIsInit)
	    {
		    // Set first so repeat calls return at once. Dictionary.Add throws on a repeated key,
		    // so every key below must differ.
		    msIsInit = true;
		    ConfigCharges tmpConfig = null;
		    
		    tmpConfig = new ConfigCharges();
			    tmpConfig.key = "device:1.1";
			    tmpConfig.soleID = "device:1.1";
			    tmpConfig.animationName = "anim_1.1";
			    tmpConfig.intensifyLevelMax = 2;
			    tmpConfig.modelName = "ConfigLevel:deviceModelNameItem1_1";
			    tmpConfig.intensifyOtherValue = "ConfigLevel:deviceintensifyOtherValueItem1_1";
			    tmpConfig.defaultModelName = "device_1.1a";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCharges();
			    tmpConfig.key = "device:1.2";
			    tmpConfig.soleID = "device:1.2";
			    tmpConfig.animationName = "anim_1.2";
			    tmpConfig.intensifyLevelMax = 2;
			    tmpConfig.modelName = "ConfigLevel:deviceModelNameItem1_2";
			    tmpConfig.intensifyOtherValue = "ConfigLevel:deviceintensifyOtherValueItem1_2";
			    tmpConfig.defaultModelName = "device_1.2a";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCharges();
			    tmpConfig.key = "device:1.3";
			    tmpConfig.soleID = "device:1.3";
			    tmpConfig.animationName = "anim_1.3";
			    tmpConfig.intensifyLevelMax = 2;
			    tmpConfig.modelName = "ConfigLevel:deviceModelNameItem1_3";
			    tmpConfig.intensifyOtherValue = "ConfigLevel:deviceintensifyOtherValueItem1_3";
			    tmpConfig.defaultModelName = "device_1.3a";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCharges();
			    tmpConfig.key = "device:1.4";
			    tmpConfig.soleID = "device:1.4";
			    tmpConfig.animationName = "anim_1.4";
			    tmpConfig.intensifyLevelMax = 2;
			    tmpConfig.modelName = "ConfigLevel:deviceModelNameItem1_4";
			    tmpConfig.intensifyOtherValue = "ConfigLevel:deviceintensifyOtherValueItem1_4";
			    tmpConfig.defaultModelName = "device_1.4a";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCharges();
			    tmpConfig.key = "device:2.1";
			    tmpConfig.soleID = "device:2.1";
			    tmpConfig.animationName = "anim_2.1";
			    tmpConfig.intensifyLevelMax = 2;
			    tmpConfig.modelName = "ConfigLevel:deviceModelNameItem2_1";
			    tmpConfig.intensifyOtherValue = "ConfigLevel:deviceintensifyOtherValueItem2_1";
			    tmpConfig.defaultModelName = "device_2.1a";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCharges();
			    tmpConfig.key = "device:2.2";
			    tmpConfig.soleID = "device:2.2";
			    tmpConfig.animationName = "anim_2.2";
			    tmpConfig.intensifyLevelMax = 2;
			    tmpConfig.modelName = "ConfigLevel:deviceModelNameItem2_2";
			    tmpConfig.intensifyOtherValue = "ConfigLevel:deviceintensifyOtherValueItem2_2";
			    tmpConfig.defaultModelName = "device_2.2a";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCharges();
			    tmpConfig.key = "device:2.3";
			    tmpConfig.soleID = "device:2.3";
			    tmpConfig.animationName = "anim_2.3";
			    tmpConfig.intensifyLevelMax = 2;
			    tmpConfig.modelName = "ConfigLevel:deviceModelNameItem2_3";
			    tmpConfig.intensifyOtherValue = "ConfigLevel:deviceintensifyOtherValueItem2_3";
			    tmpConfig.defaultModelName = "device_2.3a";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCharges();
			    tmpConfig.key = "device:2.4";
			    tmpConfig.soleID = "device:2.4";
			    tmpConfig.animationName = "anim_2.4";
			    tmpConfig.intensifyLevelMax = 2;
			    tmpConfig.modelName = "ConfigLevel:deviceModelNameItem2_4";
			    tmpConfig.intensifyOtherValue = "ConfigLevel:deviceintensifyOtherValueItem2_4";
			    tmpConfig.defaultModelName = "device_2.4a";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCharges();
			    tmpConfig.key = "device:3.1";
			    tmpConfig.soleID = "device:3.1";
			    tmpConfig.animationName = "anim_3.1";
			    tmpConfig.intensifyLevelMax = 2;
			    tmpConfig.modelName = "ConfigLevel:deviceModelNameItem3_1";
			    tmpConfig.intensifyOtherValue = "ConfigLevel:deviceintensifyOtherValueItem3_1";
			    tmpConfig.defaultModelName = "device_3.1a";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCharges();
			    tmpConfig.key = "device:3.2";
			    tmpConfig.soleID = "device:3.2";
			    tmpConfig.animationName = "anim_3.2";
			    tmpConfig.intensifyLevelMax = 2;
			    tmpConfig.modelName = "ConfigLevel:deviceModelNameItem3_2";
			    tmpConfig.intensifyOtherValue = "ConfigLevel:deviceintensifyOtherValueItem3_2";
			    tmpConfig.defaultModelName = "device_3.2a";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCharges();
			    tmpConfig.key = "device:3.3";
			    tmpConfig.soleID = "device:3.3";
			    tmpConfig.animationName = "anim_3.3";
			    tmpConfig.intensifyLevelMax = 2;
			    tmpConfig.modelName = "ConfigLevel:deviceModelNameItem3_3";
			    tmpConfig.intensifyOtherValue = "ConfigLevel:deviceintensifyOtherValueItem3_3";
			    tmpConfig.defaultModelName = "device_3.3a";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCharges();
			    tmpConfig.key = "device:3.4";
			    tmpConfig.soleID = "device:3.4";
			    tmpConfig.animationName = "anim_3.4";
			    tmpConfig.intensifyLevelMax = 2;
			    tmpConfig.modelName = "ConfigLevel:deviceModelNameItem3_4";
			    tmpConfig.intensifyOtherValue = "ConfigLevel:deviceintensifyOtherValueItem3_4";
			    tmpConfig.defaultModelName = "device_3.4a";
		    msData.Add(tmpConfig.key, tmpConfig);
		    
	    }
		return msData;
    }
	
    /// <summary>
    /// Tem("device", "3.2") builds "device:3.2" and returns that row. A key with no row gives null,
    /// and an empty call throws on keys[0]. A number such as 3.2 is turned to text by its ToString,
    /// which follows the current culture and can write a comma, so a string argument gives the
    /// exact key text.
    /// </summary>
    public static ConfigCharges Tem(params object[] keys)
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
    /// The single shared store for this table, written only inside Dic.
    /// </summary>
    protected static Dictionary<string, ConfigCharges> msData = new Dictionary<string, ConfigCharges>();
    protected static bool msIsInit = false;
    
}
