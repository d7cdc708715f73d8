using System.Collections.Generic;
using System.Text;

/// <summary>
/// Red dot badges, keyed "system:&lt;n&gt;": systemType is a CommonEnum.RedDotSystemType name and
/// targetValue the badge's path under the UI canvas.
/// </summary>
public class ConfigRedDotSystem
{
    public string key;
    public string soleID;
    public string systemType;
    public string targetValue;

    protected static Dictionary<string, ConfigRedDotSystem> msData = new Dictionary<string, ConfigRedDotSystem>();
    protected static bool msIsInit = false;

    public static List<ConfigRedDotSystem> Lis(params object[] keys)
    {
        Dic();
        string keyStr = "";
        foreach (var item in keys)
        {
            keyStr += item.ToString() + ":";
        }
        var result = new List<ConfigRedDotSystem>();
        foreach (var item in msData)
        {
            if ((item.Key + ":").StartsWith(keyStr))
            {
                result.Add(item.Value);
            }
        }
        return result;
    }

    public static ConfigRedDotSystem Tem(params object[] keys)
    {
        Dic();
        var key = new StringBuilder(keys[0].ToString());
        for (int i = 1; i < keys.Length; i++)
        {
            key.Append(":").Append(keys[i].ToString());
        }
        msData.TryGetValue(key.ToString(), out var result);
        return result;
    }

    public static Dictionary<string, ConfigRedDotSystem> Dic()
    {
        if (!msIsInit)
        {
            msIsInit = true;
        }
        return msData;
    }
}
