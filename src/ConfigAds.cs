/*
 * Holds a fixed table of four ad entries, keyed "ads:1" to "ads:4", built in memory on first use.
 * Dic fills the shared msData dictionary once behind msIsInit and returns it. Lis and Tem both
 * call Dic first, so callers need no setup step. Tem joins its keys with colons for one exact
 * lookup, and Lis returns every row whose key starts with the joined prefix.
 */
using System; //System
using System.Collections.Generic; //List,Dictionary
using System.Text; //StringBuilder

public class ConfigAds
{
    public string      key;
    public string      soleID;
    public string      adsType;
    public float      startTime              = 0.0f;
    public float      showTime              = 0.0f;
    public float      activeTime              = 0.0f;
    public float      cdTime              = 0.0f;
    public float      waitingTime              = 0.0f;
    public float      targetValue              = 0.0f;
    
    /// <summary>
    /// A colon follows each key in the prefix and is also added to each stored key before the test,
    /// so only whole segments match. Lis("ads") becomes "ads:" and returns all four rows, while
    /// Lis("ads", 1) becomes "ads:1:" and would not match a key "ads:10". With no keys the prefix
    /// is empty and every row is returned.
    /// </summary>
    public static List<ConfigAds> Lis(params object[] keys)
    {
	    Dic();
	    var tmpKeyStr = "";
	    foreach (var key in keys)
	    {
		    tmpKeyStr += $"{key}:";
	    }
		List<ConfigAds> tmpConfigs = new List<ConfigAds>();
	    foreach (var item in msData)
	    {
		    if ($"{item.Key}:".StartsWith(tmpKeyStr))
		    {
			    tmpConfigs.Add(item.Value);
		    }
	    }
	    return tmpConfigs;
    }
	
    public static Dictionary<string, ConfigAds> Dic()
    {
	    if (!msIsInit)
	    {
		    // The flag is set before the rows are added, and Dictionary.Add throws on a repeated
		    // key, so each key below must be distinct.
		    msIsInit = true;
		    ConfigAds tmpConfig = null;
		    
		    tmpConfig = new ConfigAds();
			    tmpConfig.key = "ads:1";
			    tmpConfig.soleID = "ads:1";
			    tmpConfig.adsType = "GiftBag";
			    tmpConfig.startTime = 0f;
			    tmpConfig.showTime = 0f;
			    tmpConfig.activeTime = 0f;
			    tmpConfig.cdTime = 86400f;
			    tmpConfig.waitingTime = 0f;
			    tmpConfig.targetValue = 50f;
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigAds();
			    tmpConfig.key = "ads:2";
			    tmpConfig.soleID = "ads:2";
			    tmpConfig.adsType = "DirectGetCoinOrToken";
			    tmpConfig.startTime = 30f;
			    tmpConfig.showTime = 86400f;
			    tmpConfig.activeTime = 0f;
			    tmpConfig.cdTime = 60f;
			    tmpConfig.waitingTime = 60f;
			    tmpConfig.targetValue = 0f;
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigAds();
			    tmpConfig.key = "ads:3";
			    tmpConfig.soleID = "ads:3";
			    tmpConfig.adsType = "SpeedUp";
			    tmpConfig.startTime = 60f;
			    tmpConfig.showTime = 86400f;
			    tmpConfig.activeTime = 90f;
			    tmpConfig.cdTime = 90f;
			    tmpConfig.waitingTime = 120f;
			    tmpConfig.targetValue = 0f;
		    msData.Add(tmpConfig.key, tmpConfig);
		    
		    tmpConfig = new ConfigAds();
			    tmpConfig.key = "ads:4";
			    tmpConfig.soleID = "ads:4";
			    tmpConfig.adsType = "ExpUp";
			    tmpConfig.startTime = 60f;
			    tmpConfig.showTime = 86400f;
			    tmpConfig.activeTime = 90f;
			    tmpConfig.cdTime = 90f;
			    tmpConfig.waitingTime = 120f;
			    tmpConfig.targetValue = 0f;
		    msData.Add(tmpConfig.key, tmpConfig);
		    
	    }
		return msData;
    }
	
    /// <summary>
    /// Tem("ads", 3) builds "ads:3" and returns the SpeedUp row. A key with no row gives null, and
    /// a call with no keys throws because keys[0] is read first.
    /// </summary>
    public static ConfigAds Tem(params object[] keys)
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

    protected static Dictionary<string, ConfigAds> msData = new Dictionary<string, ConfigAds>();
    protected static bool msIsInit = false;
    
}
