/*
 * Keeps player settings and locale: haptic, sound and music flags are read once from DataManager
 * with true as default, pushed to Voice where relevant, and saved back on every set. The language
 * comes from saved data in debug builds and from the device language otherwise. It also lazily
 * creates the persistent manager object that carries IntTime, formats a chapter-and-level key, and
 * receives a fetched time to start play.
 */
using System;
using DG;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Shadows UnityEngine.SystemLanguage inside this class, which is why the device language below
    /// is read through the full name.
    /// </summary>
    public enum SystemLanguage
    {
        Default = 0,
        Chinese = 1,
        English = 2,
    }

    public string debugDateTime;
    private DateTime curDateTime;

    private bool isInitHaptic;
    private bool isHaptic;
    private bool isInitSound;
    private bool isSound;
    private bool isInitBgSound;
    private bool isBgSound;

    private SystemLanguage curSystemLanguage;

    private GameObject managerObj;

    /// <summary>
    /// Returns the device's local clock on each read.
    /// </summary>
    public DateTime GetCurDateTime
    {
        get
        {
            return DateTime.Now;
        }
    }

    public IntTime GetIntTime
    {
        get
        {
            // Adds IntTime to the persistent manager object on first use, so the component
            // survives scene loads.
            if (!intTime)
            {
                intTime = GetManagerObj.gameObject.AddComponent<IntTime>();
            }
            return intTime;
        }
    }

    /// <summary>
    /// 震动设置
    /// </summary>
    public bool CurSettingHaptic
    {
        get
        {
            if (!isInitHaptic)
            {
                string value;
                // A missing key defaults to on; a stored value must parse as a bool, which accepts
                // the True or False strings the setter writes.
                if (SingletonTemplate<DataManager>.inst.GetData("CurSettingHaptic", out value))
                {
                    if (!bool.TryParse(value, out isHaptic))
                    {
                        Debug.LogError("<" + value + "> 转化bool失败");
                        // On a bad stored value this returns false without setting isInitHaptic,
                        // so every later read parses and logs again.
                        return false;
                    }
                }
                else
                {
                    isHaptic = true;
                }
                isInitHaptic = true;
            }
            return isHaptic;
        }
        set
        {
            isHaptic = value;
            SingletonTemplate<DataManager>.inst.SaveData("CurSettingHaptic", isHaptic.ToString());
        }
    }

    /// <summary>
    /// 音效设置
    /// </summary>
    public bool CurSettingSound
    {
        get
        {
            if (!isInitSound)
            {
                string value;
                if (SingletonTemplate<DataManager>.inst.GetData("CurSettingSound", out value))
                {
                    // Unlike the haptic getter, a bad value still counts as loaded: TryParse
                    // leaves isSound false, so sound stays off until set.
                    if (!bool.TryParse(value, out isSound))
                    {
                        Debug.LogError("<" + value + "> 转化bool失败");
                    }
                }
                else
                {
                    isSound = true;
                }
                isInitSound = true;
                // Voice receives the loaded value only on the first read.
                Voice.SetVoice(isSound);
            }
            return isSound;
        }
        set
        {
            isSound = value;
            Voice.SetVoice(isSound);
            SingletonTemplate<DataManager>.inst.SaveData("CurSettingSound", isSound.ToString());
        }
    }

    /// <summary>
    /// 背景音乐设置
    /// </summary>
    public bool CurSettingBgSound
    {
        get
        {
            if (!isInitBgSound)
            {
                string value;
                if (SingletonTemplate<DataManager>.inst.GetData("CurSettingBgSound", out value))
                {
                    if (!bool.TryParse(value, out isBgSound))
                    {
                        Debug.LogError("<" + value + "> 转化bool失败");
                    }
                }
                else
                {
                    isBgSound = true;
                }
                isInitBgSound = true;
            }
            // Voice.SetMusic runs on every read, not just the first, so any read of this property
            // reapplies the music setting.
            Voice.SetMusic(isBgSound, true);
            return isBgSound;
        }
        set
        {
            isBgSound = value;
            Voice.SetMusic(isBgSound, true);
            SingletonTemplate<DataManager>.inst.SaveData("CurSettingBgSound", isBgSound.ToString());
        }
    }

    public void Debug_SaveLanguageData()
    {
        SingletonTemplate<DataManager>.inst.SaveData("CurSystemLanguage", GetCurSystemLanguage.ToString());
    }

    /// <summary>
    /// 切换语言
    /// </summary>
    public void SwitchSystemLanguage()
    {
        // Starts from the effective language, so outside debug builds the toggle is computed from
        // the device language.
        curSystemLanguage = GetCurSystemLanguage;
        switch (curSystemLanguage)
        {
            case SystemLanguage.Chinese:
                curSystemLanguage = SystemLanguage.English;
                break;
            case SystemLanguage.English:
                curSystemLanguage = SystemLanguage.Chinese;
                break;
            default:
                // Default flips to Chinese, the same as starting from English.
                curSystemLanguage = SystemLanguage.Chinese;
                break;
        }
        // Outside debug builds this saved value is not read back: the getter recomputes from the
        // device language on every read and overwrites curSystemLanguage.
        SingletonTemplate<DataManager>.inst.SaveData("CurSystemLanguage", curSystemLanguage.ToString());
    }

    public SystemLanguage GetCurSystemLanguage
    {
        get
        {
            if (GetIsDebug)
            {
                // Saved data is consulted only while the field is still Default; after that the
                // cached value is returned, including one set by SwitchSystemLanguage.
                if (curSystemLanguage == SystemLanguage.Default)
                {
                    string value;
                    if (!SingletonTemplate<DataManager>.inst.GetData("CurSystemLanguage", out value))
                    {
                        // A first run with no saved value stores English so later sessions find
                        // it.
                        curSystemLanguage = SystemLanguage.English;
                        SingletonTemplate<DataManager>.inst.SaveData("CurSystemLanguage", SystemLanguage.English.ToString());
                        return curSystemLanguage;
                    }
                    // A bad saved string leaves the field Default after logging, so the next read
                    // tries the saved data again.
                    if (!Enum.TryParse(value, out curSystemLanguage))
                    {
                        Debug.LogError("<" + value + "> enum 转化失败！");
                    }
                }
            }
            else
            {
                curSystemLanguage = SystemLanguage.English;
                UnityEngine.SystemLanguage language = Application.systemLanguage;
                // All three Chinese variants map to Chinese; every other device language gives
                // English.
                if (language == UnityEngine.SystemLanguage.Chinese
                    || language == UnityEngine.SystemLanguage.ChineseSimplified
                    || language == UnityEngine.SystemLanguage.ChineseTraditional)
                {
                    curSystemLanguage = SystemLanguage.Chinese;
                }
            }
            return curSystemLanguage;
        }
    }

    public string GetLevelJison
    {
        get
        {
            ChapterControl control = SingletonBehaviour<ChapterManager>.inst.GetCurChapterControl;
            // Joins the chapter index and level with no separator, e.g. chapter 2 and level 15
            // give 215.
            return string.Format("{0}{1}", control.chapterIndex, control.GetLevel);
        }
    }

    public Transform GetManagerObj
    {
        get
        {
            if (!managerObj)
            {
                // Created once and kept across scene loads; since the check uses Unity's null
                // test, a destroyed object is recreated.
                managerObj = new GameObject("ManagerDic");
                DontDestroyOnLoad(managerObj);
            }
            return managerObj.transform;
        }
    }

    private void OnGetDateTime(object dateTime)
    {
        // The argument must be a boxed DateTime; the cast below throws for anything else, after
        // the string has already been stored.
        debugDateTime = dateTime.ToString();
        Debug.LogWarning("当前时间 <" + debugDateTime + ">");
        curDateTime = (DateTime)dateTime;
        // Receiving a time starts play; GamePlay ignores the call if already playing.
        GamePlay();
    }
}
