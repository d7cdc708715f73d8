/*
 * Holds a fixed table of sound settings, keyed by colon-joined strings such as "Common:button",
 * and offers two ways to read it. Dic fills the shared static dictionary on its first call and
 * returns it; Lis and Tem both call Dic first, so any of the three can be called first. Lis
 * returns every entry whose key begins with the given segments, and Tem returns the one entry
 * whose key equals them exactly, or null.
 */
using System.Collections.Generic;
using System.Text;

public class ConfigSound
{
    /// <summary>
    /// Shared by all callers and filled only once, by Dic; keys are the entries' own key field.
    /// </summary>
    protected static Dictionary<string, ConfigSound> msData = new Dictionary<string, ConfigSound>();
    /// <summary>
    /// Guards Dic so the entries are added once; a second Add of the same key would throw.
    /// </summary>
    protected static bool msIsInit = false;
    /// <summary>
    /// key
    /// </summary>
    public string key;
    /// <summary>
    /// 声音 MutexSoundID
    /// </summary>
    public string MutexSoundID;
    /// <summary>
    /// 声音 MutexAndStopSoundID
    /// </summary>
    public string MutexAndStopSoundID;
    /// <summary>
    /// 声音 name
    /// </summary>
    public string Name;
    /// <summary>
    /// 延时
    /// </summary>
    public float Delay;
    /// <summary>
    /// 循环
    /// </summary>
    public bool IsLoop;
    /// <summary>
    /// 音量
    /// </summary>
    public float Volume;
    /// <summary>
    /// Builds a prefix from the segments and scans every entry, so results follow the dictionary's
    /// enumeration order; with no arguments the prefix is empty and every entry is returned.
    /// </summary>
    public static List<ConfigSound> Lis(params object[] keys)
    {
        Dic();
        string paramValue = "";
        foreach (var paramkey in keys)
        {
            // For example, Lis("Common", "bg") builds "Common:bg:".
            paramValue += paramkey.ToString() + ":";
        }
        List<ConfigSound> lisRet = new List<ConfigSound>();
        foreach (var item in msData)
        {
            // Appending ":" to the stored key makes matches end on a segment boundary:
            // "Common:bg:" matches only the key "Common:bg", and Lis("Common", "b") matches
            // nothing.
            if ((item.Key.ToString() + ":").StartsWith(paramValue))
            {
                lisRet.Add(item.Value);
            }
        }
        return lisRet;
    }
    /// <summary>
    /// Returns the same dictionary instance on every call.
    /// </summary>
    public static Dictionary<string, ConfigSound> Dic()
    {
        if (!msIsInit)
        {
            // Set before the entries are added, so a later call skips the whole block.
            msIsInit = true;
            ConfigSound tem_config;
            tem_config = new ConfigSound();
            tem_config.key = "Common:button";
            tem_config.MutexSoundID = "";
            tem_config.MutexAndStopSoundID = "";
            tem_config.Name = "button";
            tem_config.Delay = (float)0;
            tem_config.IsLoop = false;
            tem_config.Volume = (float)1;
            msData.Add(tem_config.key, tem_config);
            tem_config = new ConfigSound();
            tem_config.key = "Common:bg";
            tem_config.MutexSoundID = "";
            tem_config.MutexAndStopSoundID = "";
            tem_config.Name = "bg";
            tem_config.Delay = (float)0;
            tem_config.IsLoop = true;
            tem_config.Volume = (float)1;
            msData.Add(tem_config.key, tem_config);
            tem_config = new ConfigSound();
            tem_config.key = "Common:getCoin";
            // This entry names its own key as its MutexSoundID.
            tem_config.MutexSoundID = "Common:getCoin";
            tem_config.MutexAndStopSoundID = "";
            tem_config.Name = "getCoin";
            tem_config.Delay = (float)0;
            tem_config.IsLoop = false;
            tem_config.Volume = (float)0.7;
            msData.Add(tem_config.key, tem_config);
            tem_config = new ConfigSound();
            tem_config.key = "Common:attack";
            tem_config.MutexSoundID = "";
            tem_config.MutexAndStopSoundID = "";
            tem_config.Name = "attack";
            tem_config.Delay = (float)0;
            tem_config.IsLoop = false;
            tem_config.Volume = (float)1;
            msData.Add(tem_config.key, tem_config);
            tem_config = new ConfigSound();
            tem_config.key = "Common:hit";
            tem_config.MutexSoundID = "";
            tem_config.MutexAndStopSoundID = "";
            tem_config.Name = "hit";
            tem_config.Delay = (float)0;
            tem_config.IsLoop = false;
            tem_config.Volume = (float)1;
            msData.Add(tem_config.key, tem_config);
            tem_config = new ConfigSound();
            tem_config.key = "Common:sound_eggmachine01";
            tem_config.MutexSoundID = "";
            tem_config.MutexAndStopSoundID = "";
            tem_config.Name = "sound_eggmachine01";
            tem_config.Delay = (float)0;
            tem_config.IsLoop = false;
            tem_config.Volume = (float)1;
            msData.Add(tem_config.key, tem_config);
        }
        return msData;
    }
    /// <summary>
    /// Joins the segments with ":" and looks the result up exactly, so Tem("Common", "hit") finds
    /// "Common:hit".
    /// </summary>
    public static ConfigSound Tem(params object[] keys)
    {
        Dic();
        // At least one key is required: an empty argument list makes keys[0] throw.
        StringBuilder paramValue = new StringBuilder(keys[0].ToString());
        if(keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                paramValue.Append(":").Append(keys[i].ToString());
            }
        }
        // An unknown key returns null instead of throwing.
        if (msData.TryGetValue(paramValue.ToString(), out var value))
        {
            return (ConfigSound)value;
        }
        return null;
    }
}
