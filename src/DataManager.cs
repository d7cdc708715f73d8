/*
 * Stores game data in PlayerPrefs, passing both keys and values through AESEncryption. Every
 * lookup first encrypts the plain key, then reads or writes under that encrypted key. Unlocked
 * chapters are kept as one encrypted string of IDs joined by DataName.intervalChars.
 * GetUnlockChapterID parses that string, and SaveUnlockChapterID writes it back whole. The other
 * methods wrap a single-key check, read, write and delete, plus a full wipe.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 数据管理类
/// </summary>
public class DataManager : SingletonTemplate<DataManager>
{
    private const string commonDebugCharacter = "<color=red> (数据管理类) -->> </color>";
    /// <summary>
    /// 保存章节的解锁状态
    /// </summary>
    public bool SaveUnlockChapterID(string chapterID)
    {
        // The whole stored list is read first, so a duplicate ID is rejected with false and
        // nothing is written.
        List<string> curUnlockChapter = GetUnlockChapterID();
        foreach (string item in curUnlockChapter)
        {
            if (item == chapterID)
            {
                Debug.LogError(chapterID + " 这个id已经记录进入存档中！！！");
                return false;
            }
        }
        // Appends to the list read above and writes it back under the encrypted key.
        string jsonText = string.Join(DataName.intervalChars, curUnlockChapter) + DataName.intervalChars + chapterID + DataName.intervalChars;
        string keyStr = AESEncryption.AESEncrypt(DataName.currentChapterType);
        string valueStr = AESEncryption.AESEncrypt(jsonText);
        PlayerPrefs.SetString(keyStr, valueStr);
        PlayerPrefs.Save();
        return true;
    }
    /// <summary>
    /// 获取曾经解锁过且保存过的章节id
    /// </summary>
    List<string> GetUnlockChapterID()
    {
        List<string> temp = new List<string>();
        string key = AESEncryption.AESEncrypt(DataName.currentChapterType);
        // When nothing is stored yet, the fallback is the encrypted "chapter:1;", so the list
        // starts as the single entry chapter:1.
        string defaultStr = AESEncryption.AESEncrypt("chapter:1" + DataName.intervalChars);
        // After decrypting, the split drops empty pieces, so the trailing separator never yields a
        // blank ID.
        string[] curChapterSceneLayerIDStr = AESEncryption.AESDecrypt(PlayerPrefs.GetString(key, defaultStr)).Split(new string[] { DataName.intervalChars }, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string item in curChapterSceneLayerIDStr)
        {
            temp.Add(item);
        }
        return temp;
    }

    /// <summary>
    /// 根据存储key来获获取数据（数据都是进行加密的）
    /// </summary>
    public bool GetData(string playerPrefsKey)
    {
        // A null or empty key logs an error and returns false before any encryption.
        if (string.IsNullOrEmpty(playerPrefsKey))
        {
            Debug.LogError(commonDebugCharacter + "<color=yellow><" + playerPrefsKey + "></color> is null !!!");
            return false;
        }
        string keyStr = AESEncryption.AESEncrypt(playerPrefsKey);
        // This overload only reports whether the encrypted key exists and reads no value.
        return PlayerPrefs.HasKey(keyStr);
    }
    /// <summary>
    /// 根据存储key来获获取数据（数据都是进行加密的）
    /// </summary>
    public bool GetData(string playerPrefsKey, out string value)
    {
        // value stays null on every false return.
        value = null;
        if (string.IsNullOrEmpty(playerPrefsKey))
        {
            Debug.LogError(commonDebugCharacter + "<color=yellow><" + playerPrefsKey + "></color> is null !!!");
            return false;
        }
        string keyStr = AESEncryption.AESEncrypt(playerPrefsKey);
        if (PlayerPrefs.HasKey(keyStr))
        {
            value = PlayerPrefs.GetString(keyStr);
            // Stored values are ciphertext, so they are decrypted before being handed back.
            value = AESEncryption.AESDecrypt(value);
            return true;
        }
        Debug.LogWarning(commonDebugCharacter + "<color=yellow><" + playerPrefsKey + "></color>key:<" + keyStr + "> not playerprefs !!!!");
        return false;
    }
    /// <summary>
    /// 保存数据（数据都会进行加密）
    /// </summary>
    public void SaveData(string playerPrefsKey, string value)
    {
        // GetData and RemoveData find this entry by encrypting the plain key in the same way.
        string keyStr = AESEncryption.AESEncrypt(playerPrefsKey);
        value = AESEncryption.AESEncrypt(value);
        PlayerPrefs.SetString(keyStr, value);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// 移除数据
    /// </summary>
    public bool RemoveData(string key)
    {
        key = AESEncryption.AESEncrypt(key);
        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 清除本地保存的数据
    /// </summary>
    public bool RemoveLocalData(Handler callBack)
    {
        // Wipes every PlayerPrefs entry, encrypted or not.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        // These two calls run after the wipe, so whatever they store is not erased by it.
        GameManager.inst.Debug_SaveLanguageData();
        AbTest.SaveData_AbTestType();
        if (callBack != null)
        {
            // The callback receives null, and the method returns true in every case.
            callBack(null);
        }
        return true;
    }
}
