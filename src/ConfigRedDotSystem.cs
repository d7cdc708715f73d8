/*
 * Keeps two red dot entries in a static dictionary that is filled once on first use. Lis filters
 * them by key prefix and Tem fetches one by exact key, and both call Dic first.
 */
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
            // The ':' after each segment stops "system:1" from also matching a longer key such as
            // "system:10".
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

    /// <summary>
    /// Joins the arguments with ':', so Tem("system", 2) and Tem("system:2") both find the
    /// ChapterUnlock entry. An unknown key gives null, and a call with no arguments throws on
    /// keys[0].
    /// </summary>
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
            // The flag is raised before adding, so the two entries are added at most once.
            msIsInit = true;
            ConfigRedDotSystem item;

            item = new ConfigRedDotSystem();
            item.key = "system:1";
            // soleID is set to the same string as key in both entries.
            item.soleID = "system:1";
            item.systemType = "ChapterItemLevelUp";
            item.targetValue = "Bottom/_UIMainGame/_Tsfm_Down/_Btn_OpenCultivateUI/_Img_Red_OpenCultivateUI";
            msData.Add(item.key, item);

            item = new ConfigRedDotSystem();
            item.key = "system:2";
            item.soleID = "system:2";
            item.systemType = "ChapterUnlock";
            item.targetValue = "Bottom/_UIMainGame/_Tsfm_Top/Container/Right/_Btn_LevelUp/_Img_Red_LevelUp";
            msData.Add(item.key, item);
        }
        return msData;
    }
}
