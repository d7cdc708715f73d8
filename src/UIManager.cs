/*
 * Singleton that owns every UI panel, keyed first by game mode and then by panel type, so all
 * lookups go through the mode that GameManager reports as current. Init instantiates one
 * persistent canvas per mode and maps each canvas's named layer children. It then tags those
 * layers with a UILayoutComponent, preloads the main game panel and subscribes to game-state and
 * player-data events. OnOpen loads a panel's prefab on first use and adds its component by
 * reflection from the type name. It then moves the type to the end of the open-panel list and
 * calls Open; the last entry in that list is the current panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UP.UP_Game;

public class UIManager : SingletonBehaviour<UIManager>
{
    #region Get
    /// <summary>
    /// 当前UI管理字典（不同游戏模式会根据GameType的不同返回不同的UI管理字典）
    /// </summary>
    private Dictionary<UIType, UIBase> GetCurUIDic
    {
        get
        {
            GameType curType = GameManager.inst.GetCurrentGameType;
            // Returns null instead of throwing when the current mode has no entry; GetUIBase,
            // OnOpen, OnClose and CloseAll check for that.
            if (!UIDict.ContainsKey(curType))
            {
                return null;
            }
            return UIDict[curType];
        }
    }
    /// <summary>
    /// 当前层级管理字典（不同游戏模式会根据GameType的不同返回不同的层级管理字典）
    /// </summary>
    private Dictionary<UILayer, Transform> GetCurLayerDic
    {
        get
        {
            GameType curType = GameManager.inst.GetCurrentGameType;
            if (!UILayerDic.ContainsKey(curType))
            {
                return null;
            }
            return UILayerDic[curType];
        }
    }

    /// <summary>
    /// 当前Canvas（不同游戏模式会根据GameType的不同返回不同的Canvas）
    /// </summary>
    public Transform GetTransform
    {
        get
        {
            GameType curType = GameManager.inst.GetCurrentGameType;
            // Unlike the two dictionary properties above, this one throws KeyNotFoundException for
            // a mode without a canvas.
            return canvasDict[curType];
        }
    }
    #endregion
    #region Init
    //序列化字段
    [SerializeField]
    private Dictionary<GameType, Dictionary<UIType, UIBase>> UIDict;
    private Dictionary<GameType, Dictionary<UILayer, Transform>> UILayerDic;
    private Dictionary<GameType, Transform> canvasDict;

    //设置UI层级Sorting的方法
    public int GetUISortingOrder(UILayer uiLayer)
    {
        // The sorting order is the enum's numeric value, so renumbering or reordering UILayer
        // members changes the draw order.
        return (int)uiLayer;
    }
    public List<UIType> GetUIType_AfterUIGame
    {
        get
        {
            List<UIType> typeList = new List<UIType>();

            List<UIType> uiTypeQueue = GetUITypeQueue;
            // The cut-off defaults to the last index, so without UIMainGame in the list the result
            // is empty. For example, with [UIMainGame, UIWorldMap, UIPop] the cut-off is 0 and the
            // result is [UIWorldMap, UIPop].
            int indexUIGame = Mathf.Max(uiTypeQueue.Count - 1, 0);
            if (uiTypeQueue.Contains(UIType.UIMainGame))
            {
                indexUIGame = uiTypeQueue.IndexOf(UIType.UIMainGame);
            }
            for (int i = 0; i < uiTypeQueue.Count; i++)
            {
                UIType type = uiTypeQueue[i];
                if (i > indexUIGame)
                {
                    typeList.Add(type);
                }
            }
            return typeList;
        }
    }

    /// <summary>
    /// Order in which panels were opened, oldest first; the last entry is CurUIType.
    /// </summary>
    public List<UIType> uiTypeQueue = null;
    public List<UIType> GetUITypeQueue
    {
        get
        {
            // Created lazily, so readers never get null.
            if (uiTypeQueue == null)
            {
                uiTypeQueue = new List<UIType>();
            }
            return uiTypeQueue;
        }
        set
        {
            if (uiTypeQueue == null)
            {
                uiTypeQueue = new List<UIType>();
            }
            // Assigning null stores null, but the getter replaces it with a fresh empty list on
            // the next read.
            uiTypeQueue = value;
        }
    }
    public UIType CurUIType
    {
        get
        {
            // An empty list reports UIType.Default.
            if (GetUITypeQueue.Count <= 0)
            {
                return UIType.Default;
            }
            int lastIndex = GetUITypeQueue.Count - 1;
            return GetUITypeQueue[lastIndex];
        }
        set
        {
            // Setting a type moves it to the end instead of duplicating it: with [A, B, C],
            // setting A gives [B, C, A].
            if (GetUITypeQueue.Contains(value))
            {
                int index = GetUITypeQueue.IndexOf(value);
                GetUITypeQueue.RemoveAt(index);
            }
            GetUITypeQueue.Add(value);
        }
    }
    //获取字典管理里的UI
    public UIBase GetUIBase(UIType type)
    {
        if (GetCurUIDic == null)
        {
            return null;
        }
        Dictionary<UIType, UIBase> uiBaseDic = GetCurUIDic;
        if (uiBaseDic.ContainsKey(type))
        {
            return uiBaseDic[type];
        }
        return null;
    }
    /// <summary>
    /// Must run before any OnOpen, because it builds the per-mode dictionaries that GetCurUIDic and
    /// GetCurLayerDic read. Only MainGames and MiniGames get panel dictionaries.
    /// </summary>
    public void Init()
    {
        UIDict = new Dictionary<GameType, Dictionary<UIType, UIBase>>
        {
            {GameType.MainGames, new Dictionary<UIType, UIBase>() },
            {GameType.MiniGames, new Dictionary<UIType, UIBase>() },
        };
        UILayerDic = new Dictionary<GameType, Dictionary<UILayer, Transform>>();
        canvasDict = new Dictionary<GameType, Transform>();

        SetDicAll(GameType.MainGames);
        SetDicAll(GameType.MiniGames);

        SetUILayout();

        // The main game panel is loaded inactive into whichever mode is current at this point;
        // Play shows it later.
        LoadUIObj(UIType.UIMainGame, UILayer.Bottom);

        AddListener();

        void SetUILayout()
        {
            foreach (var item in UILayerDic)
            {
                foreach (var item2 in item.Value)
                {
                    Transform t = item2.Value;
                    UILayer uiLayer = item2.Key;
                    // Adds the layout component only where the layer object lacks one, and records
                    // which layer that transform is.
                    if (!t.GetComponent<UILayoutComponent>())
                    {
                        UILayoutComponent layout = t.gameObject.AddComponent<UILayoutComponent>();
                        layout.uiLayout = uiLayer;
                    }
                }
            }
        }

        void SetDicAll(GameType type)
        {
            string name = null;
            Vector3 pos = Vector3.zero;
            bool activeSelf = false;
            // Each mode has its own canvas prefab name, world position and starting active state;
            // only the main games canvas starts active.
            switch (type)
            {
                case GameType.MainGames:
                    name = "UICanvas";
                    pos = new Vector3(40, 0, 0);
                    activeSelf = true;
                    break;
                case GameType.MiniGames:
                    name = "UICanvas_MiniGames";
                    pos = new Vector3(0, 0, -10);
                    activeSelf = false;
                    break;
            }

            GameObject tempCanvas = Instantiate(LoadAssetManager.inst.LoadPrefab(name, LoadAssetManager.PrefabConfigDataType.UI));
            // The canvas persists across scene loads.
            DontDestroyOnLoad(tempCanvas);
            tempCanvas.transform.position = pos;
            tempCanvas.name = name;
            if (tempCanvas.activeSelf != activeSelf)
            {
                tempCanvas.SetActive(activeSelf);
            }
            // The ContainsKey guards mean that a repeated call for the same mode keeps the entries
            // of the first canvas.
            if (!canvasDict.ContainsKey(type))
            {
                canvasDict.Add(type, tempCanvas.transform);
            }
            if (!UILayerDic.ContainsKey(type))
            {
                // Each layer is found as a child named exactly like the enum member; a missing
                // child stores null for that layer.
                UILayerDic.Add(type, new Dictionary<UILayer, Transform>
                {
                    {UILayer.Top,tempCanvas.transform.Find(UILayer.Top.ToString()) },
                    {UILayer.Centre,tempCanvas.transform.Find(UILayer.Centre.ToString()) },
                    {UILayer.Bottom,tempCanvas.transform.Find(UILayer.Bottom.ToString()) },
                    {UILayer.Guide,tempCanvas.transform.Find(UILayer.Guide.ToString()) },
                    {UILayer.NetworkNotReachable,tempCanvas.transform.Find(UILayer.NetworkNotReachable.ToString()) },
                    {UILayer.Loading,tempCanvas.transform.Find(UILayer.Loading.ToString()) },
                    {UILayer.System,tempCanvas.transform.Find(UILayer.System.ToString()) },
                });
            }
        }
    }
    /// <summary>
    /// 添加监听事件
    /// </summary>
    private void AddListener()
    {
        // RemoveListener mirrors each subscription with the same event name and method group.
        EventManager.inst.AddListener("GAME_STATE_PLAY", Play);
        EventManager.inst.AddListener("GAME_STATE_PAUSE", Pause);
        EventManager.inst.AddListener("GAME_STATE_CONTINUE", Continue);
        EventManager.inst.AddListener("GAME_STATE_STOP", Stop);
        EventManager.inst.AddListener("FLUSH_DATA_PLAYER_EXP", RefreshDataPlayerExp);
        EventManager.inst.AddListener("FLUSH_DATA_PLAYER_COIN", RefreshDataPlayerCoin);
        EventManager.inst.AddListener("FLUSH_DATA_PLAYER_LEVEL", RefreshDataPlayerLevel);
        EventManager.inst.AddListener("REFRESH_DATA_PLAYER_TOKEN", RefreshDataPlayerToken);
    }
    /// <summary>
    /// 移除监听事件
    /// </summary>
    private void RemoveListener()
    {
        EventManager.inst.RemoveListener("GAME_STATE_PLAY", Play);
        EventManager.inst.RemoveListener("GAME_STATE_PAUSE", Pause);
        EventManager.inst.RemoveListener("GAME_STATE_CONTINUE", Continue);
        EventManager.inst.RemoveListener("GAME_STATE_STOP", Stop);
        EventManager.inst.RemoveListener("FLUSH_DATA_PLAYER_EXP", RefreshDataPlayerExp);
        EventManager.inst.RemoveListener("FLUSH_DATA_PLAYER_COIN", RefreshDataPlayerCoin);
        EventManager.inst.RemoveListener("FLUSH_DATA_PLAYER_LEVEL", RefreshDataPlayerLevel);
        EventManager.inst.RemoveListener("REFRESH_DATA_PLAYER_TOKEN", RefreshDataPlayerToken);
    }
    #region 事件
    /// <summary>
    /// The player-data handlers forward the payload only when the current mode has a loaded
    /// UIMainGame panel; otherwise the event has no effect.
    /// </summary>
    private void RefreshDataPlayerToken(object curToken)
    {
        (GetUIBase(UIType.UIMainGame) as UIMainGame)?.RefreshDataPlayerToken(curToken);
    }
    private void RefreshDataPlayerLevel(object curLevel)
    {
        (GetUIBase(UIType.UIMainGame) as UIMainGame)?.RefreshDataPlayerLevel(curLevel);
    }
    private void RefreshDataPlayerCoin(object curCoin)
    {
        (GetUIBase(UIType.UIMainGame) as UIMainGame)?.RefreshDataPlayerCoin(curCoin);
    }
    private void RefreshDataPlayerExp(object fillAmount)
    {
        (GetUIBase(UIType.UIMainGame) as UIMainGame)?.RefreshDataPlayerExp(fillAmount);
    }
    private void Stop(object param)
    {
    }
    private void Continue(object param)
    {
    }
    private void Pause(object param)
    {
    }
    /// <summary>
    /// Opens the loading panel with parameter 1 and then the main game panel, so the main game
    /// panel ends up as CurUIType. After that it starts the guide and red-dot systems.
    /// </summary>
    public void Play(object param = null)
    {
        OnOpen(UIType.UILoading, UILayer.Loading, 1);
        OnOpen(UIType.UIMainGame, UILayer.Bottom);

        GuideManager.inst.GamePlay();
        RedDotSystemManager.inst.GamePlay();
    }
    #endregion

    /// <summary>
    /// 初始化所有UI（场景新人奖池、人物解锁统一）
    /// </summary>
    /// <param name="uiType"></param>
    /// <param name="uiLayer"></param>
    /// <returns></returns>
    private bool LoadUIObjOther(UIType uiType, UILayer uiLayer)
    {
        // Loads a separate canvas prefab named "Canvas" plus the type name, and attaches the
        // component to the child named after the type instead of to the root.
        string name = "Canvas" + uiType.ToString();
        GameObject go = Instantiate(LoadAssetManager.inst.LoadPrefab(name, LoadAssetManager.PrefabConfigDataType.UI));
        go.transform.position = Vector3.zero;
        go.name = name;
        // The component class is resolved from the enum member's name, so each UIType used here
        // must match a UIBase subclass of the same name.
        System.Type type = System.Type.GetType(uiType.ToString());
        UIBase ui = go.transform.Find(uiType.ToString()).gameObject.AddComponent(type) as UIBase;
        DontDestroyOnLoad(go);
        Dictionary<UIType, UIBase> uiDic = GetCurUIDic;
        uiDic?.Add(uiType, ui);
        ui.Init(go.transform.Find(uiType.ToString()), uiType);
        return true;
    }
    private bool LoadUIObj(UIType uiType, UILayer uiLayer)
    {
        // Panel prefabs carry a leading underscore; UIWorldMap, for example, loads "_UIWorldMap"
        // and is instantiated under the current mode's layer transform.
        string name = "_" + uiType.ToString();
        GameObject go = Instantiate(LoadAssetManager.inst.LoadPrefab(name, LoadAssetManager.PrefabConfigDataType.UI), GetCurLayerDic?[uiLayer]);
        go.transform.position = Vector3.zero;
        go.name = name;
        // Kept inactive until Open activates it.
        go.SetActive(false);
        System.Type type = System.Type.GetType(uiType.ToString());
        UIBase ui = go.AddComponent(type) as UIBase;
        DontDestroyOnLoad(go);
        // Dictionary.Add throws for a type that is already present, so this must run only for
        // types missing from the current mode's dictionary.
        GetCurUIDic.Add(uiType, ui);
        // Init receives the prefab root, so the window child and any view paths are resolved
        // beneath it.
        ui.Init(go.transform, uiType);
        return true;
    }
    #endregion

    #region Method
    public void OnOpen(UIType uiType, UILayer uiLayer, object param = null)
    {
        if (GetCurUIDic == null)
        {
            return;
        }
        // A panel not yet loaded for the current mode is loaded on demand; the layer argument
        // matters only for this first load.
        if (!GetCurUIDic.ContainsKey(uiType))
        {
            //存储没有加载新UI的方法;
            if (!LoadUIObj(uiType, uiLayer))
            {
                return;
            }
        }
        // Setting CurUIType before Open means the panel's own SetTopObjHierarchy call already sees
        // it as current.
        CurUIType = uiType;
        GetCurUIDic[uiType].Open(param);
    }
    public void OnClose(UIType uiType)
    {
        if (GetCurUIDic == null)
        {
            return;
        }
        if (GetCurUIDic.ContainsKey(uiType))
        {
            // Removing the type from the open-panel list happens inside UIBase.Close, not here.
            GetCurUIDic[uiType].Close();
        }
    }
    public void CloseAll()
    {
        if (GetCurUIDic == null)
        {
            return;
        }
        // Calls Close on every loaded panel of the current mode, open or not; each Close logs when
        // its type is missing from the open-panel list.
        foreach (var item in GetCurUIDic)
        {
            item.Value.Close();
        }
    }
    #region 弹窗显示在UI顶部、层级管理
    public void SetTopObjHierarchy(UIType uiType, bool isActive)
    {
        // isTop depends on CurUIType alone: it is true when the most recent panel is one of the
        // listed types and false for any other type, including Default. The result is then
        // broadcast.
        bool isTop = false;
        switch (CurUIType)
        {
            case UIType.UIChapterManager:
            case UIType.UIWorldMap:
            case UIType.UITurntable:
            case UIType.UIAchievement:
            case UIType.UIPop:
            case UIType.UIShowOfflineData:
                isTop = true;
                break;
        }
        EventManager.inst.Dispatch("Set_UI_Game_Top_Obj_Hierarchy", isTop);
    }
    #endregion
    #region 场景切换
    /// <summary>
    /// Activates only the canvas of the given mode and deactivates the others; the activeSelf
    /// checks skip SetActive calls that would change nothing.
    /// </summary>
    public void SwitchScene(GameType type)
    {
        bool flag = false;
        foreach (var item in canvasDict)
        {
            flag = item.Key == type;
            if (item.Value.gameObject.activeSelf != flag)
            {
                item.Value.gameObject.SetActive(flag);
            }
        }
        foreach (var item in canvasDict)
        {
            flag = item.Key == type;
            if (item.Value.gameObject.activeSelf != flag)
            {
                item.Value.gameObject.SetActive(flag);
            }
        }
    }
    #endregion
    #endregion
}
