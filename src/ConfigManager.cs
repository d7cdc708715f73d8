using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the config tables for the game: texts in the current language, chapter settings from
/// ConfigChapter, and chapter layouts from ChapterData.
/// </summary>
public class ConfigManager : SingletonTemplate<ConfigManager>
{
    /// <summary>
    /// The text of a ConfigLanguage key in the current system language; a missing key is logged
    /// and returned as it is.
    /// </summary>
    public string GetLanguage(string key)
    {
        ConfigLanguage data = ConfigLanguage.Tem(key);
        if (data == null)
        {
            Debug.LogError("ConfigLanguage has no key <" + key + ">");
            return key;
        }
        return GameManager.inst.GetCurSystemLanguage == GameManager.SystemLanguage.Chinese ? data.Chinese : data.English;
    }

    /// <summary>
    /// UI_Language names a numeric key behind the "m_" prefix: m_20 is the key "20".
    /// </summary>
    public string GetLanguage(CommonEnum.UI_Language key)
    {
        return GetLanguage(key.ToString().Substring("m_".Length));
    }

    public bool GetChapterDateItem(string chapterModelID, out ChapterData.ChapterInfo info)
    {
        info = null;
        return SingletonTemplate<LoadAssetManager>.inst.GetChapterData(out ChapterData data) && data.TryChapterInfo(chapterModelID, out info);
    }

    public bool GetCurrentChapterDataItem(out ChapterData.ChapterInfo info)
    {
        return GetChapterDateItem(SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl.CurChapterModelID, out info);
    }

    /// <summary>
    /// ConfigChapter.modelID "0,chapter:1.1;6,chapter:1.2" gives level 0 → chapter:1.1, 6 → chapter:1.2.
    /// </summary>
    public bool GetChapterModelID(string chapterID, out Dictionary<int, string> modelDic)
    {
        modelDic = new Dictionary<int, string>();
        ConfigChapter config = ConfigChapter.Tem(chapterID);
        if (config == null || string.IsNullOrEmpty(config.modelID))
        {
            Debug.LogError("ConfigChapter <" + chapterID + "> has no modelID");
            return false;
        }
        foreach (string item in config.modelID.Split(';'))
        {
            string[] pair = item.Split(new[] { ',' }, 2);
            modelDic[int.Parse(pair[0])] = pair[1];
        }
        return true;
    }

    public bool GetChapterLevelMax(string chapterID, out int levelMax)
    {
        ConfigChapter config = ConfigChapter.Tem(chapterID);
        levelMax = config != null ? config.levelMax : 0;
        return config != null;
    }

    public bool GetChapterInitDeviceUnlockCount(string chapterID, out int count)
    {
        ConfigChapter config = ConfigChapter.Tem(chapterID);
        count = config != null ? config.initDeviceUnlockCount : 0;
        return config != null;
    }

    /// <summary>
    /// The chapter's whole "uid:icon;..." list; the caller picks its uid's entry.
    /// </summary>
    public bool GetChapterAttributeIconName(string chapterID, int uid, out string iconNames)
    {
        ConfigChapter config = ConfigChapter.Tem(chapterID);
        iconNames = config?.attributeIconName;
        return !string.IsNullOrEmpty(iconNames);
    }

    /// <summary>
    /// The t_Level row of that level, field <paramref name="key"/>.
    /// </summary>
    public bool GetLevelConfigValue(int level, string key, out string value)
    {
        value = null;
        t_Level row = SingletonTemplate<ConfigDataManagerRoot_Au>.inst.GetLevel(level.ToString());
        if (row == null || !row.TryVariableValue(key, out object field) || field == null)
        {
            return false;
        }
        value = field.ToString();
        return true;
    }
}
