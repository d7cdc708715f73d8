/*
 * Provides a fixed in-memory table of nine card entries, "card:1" to "card:9", each naming a
 * target, a model, a base and whole-number unlock, level-up and weight values. The rows are
 * created by the first call to Dic, which Lis and Tem both make before reading, and they stay in
 * the static msData dictionary for the rest of the run. Tem returns one row by its colon-joined
 * key or null, and Lis returns every row under a key prefix. Dic returns msData itself, so a
 * change made through it is seen by later Lis and Tem calls.
 */
using System; //System
using System.Collections.Generic; //List,Dictionary
using System.Text; //StringBuilder

public class ConfigCard
{
    public string      key;
    public string      soleID;
    /// <summary>
    /// In these rows a "Consumer" card points targetGameobject at an "actor:" key and a "Tutor"
    /// card at a "tutor:" key; the text is stored as is.
    /// </summary>
    public string      cardType;
    public string      targetGameobject;
    public string      modelName;
    public string      foundationName;
    /// <summary>
    /// The rows set unlockNeedValue to 2, 5, 10 or 20 and levelUpNeedBaseValue to 2 throughout.
    /// These numbers are only stored here, and no level cost is worked out in this class.
    /// </summary>
    public int      unlockNeedValue              = 0;
    public int      levelUpNeedBaseValue              = 0;
    public int      levelUpNeedIncrement              = 0;
    /// <summary>
    /// 10 for the six Consumer rows and 5 for the three Tutor rows.
    /// </summary>
    public int      weight              = 0;
    
    /// <summary>
    /// Both sides end in a colon before StartsWith, so Lis("card", 1) becomes "card:1:" and matches
    /// only "card:1"; without the trailing colons it would also match a key such as "card:10".
    /// Lis("card") returns all nine rows, and an empty argument list gives an empty prefix that
    /// matches every row.
    /// </summary>
    public static List<ConfigCard> Lis(params object[] keys)
    {
	    Dic();
	    var tmpKeyStr = "";
	    foreach (var key in keys)
	    {
		    tmpKeyStr += $"{key}:";
	    }
		List<ConfigCard> tmpConfigs = new List<ConfigCard>();
	    foreach (var item in msData)
	    {
		    if ($"{item.Key}:".StartsWith(tmpKeyStr))
		    {
			    tmpConfigs.Add(item.Value);
		    }
	    }
	    return tmpConfigs;
    }
	
    public static Dictionary<string, ConfigCard> Dic()
    {
	    if (!msIsInit)
	    {
		    // The flag goes up before the nine Add calls, so later calls skip straight to the
		    // return. Dictionary.Add throws if a key repeats.
		    msIsInit = true;
		    ConfigCard tmpConfig = null;
		    
		    tmpConfig = new ConfigCard();
			    tmpConfig.key = "card:1";
			    tmpConfig.soleID = "card:1";
			    tmpConfig.cardType = "Consumer";
			    tmpConfig.targetGameobject = "actor:3";
			    tmpConfig.modelName = "card_1";
			    tmpConfig.foundationName = "card_Base_01";
			    tmpConfig.unlockNeedValue = 2;
			    tmpConfig.levelUpNeedBaseValue = 2;
			    tmpConfig.levelUpNeedIncrement = 3;
			    tmpConfig.weight = 10;
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCard();
			    tmpConfig.key = "card:2";
			    tmpConfig.soleID = "card:2";
			    tmpConfig.cardType = "Consumer";
			    tmpConfig.targetGameobject = "actor:4";
			    tmpConfig.modelName = "card_2";
			    tmpConfig.foundationName = "card_Base_01";
			    tmpConfig.unlockNeedValue = 2;
			    tmpConfig.levelUpNeedBaseValue = 2;
			    tmpConfig.levelUpNeedIncrement = 3;
			    tmpConfig.weight = 10;
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCard();
			    tmpConfig.key = "card:3";
			    tmpConfig.soleID = "card:3";
			    tmpConfig.cardType = "Consumer";
			    tmpConfig.targetGameobject = "actor:5";
			    tmpConfig.modelName = "card_3";
			    tmpConfig.foundationName = "card_Base_01";
			    tmpConfig.unlockNeedValue = 5;
			    tmpConfig.levelUpNeedBaseValue = 2;
			    tmpConfig.levelUpNeedIncrement = 4;
			    tmpConfig.weight = 10;
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCard();
			    tmpConfig.key = "card:4";
			    tmpConfig.soleID = "card:4";
			    tmpConfig.cardType = "Consumer";
			    tmpConfig.targetGameobject = "actor:6";
			    tmpConfig.modelName = "card_4";
			    tmpConfig.foundationName = "card_Base_01";
			    tmpConfig.unlockNeedValue = 5;
			    tmpConfig.levelUpNeedBaseValue = 2;
			    tmpConfig.levelUpNeedIncrement = 4;
			    tmpConfig.weight = 10;
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCard();
			    tmpConfig.key = "card:5";
			    tmpConfig.soleID = "card:5";
			    tmpConfig.cardType = "Consumer";
			    tmpConfig.targetGameobject = "actor:7";
			    tmpConfig.modelName = "card_5";
			    tmpConfig.foundationName = "card_Base_02";
			    tmpConfig.unlockNeedValue = 10;
			    tmpConfig.levelUpNeedBaseValue = 2;
			    tmpConfig.levelUpNeedIncrement = 4;
			    tmpConfig.weight = 10;
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCard();
			    tmpConfig.key = "card:6";
			    tmpConfig.soleID = "card:6";
			    tmpConfig.cardType = "Consumer";
			    tmpConfig.targetGameobject = "actor:8";
			    tmpConfig.modelName = "card_6";
			    tmpConfig.foundationName = "card_Base_02";
			    tmpConfig.unlockNeedValue = 10;
			    tmpConfig.levelUpNeedBaseValue = 2;
			    tmpConfig.levelUpNeedIncrement = 6;
			    tmpConfig.weight = 10;
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCard();
			    tmpConfig.key = "card:7";
			    tmpConfig.soleID = "card:7";
			    tmpConfig.cardType = "Tutor";
			    tmpConfig.targetGameobject = "tutor:2";
			    tmpConfig.modelName = "card_7";
			    tmpConfig.foundationName = "card_Base_03";
			    tmpConfig.unlockNeedValue = 5;
			    tmpConfig.levelUpNeedBaseValue = 2;
			    tmpConfig.levelUpNeedIncrement = 3;
			    tmpConfig.weight = 5;
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCard();
			    tmpConfig.key = "card:8";
			    tmpConfig.soleID = "card:8";
			    tmpConfig.cardType = "Tutor";
			    tmpConfig.targetGameobject = "tutor:3";
			    tmpConfig.modelName = "card_8";
			    tmpConfig.foundationName = "card_Base_03";
			    tmpConfig.unlockNeedValue = 10;
			    tmpConfig.levelUpNeedBaseValue = 2;
			    tmpConfig.levelUpNeedIncrement = 4;
			    tmpConfig.weight = 5;
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigCard();
			    tmpConfig.key = "card:9";
			    tmpConfig.soleID = "card:9";
			    tmpConfig.cardType = "Tutor";
			    tmpConfig.targetGameobject = "tutor:4";
			    tmpConfig.modelName = "card_9";
			    tmpConfig.foundationName = "card_Base_03";
			    tmpConfig.unlockNeedValue = 20;
			    tmpConfig.levelUpNeedBaseValue = 2;
			    tmpConfig.levelUpNeedIncrement = 5;
			    tmpConfig.weight = 5;
		    msData.Add(tmpConfig.key, tmpConfig);
		    
	    }
		return msData;
    }
	
    /// <summary>
    /// Keys after the first are appended after a colon, so Tem("card", 7) looks up "card:7" and
    /// returns the first Tutor row. An absent key gives null, and a call with no arguments throws
    /// on keys[0]. A null element throws when ToString is called on it.
    /// </summary>
    public static ConfigCard Tem(params object[] keys)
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
    /// One dictionary for all callers, written only inside Dic.
    /// </summary>
    protected static Dictionary<string, ConfigCard> msData = new Dictionary<string, ConfigCard>();
    protected static bool msIsInit = false;
    
}
