/*
 * Loads assets from Resources and caches them: per-type prefab config tables, the chapter data,
 * three sprite atlases and the UI font. Prefabs are found by name inside a config table chosen by
 * PrefabConfigDataType, and sprites by name inside an atlas. Failures in the prefab, config and
 * sprite paths log an error and return null or false, and failed loads are not cached, so the next
 * call tries again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

public class LoadAssetManager : SingletonTemplate<LoadAssetManager>
{
    public enum PrefabConfigDataType
    {
        Default,
        UI,
        Game,
        Chapter,
    }

    public const string canvasPrefabName_Main = "UICanvas";
    public const string canvasPrefabName_Mini = "UICanvas_MiniGames";
    private const string gameCameraName = "GameCamera";

    private const string spriteAtlasFolderPath = "SpriteAtlas/";
    private const string spriteAtlas_GamePath = spriteAtlasFolderPath + "Game";
    private const string spriteAtlas_UIPath = spriteAtlasFolderPath + "UI";
    private const string spriteAtlas_IconPath = spriteAtlasFolderPath + "Icon";

    private const string fontName = "SourceHanSansCN-Bold";
    private const string fontPath = "Font/";

    private Dictionary<PrefabConfigDataType, string> configDataNames;

    private Dictionary<PrefabConfigDataType, string> GetConfigDataNames
    {
        get
        {
            if (configDataNames == null)
            {
                string configPath = null;

                // The config folder is fixed; every table path below is built from it.
                configPath = "Config";

                Debug.LogFormat("Current configPath : <{0}>", configPath);

                configDataNames = new Dictionary<PrefabConfigDataType, string>
                {
                    { PrefabConfigDataType.Default, "" },
                    { PrefabConfigDataType.Game, configPath + "/PrefabConfigData" },
                    { PrefabConfigDataType.UI, configPath + "/PrefabConfigData_UI" },
                    { PrefabConfigDataType.Chapter, configPath + "/ChapterData" },
                }; 
            }
            return configDataNames;
        }
    }

    private Dictionary<PrefabConfigDataType, PrefabConfigData> prefabConfigData;

    /// <summary>
    /// Key对应的预制体
    /// </summary>
    private bool GetPrefabConfigData(PrefabConfigDataType key, out PrefabConfigData data)
    {
        data = null;

        // Tables are loaded on first request per type and kept for the life of this manager.
        if (prefabConfigData == null)
        {
            prefabConfigData = new Dictionary<PrefabConfigDataType, PrefabConfigData>();
        }
        if (!prefabConfigData.ContainsKey(key))
        {
            // GetConfigDataNames has an entry for each enum value, so this lookup does not throw
            // for any defined type.
            PrefabConfigData d = Resources.Load<PrefabConfigData>(GetConfigDataNames[key]);
            if (d == null)
            {
                Debug.Log("get config date is load failed  !!!");
                // A failed load is not stored, so a later call with the same type loads again.
                return false;
            }
            prefabConfigData.Add(key, d);
        }
        data = prefabConfigData[key];

        return true;
    }

    ChapterData chapterData;
    public bool GetChapterData(out ChapterData data)
    {
        data = null;

        // Uses Unity's null test, so a destroyed or never-loaded asset is loaded again.
        if (!chapterData)
        {
            chapterData = Resources.Load<ChapterData>(GetConfigDataNames[PrefabConfigDataType.Chapter]);
        }

        if (!chapterData)
        {
            Debug.Log("chapter config date is load failed  !!!");
            return false;
        }
        data = chapterData;

        return true;
    }

    private SpriteAtlas spriteAtlas_Game;
    private SpriteAtlas spriteAtlas_UI;
    private SpriteAtlas spriteAtlas_Icon;

    public SpriteAtlas SpriteAtlas_Game
    {
        get
        {
            // On first success the atlas is loaded twice, once to test and once to store.
            if (!spriteAtlas_Game)
            {
                if (!Resources.Load<SpriteAtlas>(spriteAtlas_GamePath))
                {
                    Debug.LogError("找不到路径为（" + spriteAtlas_GamePath + "）的SpriteAtlas");
                    // A missing atlas returns null and is tried again on the next read.
                    return null;
                }
                spriteAtlas_Game = Resources.Load<SpriteAtlas>(spriteAtlas_GamePath);
            }
            return spriteAtlas_Game;
        }
    }

    public SpriteAtlas SpriteAtlas_UI
    {
        get
        {
            // Same load, check and store steps as the game atlas.
            if (!spriteAtlas_UI)
            {
                if (!Resources.Load<SpriteAtlas>(spriteAtlas_UIPath))
                {
                    Debug.LogError("找不到路径为（" + spriteAtlas_UIPath + "）的SpriteAtlas");
                    return null;
                }
                spriteAtlas_UI = Resources.Load<SpriteAtlas>(spriteAtlas_UIPath);
            }
            return spriteAtlas_UI;
        }
    }

    public SpriteAtlas SpriteAtlas_Icon
    {
        get
        {
            if (!spriteAtlas_Icon)
            {
                if (!Resources.Load<SpriteAtlas>(spriteAtlas_IconPath))
                {
                    Debug.LogError("找不到路径为（" + spriteAtlas_IconPath + "）的SpriteAtlas");
                    return null;
                }
                spriteAtlas_Icon = Resources.Load<SpriteAtlas>(spriteAtlas_IconPath);
            }
            return spriteAtlas_Icon;
        }
    }

    public void Init()
    {
        Debug.Log("-> <color=red>资源加载 初始化成功</color> <-");
    }

    public GameObject GetGameCamera
    {
        get
        {
            // Returns the prefab asset from the Game table, not an instance; GameManager.GamePlay
            // clones it.
            return LoadPrefab(gameCameraName, PrefabConfigDataType.Game);
        }
    }

    private Font curFont;

    public Font GetFont
    {
        get
        {
            // Cached after the first successful load; a missing font returns null and is looked up
            // again next time.
            if (curFont == null)
            {
                curFont = Resources.Load<Font>(fontPath + fontName);
            }
            return curFont;
        }
    }

    /// <summary>
    /// 加载预制体
    /// </summary>
    public GameObject LoadPrefab(string assetName = canvasPrefabName_Main, PrefabConfigDataType type = PrefabConfigDataType.Game)
    {
        // Colons become underscores, so an id such as chapter:1 maps to the asset name chapter_1;
        // a null name throws here.
        assetName = assetName.Replace(":", "_");

        PrefabConfigData configData;
        // Three checks in order, each logging and returning null: the table for type loads, it has
        // an entry for the name, and that entry holds a prefab.
        if (!GetPrefabConfigData(type, out configData))
        {
            Debug.LogError("没有找到预制体配置表。");
            return null;
        }

        PrefabConfigData.ObjData objData;
        if (!configData.GetData(assetName, out objData))
        {
            Debug.LogError("未找到名为（" + assetName + "）的预制体！");
            return null;
        }

        if (!objData.prefab)
        {
            Debug.LogError("名为（" + assetName + "）的预制体在配置表中是空的！");
            return null;
        }
        return objData.prefab;
    }

    public Sprite LoadUISprite(string assetName)
    {
        // SpriteAtlas.GetSprite returns a clone, so each call yields a new Sprite object.
        Sprite sprite = SpriteAtlas_UI.GetSprite(assetName);
        if (sprite)
        {
            return sprite;
        }
        Debug.LogError("not load ui sprite ! because spriteAtlas 中没有名称为（" + assetName + "）的资源。");
        return null;
    }

    public Sprite LoadGameSprite(string assetName)
    {
        Sprite sprite = SpriteAtlas_Game.GetSprite(assetName);
        if (sprite)
        {
            return sprite;
        }
        Debug.LogError("not load ui sprite ! because spriteAtlas 中没有名称为（" + assetName + "）的资源。");
        return null;
    }

    public Texture LoadGameTexture(string assetName)
    {
        // Always returns null; no texture is loaded.
        return null;
    }
}
