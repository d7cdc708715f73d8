/*
 * Keeps the chapter and currency state for a play session: one ChapterControl per configured
 * chapter, the current chapter ID, the diamond balance, the turntable prize pool and a turntable
 * counter. Each value is loaded lazily from DataManager on first read and saved back on every
 * change. Starting, switching to or unlocking a chapter funnels into RefreshObj, which
 * instantiates a chapter model once under a persistent per-chapter parent, caches it by chapter ID
 * and model ID, then shows only the current chapter's parent and model. curChapterId has to be set
 * before GetCurChapterControl is read, because every model lookup goes through that control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UnityEngine;

public class ChapterManager : SingletonBehaviour<ChapterManager> {

    public enum OfflineEarningType {
        Default,
        Common,
        Ads,
    }

    /// <summary>
    /// Child path inside an instantiated chapter model whose object gets a TriggerCompent wired to
    /// TouchSpeedUp in RefreshObj.
    /// </summary>
    private const string touchSpeedUp_ModelPath = "Parent/BlackFloor";
    /// <summary>
    /// 当前章节 id
    /// </summary>
    public string curChapterId;

    /// <summary>
    /// 数据缓存
    /// </summary>
    public List<ChapterControl> chapterControlList;
    private Dictionary<string, ChapterControl> chapterControlDic;
    /// <summary>
    /// Built on first access from the "chapter" config list and kept for the session, so
    /// chapterControlList and the dictionary hold the same controls in config order. A repeated
    /// chapterID in the config would make Dictionary.Add throw.
    /// </summary>
    public Dictionary<string, ChapterControl> GetChapterControlDic {
        get {
            if (chapterControlDic == null) {
                //实例化对象，并缓存到字典中
                chapterControlDic = new Dictionary<string, ChapterControl>();
                chapterControlList = new List<ChapterControl>();
                List<ConfigChapter> chapters = ConfigChapter.Lis("chapter");
                foreach (var sole in chapters.Select(i => i.chapterID).ToList()) {
                    ChapterControl control = new ChapterControl(sole);
                    chapterControlList.Add(control);
                    chapterControlDic.Add(sole, control);
                }
            }

            return chapterControlDic;
        }
    }


    /// <summary>
    /// Instantiated chapter models, keyed first by chapter ID and then by model ID; RefreshObj
    /// fills it and GetTargetPosition reads it.
    /// </summary>
    private Dictionary<string, Dictionary<string, GameObject>> cacheObjDic;
    /// <summary>
    /// 缓存场景数据表
    /// </summary>
    public Dictionary<string, Dictionary<string, GameObject>> SetCacheObjDic {
        get {
            if (cacheObjDic == null) {
                cacheObjDic = new Dictionary<string, Dictionary<string, GameObject>>();
            }
            return cacheObjDic;
        }
        set {
            if (cacheObjDic == null) {
                cacheObjDic = new Dictionary<string, Dictionary<string, GameObject>>();
            }

            cacheObjDic = value;
        }
    }

    /// <summary>
    /// 获取指定位置
    /// </summary>
    public bool GetTargetPosition(string positionPath, out Transform targetPosition) {
        //1.获取 当前章节 id
        // 初始化本地数据
        targetPosition = null;
        // Each step can fail independently: no current control, no cache entry for the chapter, no
        // model for its current model ID, or no child at positionPath. Every failure logs and
        // returns false, with targetPosition left null.
        ChapterControl control = GetCurChapterControl;
        if (control == null) {
            Debug.LogError("没有获取到当前的章节控制器！"); return false;
        }
        
        var soleID = control.soleID;
        var modelID = control.CurChapterModelID;
        //通过当前章节ID，获取场景中的物品
        if (!SetCacheObjDic.ContainsKey(soleID)) {
            Debug.LogError("没有获取到缓存的场景组件！"); return false;
        }

        if (!SetCacheObjDic[soleID].ContainsKey(modelID)) {
            Debug.LogError("没有获取到缓存的场景组件！"); return false;
        }

        Transform position = SetCacheObjDic[soleID][modelID].transform.Find(positionPath);
        if (!position) {//没有找到对应位置的 transform
            Debug.LogError("没有找到 <" + positionPath + "> 的组件位置！"); return false;
        }

        targetPosition = position;
        return true;
    }

    /// <summary>
    /// One persistent root Transform per chapter ID, created by GetParentTransformItem; RefreshObj
    /// toggles these roots so that only the current chapter's root is active.
    /// </summary>
    private Dictionary<string, Transform> parentTransform;
    public Dictionary<string, Transform> GetParentTransform {
        get {
            if (parentTransform == null) {
                parentTransform = new Dictionary<string, Transform>();
            }
            return parentTransform;
        }
    }

    /// <summary>
    /// 当前货币
    /// </summary>

    private string curToken;
    /// <summary>
    /// The balance is kept as decimal text. When nothing is stored it becomes "0", and while
    /// curToken is empty every read goes back to DataManager.
    /// </summary>
    public string GetToken {
        get {
            if (string.IsNullOrEmpty(curToken)) {
                if (!DataManager.inst.GetData("TokenData", out curToken)) {
                    curToken = "0";
                }
            }
            return curToken; 
        }
    }

    /// <summary>
    /// 添加钻石
    /// </summary>
    /// <param name="value"></param>
    public void AddToken(string value, CommonEnum.MT_source_GetDiamond mtSourceType, string achievementID=null, bool isDebugAdd=false) {
        //添加钻石
        if (string.IsNullOrEmpty(value)) {
            Debug.LogError("传入的数值不可为零！");
        }
        if (!Decimal.TryParse(value, out var add)) {
            Debug.LogError("<" + value + "> 字符转化不成功！");
        }

        decimal curGet;
        // GetToken loads the stored balance if it has not been read yet in this session; an empty
        // stored balance counts as 0.
        if (string.IsNullOrEmpty(GetToken)) {
            curGet = default;
        } else if (!Decimal.TryParse(curToken, out curGet)) {
            Debug.LogError("<" + curToken + "> 字符转化不成功！");
        }

        // For example, a balance of "120" plus a value of "30" gives "150", which is then tracked
        // (unless isDebugAdd is set), saved and broadcast.
        curToken = (curGet + add).ToString();
        if (!isDebugAdd) {
            AuHelper.MtTrack("getDiamond", value, (int)mtSourceType, GetToken, achievementID);
        }
        DataManager.inst.SaveData("TokenData", GetToken);
        EventManager.inst.Dispatch("REFRESH_DATA_PLAYER_TOKEN", GetToken);
    }

    /// <summary>
    /// 消耗货币
    /// </summary>
    /// <param name="value"></param>
    public void MinusToken(string value) {
        if (string.IsNullOrEmpty(value)) {
            Debug.LogError("传入的数值不可为零！");
        }

        if (!Decimal.TryParse(value, out var minus)) {
            Debug.LogError("<" + value + "> 字符转化不成功！");
        }

        if (!Decimal.TryParse(GetToken, out var curGet)) {
            Debug.LogError("<" + GetToken+ "> 字符转化不成功！");
        }

        // The balance is clamped at zero instead of going negative: a balance of 50 minus 80
        // stores "0".
        if (curGet < minus) {
            curToken = "0";
        } else {
            curToken = (curGet - minus).ToString();
        }

        DataManager.inst.SaveData("TokenData", GetToken);
        EventManager.inst.Dispatch("REFRESH_DATA_PLAYER_TOKEN", GetToken);
    }

    /// <summary>
    /// 是否使用货币
    /// </summary>
    /// <param name="unlockNeed"></param>
    public bool IsUseToken (string unlockNeed) {
        if (!Decimal.TryParse(GetToken, out var getToken)) {
            Debug.LogError("<" + GetToken + "> 转化失败");
            return false;
        }

        if (!Decimal.TryParse(unlockNeed, out var unlockNeedToken)) {
            Debug.LogError("<" + unlockNeed + "> 转化失败");
            return false;
        }

        // Equality counts as affordable, so "100" against a need of "100" returns true; text that
        // does not parse on either side gives false.
        return getToken >= unlockNeedToken;
    }

    /// <summary>
    /// 转盘奖池相关
    /// </summary>

    private double tokenPoolValue;
    /// <summary>
    /// True once the pool has reached 200 or more.
    /// </summary>
    public bool IsEnforcementGetTokenPool {
        get {
            return GetTokenPoolValue >= 200;
        }
    }
    public double GetTokenPoolValue {
        get {
            // A value of 0 or below counts as not loaded yet, so a pool that was zeroed is read
            // again from storage on every access. With no stored record the pool starts at 10 and
            // that value is saved; stored text that does not parse gives 0 without being cached.
            if (tokenPoolValue <= 0) {
                if (!DataManager.inst.GetData("tokenPoolValue", out var data)) {
                    Debug.LogError("DataName.TokenPoolValue 没有数据记录！");
                    tokenPoolValue = 10;
                    DataManager.inst.SaveData("tokenPoolValue", tokenPoolValue.ToString());
                } else {
                    if (!double.TryParse(data, out tokenPoolValue)) {
                        Debug.LogError(" <" + data + "> DataName.TokenPoolValue 数据转化失败！");
                        return 0;
                    }
                }
            } 

            return tokenPoolValue;
        }
    }
    /// <summary>
    /// 领取转盘奖池
    /// </summary>
    public void GetRewardTokenPool() {
        //领取奖池 => 当前余额加奖池余额，奖池余额归零
        AddToken(GetTokenPoolValue.ToString(), CommonEnum.MT_source_GetDiamond.Turntable);
        // The pool value is read and credited through AddToken before it is zeroed; reversing
        // these steps would credit 0.
        tokenPoolValue = 0;
        DataManager.inst.SaveData("tokenPoolValue", tokenPoolValue.ToString());
    }

    /// <summary>
    /// 奖池增加
    /// </summary>
    /// <param name="value"></param>
    public void AddTokenPool(double value) {
        // Reading through GetTokenPoolValue first makes the addition start from the stored value,
        // e.g. a stored 10 plus 5 saves 15.
        double cur = GetTokenPoolValue;
        cur += value;
        tokenPoolValue = cur;
        DataManager.inst.SaveData("tokenPoolValue", tokenPoolValue.ToString());
    }

    /// <summary>
    /// 成就系统 - 转盘
    /// </summary>
    private int TurntableTotalNumber;

    public int GetTurntableTotalNumber {
        get {
            // 0 means not loaded, so the stored count is read again until it becomes nonzero; a
            // missing or unparsable record reads as 0.
            if (TurntableTotalNumber == 0) {
                if (!DataManager.inst.GetData("TurntableTotalNumber", out var data)) {
                    return 0;
                } else {
                    if (!int.TryParse(data, out TurntableTotalNumber)) {
                        Debug.LogError(" <" + data + ">  int 转换失败");
                        return 0;
                    }
                }
            }

            return TurntableTotalNumber;
        }
    }

    /// <summary>
    /// Increments, saves, and then asks the achievement red dot to refresh so the new count can be
    /// shown.
    /// </summary>
    public void AddTurntableTotalNumber() {
        TurntableTotalNumber = GetTurntableTotalNumber + 1;
        DataManager.inst.SaveData("TurntableTotalNumber", GetTurntableTotalNumber.ToString());
        EventManager.inst.Dispatch("Flush_Red_Dot_UI", CommonEnum.RedDotSystemType.Achievement);
    }

    /// <summary>
    /// Agent type of the NavMeshSurface in the currently shown chapter model, set by RefreshObj and
    /// passed on to ConsumerManager.
    /// </summary>
    private int curAgentTypeID;
    public int CurAgentTypeID {
        get {
            return curAgentTypeID;
        }
        set {
            curAgentTypeID = value;
        }
    }


    public string GetCurChapterID {
        get {
            // With no stored chapter the game starts at "chapter:1", and that default is saved at
            // once so later sessions load it.
            if (string.IsNullOrEmpty(curChapterId)) {
                if (!DataManager.inst.GetData("CurrentChapterID", out curChapterId)) {
                    curChapterId = "chapter:1";
                    DataManager.inst.SaveData("CurrentChapterID", curChapterId);
                    return curChapterId;
                }
            }
            return curChapterId;
        }
    }

    /// <summary>
    /// Returns null, after logging, when the current chapter ID has no control in the config-built
    /// dictionary, so callers that dereference it directly need a valid current ID.
    /// </summary>
    public ChapterControl GetCurChapterControl {
        get {
            if (!GetChapterControlDic.TryGetValue(GetCurChapterID, out var ctrl)) {
                Debug.LogError($"   {GetCurChapterID} -- >> cout:{GetChapterControlDic.Count} not get cur chapter control !!! ");
                return null;
            }
            return ctrl;
        }
    }


    /// <summary>
    /// 克隆缓存父物体
    /// </summary>
    /// <param name="chapterID"></param>
    /// <returns></returns>
    public Transform GetParentTransformItem(string chapterID) {
        if (GetParentTransform.ContainsKey(chapterID)) {
            return GetParentTransform[chapterID];
        }

        // The root is named after the chapter ID and kept across scene loads by DontDestroyOnLoad,
        // so cached models under it survive scene changes.
        GameObject parentObj = new GameObject(chapterID) {
        };
        DontDestroyOnLoad(parentObj);
        GetParentTransform.Add(chapterID, parentObj.transform);
        return GetParentTransform[chapterID];
    }

    public void Init() {

    }


    /// <summary>
    /// Requires config data for the current model ID; only then is the model built or shown and
    /// only the current chapter's control activated.
    /// </summary>
    public void PlayGame() {
        string chapterModelID = GetCurChapterControl.CurChapterModelID;
        if (SingletonTemplate<ConfigManager>.inst.GetChapterDateItem(chapterModelID, out var chapterDate)) {
            RefreshObj(chapterModelID); 
            foreach (var dic in GetChapterControlDic) {
                dic.Value.SetActive(dic.Value.soleID == GetCurChapterID);
            }
        } else {
            Debug.LogError("not play game ！！！<" + chapterModelID + ">");
            return;
        }
    }

    /// <summary>
    /// 解锁章节
    /// </summary>
    /// <param name="chapterID"></param>
    /// <returns></returns>
    public bool UnlockChapter(string chapterID) {
        // The current chapter cannot be unlocked again, and a false result from
        // SaveUnlockChapterID also ends the call without touching any objects.
        if (GetCurChapterID == chapterID) {
            Debug.Log("解锁 失败 ！！！已经在当前场景中 ！！！ ");
            return false;
        }

        if (!SingletonTemplate<DataManager>.inst.SaveUnlockChapterID(chapterID)) {
            Debug.Log("解锁 失败 ！！！存档中已经存在解锁信息！！！");
            return false;
        }

        //设置地图
        foreach (var dic in GetChapterControlDic) {
            // Only the unlocked chapter's control is activated, while the model refreshed below
            // belongs to the current chapter, because curChapterId is not changed here.
            dic.Value.SetActive(chapterID == dic.Value.soleID);
        }

        var modelID = GetCurChapterControl.CurChapterModelID;
        RefreshObj(modelID);

        return true;
    }

    /// <summary>
    /// 生成解锁地图
    /// </summary>
    /// <param name="modelID"></param>
    public void RefreshObj(string modelID) {
        //设置可显隐区域
        void ActiveObj() {
            //设置章节对应的父物体实例 激活隐藏；激活此章节的物体实例，其他物体实例隐藏
            foreach (var dic in GetParentTransform) {
                // The parent roots are switched first, so models of other chapters are hidden
                // together with their root rather than one by one.
                dic.Value.gameObject.SetActive(dic.Key == ChapterManager.inst.GetCurChapterID);

                if (dic.Key == GetCurChapterID) {
                    //在此章节的对应的父物体实例下进行激活已经解锁的区域，隐藏未解锁的
                    foreach (var obj in SetCacheObjDic[GetCurChapterID]) {
                        bool isActive = obj.Key == modelID;
                        obj.Value.SetActive(isActive);

                        //记录消费者行走模式
                        if (isActive) {
                            // Each shown model is expected to contain a NavMeshSurface; its agent
                            // type decides how consumers path through that chapter.
                            var navMeshSurface = obj.Value.gameObject.GetComponentInChildren<UnityEngine.AI.NavMeshSurface>();
                            CurAgentTypeID = navMeshSurface.agentTypeID;
                            ConsumerManager.inst.SetAgentType(CurAgentTypeID);
                        }
                    }
                }
            }

        };

        // A null or empty modelID skips building and only updates visibility, which hides every
        // model of the current chapter because no cache key matches; KillAll relies on this.
        if (!string.IsNullOrEmpty(modelID)) {

            if (!SingletonTemplate<ConfigManager>.inst.GetChapterDateItem(modelID, out var chapterDate)) {
                Debug.Log(" chapter id : " + modelID + "  get chapter date failed !!!");
                return;
            }

            if (chapterDate.assetDates == null) {
                Debug.Log(" chapter id : " + modelID + "  get chapter date failed !!! because assetDates is null !!!");
                return;
            }

            // The per-chapter cache is created before the loop so that the ContainsKey check below
            // can run.
            if (!SetCacheObjDic.ContainsKey(GetCurChapterID)) {
                SetCacheObjDic.Add(GetCurChapterID, new Dictionary<string, GameObject>());
            }

            foreach (var itemDate in chapterDate.assetDates) {
                // Once one asset has been instantiated under modelID, this check skips every later
                // asset, so each model ID yields at most one instance; assets without a rootObj
                // are skipped until one has it.
                if (!SetCacheObjDic[GetCurChapterID].ContainsKey(modelID)) {
                    ChapterData.Object asset = itemDate.assetDate;
                    if (!asset.rootObj) {
                        Debug.Log($"当前{GetCurChapterID} -->> itemDate.id: {itemDate.id} -->> Object.Index: {asset.index}  is null !!!");
                        continue;
                    }

                    //生成渲染对象
                    GameObject model = Instantiate(asset.rootObj, GetParentTransformItem(GetCurChapterID));
                    model.name = modelID;

                    var firstPoint = asset.GetFirstPointData();

                    // The first point data supplies position, rotation and scale; without it all
                    // three fall back to their default values.
                    model.transform.position = firstPoint != null ? firstPoint.position_Root : default;
                    model.transform.rotation = firstPoint != null ? firstPoint.rotation_Root : default;
                    model.transform.localScale = firstPoint != null ? firstPoint.localScale_Root : default;

                    // Tapping this floor object feeds TouchSpeedUp; a model without it still gets
                    // cached, but only logs.
                    Transform touchTransform = model.transform.Find(touchSpeedUp_ModelPath);
                    GameObject touchObj = touchTransform ? touchTransform.gameObject : null;
                    if (touchObj) {
                        TriggerCompent triggerCompent = touchObj.AddComponent<TriggerCompent>();
                        if (triggerCompent) {
                            triggerCompent.AddListener_TouchSpeedUp(TouchSpeedUp);
                        } else {

                            Debug.LogError("threed_Trigger is null !");
                        }
                    } else {
                        Debug.LogError("touchObj is null !");
                    }

                    SetCacheObjDic[GetCurChapterID].Add(modelID, model);
                }
            }

            // Visibility is updated after building, so a freshly instantiated model is immediately
            // shown or hidden like the cached ones.
            ActiveObj();



        } else {

            ActiveObj();
        }
    }

    public bool IsLastChapter(string chapterID) {
        // True only for the chapter whose soleID matches the entry MathHelper.LastDictionary
        // returns from the control dictionary.
        return chapterID == MathHelper.LastDictionary(GetChapterControlDic).soleID;
    }

    /// <summary>
    /// Rapid-tap state: taps less than touchIntervalTime apart extend a streak, and a streak of
    /// touchCountMin or more triggers the speed-up.
    /// </summary>
    private int touchCount;
    private const int touchCountMin = 3;
    private float lastTouchTime;
    private const float touchIntervalTime = 0.3f;
    public void TouchSpeedUp(object _null) {

        // For example, taps at 1.0, 1.2 and 1.4 seconds count 1, 2 and 3, so the third tap
        // triggers the speed-up and every further quick tap triggers it again; a gap of 0.3
        // seconds or more restarts the count at 1.
        if (Time.time - lastTouchTime < touchIntervalTime) {

            touchCount ++;
            if (touchCount >= touchCountMin) {

                ConsumerManager.inst.TouchSpeedUp();
                ConsumerManager.inst.RestoreSpeedUp();
                ChargesManager.inst.TouchSpeedUp();
                ChargesManager.inst.ShowEmoji();
            }
            
            
        } else {

            touchCount = 1;
        }

        // The time is updated on every tap, so each interval is measured from the previous tap
        // rather than from the start of the streak.
        lastTouchTime = Time.time;
    }

    public void SwitchScene(string chapterID) {
        if (string.IsNullOrEmpty(chapterID)) {
            Debug.LogError("场景 id 不可以是 null !!!!");
            return;
        }

        if (GetCurChapterID == chapterID) {
            Debug.Log("cur chapter id : " + GetCurChapterID + "  -- >> chapter id : " + chapterID);
            return;
        }

        GameManager.inst.GetCameraController?.RefreshPosition();

        // The previous ID is captured before curChapterId changes, so the loop below can start
        // offline earnings for the chapter being left.
        string lastSole = GetCurChapterID;
        curChapterId = chapterID;
        // Because curChapterId was just replaced, this control and model ID belong to the new
        // chapter.
        var modelID = GetCurChapterControl.CurChapterModelID;
        RefreshObj(modelID);


        DataManager.inst.SaveData("CurrentChapterID", GetCurChapterID);
        // The cultivate data, which also unlocks the chapter's default devices, belongs to the
        // current chapter.
        SingletonBehaviour<Cultivate.CultivateManager>.inst.Init();

        //设置章节 上下文菜单选中与未选中状态  -- > 状态切换之后，会记录保存，游戏重启后仍有效果
        foreach (var dic in GetChapterControlDic) {
            bool state = dic.Value.soleID == lastSole;
            bool nowState = GetCurChapterID == dic.Value.soleID;

            dic.Value.SetActive(nowState);

            // The new chapter stops its offline earnings and the previous one starts them, both at
            // GameManager's current time; chapters that are neither are only deactivated.
            if (nowState) {
                dic.Value.EndOfflineEarnings(GameManager.inst.GetCurDateTime);
            } else if (state) {
                dic.Value.StartOfflineEarnings(GameManager.inst.GetCurDateTime);
            }
        }
    }

    public void KillAll() {
        // A null model ID hides every model of the current chapter without building anything, and
        // the loop then deactivates every chapter control.
        RefreshObj(null);
        //设置章节 上下文菜单选中与未选中状态  -- > 状态切换之后，会记录保存，游戏重启后仍有效果
        foreach (var dic in GetChapterControlDic) {
            dic.Value.SetActive(false);
        }
    }
}
