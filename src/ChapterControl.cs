/*
 * Keeps the live state of one chapter (scene), identified by soleID: its experience, coin and
 * level, saved to DataManager under keys that end in soleID and reloaded by the constructor
 * through RefreshInfo. Coin and experience change only through the AddCoin, MinusCoin and AddExp
 * setters, which validate, save and dispatch UI events; AddExp rolls into Upgrade once the level's
 * need is met. The chapter model shown in the scene is picked from a level-threshold dictionary
 * and drives the door, queue and device points read from the chapter config. SetActive(true)
 * starts a per-chapter consumer timer and fills a FIFO queue whose members are moved to config
 * slot positions on every enqueue, dequeue or model change; SetActive(false) clears that queue and
 * stops the timer. Output, vending and offline-earning values are derived from the attribute items
 * kept in GetAttributeInfoDic.
 */
using System.Linq;

[System.Serializable]
public class ChapterControl : CommonObjectBase {
	//--------------- 配置表 -----------------
	public string  expValue;                 // 经验
	public string  outputCoefficient;        // 输出系数
	public float   speedCoefficient;         // 速度系数
	public int     outputLevel;              // 初始化产能等级
	public float   speedLevel;               // 初始化速度等级
	public int     chargesLevel;             // 相关设备等级加1
	public string  createConsumerProbability;// 创建学员的概率（类似扭蛋技能）
	public float   createConsumerSpeed;      // 创建学员的速度（隔几秒创建一个）
	public int     chapterType;              // 场景类型

	//--------------- 本地使用数据 -------------
	const int initLevel = 0;                 // 初始化等级变量
	/// <summary>
	/// Experience and coin are held as decimal strings so very large values survive save and load;
	/// RefreshInfo fills both, with "0" when nothing is saved.
	/// </summary>
	private string  curExp;                  // 当前经验
	private string  curCoin;                 // 当前金币

	/// <summary>
	/// Only the last character of the chapter ID is kept, e.g. "chapter:3" gives "3"; a two-digit
	/// ID such as "chapter:12" would give "2".
	/// </summary>
	public string chapterIndex;
	private int curLevel;                    // 当前等级

	/// <summary>
	/// Overwritten on every read of GetTransformVending, so it only holds the last lookup result.
	/// </summary>
	private UnityEngine.Transform transformVending;

	/// <summary>
	/// Keys act as level thresholds and values as model IDs; SetCurChapterModelID(int) picks the
	/// value of the largest key not above a level.
	/// </summary>
	private System.Collections.Generic.Dictionary<int, string> chapterModelDic;

	public const string consumerName = "consumer:";
	private const string playTimeKey = "InstantiateConsumer";
	/// <summary>
	/// Minimum offline gap in seconds before EndOfflineEarnings shows any reward.
	/// </summary>
	private const float defaultOfflineEarningStartTime = 300f;

	/// <summary>
	/// Needs the object cache to hold both soleID and the current model ID; either miss logs and
	/// returns null before any child search is made.
	/// </summary>
	public UnityEngine.Transform GetTransformVending {
		get {
			if(!SingletonBehaviour<ChapterManager>.inst.SetCacheObjDic.ContainsKey (soleID)) {
				UnityEngine.Debug.LogError ($"没有找到<{soleID}>物件");
				return null;
			}
			if(!SingletonBehaviour<ChapterManager>.inst.SetCacheObjDic[soleID].ContainsKey (CurChapterModelID)) {
				UnityEngine.Debug.LogError ($"没有找到<{soleID} - {CurChapterModelID}>物件");
				return null;
			}

			string str = $"Parent/{soleID}_soda";
			// Colons are swapped so the child path matches object names, e.g. "chapter:1" becomes
			// "Parent/chapter_1_soda".
			str = str.Replace(':', '_');
			// Transform.Find returns null when no child has that path, so callers can still
			// receive null even after both cache checks pass.
			transformVending = SingletonBehaviour<ChapterManager>.inst.SetCacheObjDic[soleID][CurChapterModelID].transform.Find(str);
			return transformVending ;
		}
	}
	public  System.Collections.Generic.Dictionary<int, string> GetChapterModelDic {
		get {
			// Loaded once on first read; if ConfigManager leaves the out value null, the lookup
			// simply runs again on the next read.
			if (chapterModelDic == null) {
				SingletonTemplate<ConfigManager>.inst.GetChapterModelID (soleID, out chapterModelDic);
			}
			return chapterModelDic;
		}
	}
	private string GetLocalData_CurChapterModelID {
		get {
			// Per-chapter save key for the chosen model ID, so each chapter remembers its own
			// model across sessions.
			return "GetLocalData_CurChapterModelID" + soleID;
		}
	}
	private string curChapterModelID;
	
	/// <summary>
	/// Takes a model ID as is and saves it at once, without checking that the ID exists in the
	/// model dictionary.
	/// </summary>
	void SetCurChapterModelID(string chapterModelID){
		curChapterModelID = chapterModelID;
		SingletonTemplate<DataManager>.inst.SaveData (GetLocalData_CurChapterModelID, curChapterModelID);
	}
	/// <summary>
	/// Walks every entry and keeps the value with the largest key not above level; with {1:"a",
	/// 5:"b", 10:"c"} and level 7 the result is "b". When no key qualifies the field is left
	/// unchanged, and nothing is saved here, so callers save afterwards.
	/// </summary>
	void SetCurChapterModelID(int level){
		int maxKey = 0;
		foreach (var item in GetChapterModelDic) {
			if (level >= item.Key) {
				if (maxKey <= item.Key) {
					curChapterModelID= item.Value;
					maxKey = item.Key;
				}
			}
		}
	}
	/// <summary>
	/// Reads in three steps: the in-memory field, then the saved value, and only if neither exists
	/// it derives the model from attribute "103"'s level and saves it. The setter expects a level
	/// number, not a model ID: it is parsed with int.Parse, which throws on non-numeric text, and
	/// then mapped through the threshold dictionary.
	/// </summary>
	public string CurChapterModelID {
		get {
			if (string.IsNullOrEmpty (curChapterModelID)) {
				string cacheChapterModelID = null;
				if (!SingletonTemplate<DataManager>.inst.GetData(GetLocalData_CurChapterModelID,out cacheChapterModelID)) {
					int countMax = GetAttributeInfoDic ["103"].level;
					SetCurChapterModelID (countMax);
					SingletonTemplate<DataManager>.inst.SaveData (GetLocalData_CurChapterModelID, curChapterModelID);
				} else {
					curChapterModelID = cacheChapterModelID;
				}
			}
			return curChapterModelID;
		}
		set {
			int countMax = int.Parse(value);
			SetCurChapterModelID (countMax);
			SingletonTemplate<DataManager>.inst.SaveData (GetLocalData_CurChapterModelID, curChapterModelID);
		}
	}
	/// <summary>
	/// Recomputes the model for attribute "103"'s current level, keeping the last entry in
	/// enumeration order whose key is not above it, and reports true when that differs from the
	/// stored model; if no key qualifies the candidate stays null and differs from any stored ID.
	/// </summary>
	public bool IsNeedRefreshChapterModel{
		get{
			var enume = GetChapterModelDic.GetEnumerator ();
			string curChapterModelID = null;
			int countMax = GetAttributeInfoDic ["103"].GetLevel;
			while (enume.MoveNext()) {
				if (countMax >= enume.Current.Key) {
					curChapterModelID = enume.Current.Value;
				}
			}
			return this.CurChapterModelID != curChapterModelID;
		}
	}
	
	// 获取升级奖励值
	// 用来计算UI界面上的奖励数值
	public string GetUpgradeRewardValue(int rewardType){
		// Stays 0 when the upgradeReward config row is missing, which makes the whole reward "0".
		decimal rewardBase = 0;
		ConfigValueBase configChapterReward = ConfigValueBase.Tem(new object[] { $"upgradeReward:{soleID}" });
		if (configChapterReward != null)
			rewardBase = (decimal)configChapterReward.baseValue;

		// Growth factor built step by step up to the current level: level 1 gives 1, level 2 gives
		// 1+1+1=3, level 3 gives 3+1+1=5, level 4 gives 5+2+1=8. i/2 is integer division, so odd
		// levels add the same half as the level before. At level 0 the loop does not run and the
		// factor stays 1.
		decimal incrementalBase = 1;
		for (int i = 1; i <= GetLevel; i++) {
			if (i == 1) {
				incrementalBase = 1;
			} else {
				incrementalBase = incrementalBase + i / 2 + 1;
			}
		}

		// rewardType is the integer of the level-up source enum and acts as a plain multiplier, so
		// the two sources passed by UpgradeFunction give different rewards for the same level.
		return (rewardBase * incrementalBase*rewardType).ToString ();
	}

	#region 管理经验和金币的

	/// <summary>
	/// The list acts as a set of keys; removing a key that is not present changes nothing, but the
	/// count event is still dispatched.
	/// </summary>
	public void RemoveShowQueueNumber(string key){
		if (showQueueNumberList == null) {
			showQueueNumberList = new System.Collections.Generic.List<string> ();
		}
		if (showQueueNumberList.Contains (key)) {
			showQueueNumberList.Remove (key);
		}
		SingletonTemplate<EventManager>.inst.Dispatch ("FlushCurQueueNumber",showQueueNumberList.Count);
	}
	public void AddShowQueueNumber (string key){
		if (showQueueNumberList == null) {
			showQueueNumberList = new System.Collections.Generic.List<string> ();
		}
		// Null or empty keys and duplicates are not added, yet every call still broadcasts the
		// current count.
		if (!string.IsNullOrEmpty (key) && !showQueueNumberList.Contains (key)) {
			showQueueNumberList.Add (key);
		}

		SingletonTemplate<EventManager>.inst.Dispatch ("FlushCurQueueNumber", showQueueNumberList.Count);
	}
	/// <summary>
	/// Grants the configured completion reward as tokens and then sets both the cached bool and its
	/// string form, so IsGetCompleteReward stops reading the store; the value is saved before the
	/// world-map and red-dot refresh events go out.
	/// </summary>
	public void GetCompleteReward(object param){
		SingletonBehaviour<ChapterManager>.inst.AddToken (GetUnlockChapterRewardValue , CommonEnum.MT_source_GetDiamond.ChapterComplete);
		isGetCompleteReward = true;
		isGetCompleteReward_String = isGetCompleteReward.ToString ();
		SingletonTemplate<DataManager>.inst.SaveData (GetDataKey_IsGetCompleteReward, IsGetCompleteReward.ToString ());
		SingletonTemplate<EventManager>.inst.Dispatch ("FLUSH_UI_WORD_MAP", null);
		SingletonTemplate<EventManager>.inst.Dispatch ("Flush_Red_Dot_UI", CommonEnum.RedDotSystemType.ChapterUnlock);
	}

	/// <summary>
	/// Ons the enter.
	/// </summary>
	/// <param name="param">Parameter.</param>
	public void OnEnter(object param){
		// 批量杀干净广告的词槽位
		SingletonBehaviour<AdsManager>.inst.GetAdsControlDic[AdsType.SpeedUp ]?.Kill();
		// The ?. skips a slot whose stored control is null; each slot is looked up by its AdsType
		// key.
		SingletonBehaviour<AdsManager>.inst.GetAdsControlDic[AdsType.ExpUp ]?.Kill();
		SingletonBehaviour<AdsManager>.inst.GetAdsControlDic[AdsType.DirectGetCoinOrToken ]?.Kill();

		#region  初始解锁处理
		// First entry only: the flag is saved before the reward is paid, and the unlock reward
		// goes through AddCoin, which logs and pays nothing when the config row or its value is
		// missing.
		if (!isUnlock) {
			isUnlock = true;
			SingletonTemplate<DataManager>.inst.SaveData (GetDataKey, isUnlock.ToString ());
			// 得到首次进入场景的 解锁奖励值
			string unlockReward = ConfigChapter.Tem (new object[]{ soleID })?.unlockReward;
			// 首次进入给予奖励的
			AddCoin = unlockReward;
		}
		#endregion

		#region 切换到当前场景
		// The scene is switched before the main UI opens, so the UI is built against this
		// chapter's scene.
		SingletonBehaviour<ChapterManager>.inst.SwitchScene (soleID);
		#endregion

		#region 开启主场景UI
		SingletonBehaviour<UIManager>.inst.OnOpen (UIType.UIMainGame, UILayer.Bottom, null);
		#endregion
	}

	/// <summary>
	/// Write-only adder: both the stored coin and the added value must parse as decimal, otherwise
	/// it logs and returns with no save and no events. Decimal addition beyond its range throws
	/// OverflowException. On success it saves under the coin key for soleID and dispatches the
	/// coin, red-dot and chapter-manager refresh events; the pickup sound plays only while the main
	/// game UI is open.
	/// </summary>
	public string AddCoin {
		set {
			decimal exValue = 0;
			if(!decimal.TryParse(curCoin,out exValue)){
				UnityEngine.Debug.LogError($"字符转化大数字失败！<{curCoin}>");
				return;
			}

			if(string.IsNullOrEmpty (value)) {
				UnityEngine.Debug.LogError ("字符转化大数字失败！");
				return;
			}

			decimal b = 0;
			if (!decimal.TryParse (value, out b)) {
				UnityEngine.Debug.LogError ($"字符转化大数字失败！<{value}>");
				return;
			}

			// 进行数值增长 并且 转字符串 存储
			decimal countValue = exValue + b;
			curCoin =  countValue.ToString();

			// 如果是在主界面的时候
			// 播放获取音效
			if (SingletonBehaviour<UIManager>.inst.CurUIType == UIType.UIMainGame) {
				Common.PlaySoundEffect ("Common:getCoin");
			}
			SingletonTemplate<DataManager>.inst.SaveData ($"{DataName.ChapterCurCoinValue}{soleID}",curCoin);
			// 派发金币改变的事件
			SingletonTemplate<EventManager>.inst.Dispatch (EventName.REFRESH_DATA_PLAYER_COIN,curCoin);
			// 检测红点接口
			SingletonTemplate<EventManager>.inst.Dispatch ("Flush_Red_Dot_UI", CommonEnum.RedDotSystemType.ChapterItemLevelUp);
			// 派发场景管理器刷新当前使用金币数
			SingletonTemplate<EventManager>.inst.Dispatch ("FLUSH_CHAPTER_MANAGER_UI", null);
		}
	}
	/// <summary>
	/// Same validation as AddCoin, but the result is clamped at zero, e.g. coin 50 minus 80 stores
	/// "0"; it plays no sound and does not send the chapter-manager refresh event.
	/// </summary>
	public string MinusCoin {
		set {
			decimal exValue = 0;
			if(!decimal.TryParse(curCoin,out exValue)){
				UnityEngine.Debug.LogError($"<{curCoin}>字符转化大数字失败！");
				return;
			}

			if(string.IsNullOrEmpty (value)) {
				UnityEngine.Debug.LogError ("字符null！");
				return;
			}

			decimal b = 0;
			if (!decimal.TryParse (value, out b)) {
				UnityEngine.Debug.LogError ($"<{value}>字符转化大数字失败！");
				return;
			}

			// 进行数值减少 并且 转字符串 存储
			decimal countValue = exValue - b;
			curCoin =  (countValue<0? 0: countValue).ToString();
			SingletonTemplate<DataManager>.inst.SaveData ($"{DataName.ChapterCurCoinValue}{soleID}",curCoin);
			SingletonTemplate<EventManager>.inst.Dispatch (EventName.REFRESH_DATA_PLAYER_COIN,curCoin);
			SingletonTemplate<EventManager>.inst.Dispatch ("Flush_Red_Dot_UI", CommonEnum.RedDotSystemType.ChapterItemLevelUp);
		}
	}

	public string AddExp {
		set {
			// 如果已经满级了，那就不给增加接下来的经验了
			if (GetLevel >= GetLevelMax) {
				return;
			}

			decimal exValue =  AuHelper.ToDecimal(GetExp);

			decimal b = AuHelper.ToDecimal(value);

			// While the double-experience ad is active the gain counts twice, e.g. 50 becomes 100.
			decimal exCountValue = exValue + (isAdsDoubleExp ? b * 2m : b);

			// The need is read before any level change, so it is the need of the level being
			// finished.
			decimal countValue = exCountValue - AuHelper.ToDecimal(GetNextUpgradeNeedValue);

			// 如果大于等于0 那就说明可以升级了
			if (countValue >= 0) {
				// The surplus carries over: exp 80 plus 50 against a need of 100 stores "30" and
				// then levels up. Only one level is gained per call, even when the surplus exceeds
				// the next level's need.
				curExp = countValue.ToString ();
				// 不是通过广告获取的升级 ， 接口进入得到升级回调 ，不能进一步判断操作了， 升级然后判断是否够得到下一次等级 等数值连贯操作
				Upgrade (false, null);
			} else {
				curExp = exCountValue.ToString ();
			}

			// Saving and the fill event run after Upgrade, so the UI gets the fill for the new
			// level after UpgradeFunction's own "0" experience event.
			SingletonTemplate<DataManager>.inst.SaveData ($"{DataName.ChapterCurExpValue}{soleID}",GetExp);
			SingletonTemplate<EventManager>.inst.Dispatch (EventName.REFRESH_DATA_PLAYER_EXP,GetExpFillAmount);
		}
	}

	/// <summary>
	/// 获取填充值
	/// </summary>
	/// <value>The get exp fill amount.</value>
	public float GetExpFillAmount {
		// Fraction of the current level's need already earned, e.g. 30 of 200 gives 0.15; it is 0
		// when either value is 0, which includes the max level where the need is "0".
		get {
			decimal curExpValue = AuHelper.ToDecimal(GetExp);
			decimal nextExpValue = AuHelper.ToDecimal(GetNextUpgradeNeedValue);
			if(nextExpValue==0 || curExpValue==0){
				return 0;
			}
			return (float)curExpValue / (float)nextExpValue;
		}
	}

	public string GetCoin {
		get {
			// Fallback for a chapter whose coin was never loaded: the out argument writes straight
			// into curCoin, so a saved value is cached for later reads; with nothing saved it
			// reports "0".
			if(string.IsNullOrEmpty(curCoin)){
				UnityEngine.Debug.LogError($"<{soleID}> 当前场景的 curCoin 还没有初始化！");
				// 如果这时候没有数据的话
				if(!SingletonTemplate<DataManager>.inst.GetData($"{DataName.ChapterCurCoinValue}{soleID}",out curCoin)){
					return "0";
				}
				return curCoin;
			}
			return curCoin;
		}
	}

	public string GetExp {
		get {
			// Same fallback as GetCoin, applied to experience, and a successful read caches into
			// curExp.
			if(string.IsNullOrEmpty(curExp)){
				UnityEngine.Debug.LogError($"<{soleID}> 当前场景的 curExp 还没有初始化！");
				// 如果这时候没有数据的话
				if(!SingletonTemplate<DataManager>.inst.GetData($"{DataName.ChapterCurExpValue}{soleID}",out curExp)){
					return "0";
				}
				return curExp;
			}

			return curExp;
		}
	}
	#endregion

	private string GetDataKey {
		get{
			// Key joins the unlock prefix, a ";" and soleID, e.g. the prefix followed by
			// ";chapter:2".
			return string.Format ("{0}{1}{2}", DataName.ChapterUnlock, ";", soleID);
		}
	}

	/// <summary>
	/// soleID must be set first, because GetDataKey and every save key built in RefreshInfo depend
	/// on it.
	/// </summary>
	public ChapterControl (string chapterID){
		this.soleID = chapterID;
		// 解锁标识
		this.isUnlock = SingletonTemplate<DataManager>.inst.GetData (GetDataKey);
		// The first chapter always starts unlocked, and that state is saved on first construction.
		if (!this.isUnlock && "chapter:1" == chapterID) {
			this.isUnlock = true;
			SingletonTemplate<DataManager>.inst.SaveData (GetDataKey, "true");
		}
		this.chapterIndex = chapterID.Substring (chapterID.Length - 1);
		this.configID = chapterID;
		// Loads experience, coin and level from the store before any other member reads them.
		this.RefreshInfo (chapterID);
	}

	/// <summary>
	/// Gets the is have to init coin prafeb data key.
	/// </summary>
	/// <value>The get is have to init coin prafeb data key.</value>
	private string GetIsHaveToInitCoinPrafebDataKey{
		get{
			// Built once from soleID and reused afterwards.
			if (string.IsNullOrEmpty (isGetInitCoinPrafebDataKey)) {
				isGetInitCoinPrafebDataKey = string.Format ("isGetInitCoinPrafebDataKey:{0}",soleID);
			}
			return isGetInitCoinPrafebDataKey;
		}
	}
	private bool IsHaveToInitCoin{
		get{
			// With nothing saved the field stays empty and bool.TryParse fails, so the result is
			// false and the first chapter receives its starting coin. Because SetActive saves
			// "True" without setting this field, the next read goes back to the store and finds
			// it.
			if (string.IsNullOrEmpty (isGetInitCoin)) {
				if (!SingletonTemplate<DataManager>.inst.GetData (GetIsHaveToInitCoinPrafebDataKey, out isGetInitCoin)) {
					UnityEngine.Debug.LogFormat ("<{0}> - GetData null !!", GetIsHaveToInitCoinPrafebDataKey);
				}
			}
			bool value = false;
			if (!bool.TryParse (isGetInitCoin, out value)) {
				UnityEngine.Debug.LogErrorFormat ("<{0}> - bool.TryParse error !!", isGetInitCoin);
			}
			return value;
		}
	}
	/// <summary>
	/// Sets the active.
	/// </summary>
	/// <param name="isOn">If set to <c>true</c> is on.</param>
	public void SetActive(bool isOn){
		// Activation order matters: starting coin, device scene, consumer scene, one consumer
		// straight away, then the repeating timer, the vending display and attribute auto-unlocks
		// for the current level.
		if (isOn) {
			if (soleID == "chapter:1") {
				if (!IsHaveToInitCoin) {
					// 拿到预设初始的金币数据
					var config = ConfigChapter.Tem (new object[]{ soleID });
					// Starting coin uses the chapter's unlockReward, and the saved flag stops it
					// from being paid again.
					AddCoin = config.unlockReward;
					SingletonTemplate<DataManager>.inst.SaveData (GetIsHaveToInitCoinPrafebDataKey, true.ToString ());
				}

			}
			// 激活指定场景，并显示其对应的设备
			SingletonTemplate<ChargesManager>.inst.SwitchScene (soleID);
			//设置场景数，并显示其对应的 学员（只创建两个，最近创建的 和接下来要创建的）
			SingletonBehaviour<ConsumerManager>.inst.SwitchScene (soleID);
			//创建一个学员
			InstantiateConsumer ();
			//往后以一定时间创建学员
			float time = GetCreateConsumerIntervalTime (null);

			// The timer key includes soleID, so each chapter has its own consumer timer, and
			// OnAttributeUpgrade and deactivation reach it by the same key.
			SingletonBehaviour<TimeHelper>.inst.PlayTime (GetTimeKey_InstantiateConsumer, time, (param) => InstantiateConsumer (), true);

			// 离线播放可吃，吃容器产能展示
			((Chapter.Item3)(GetAttributeInfoDic ["3"])).OnPlayOutput_Vending ();

			// 解锁条件 初始解锁
			foreach (var item in GetAttributeInfoDic) {
				// Every attribute item gets the chance to unlock itself for the current chapter
				// level.
				item.Value.AutoUnlock (GetLevel);
			}
		} else {
			
			// Deactivation resets only this chapter's bookkeeping (count, queue, shown numbers)
			// and stops its timer; the consumer objects themselves are not touched here.
			curQueueCount = 0;
			queueActor?.Clear();
			showQueueNumberList?.Clear ();
			SingletonBehaviour<TimeHelper>.inst.StopTime (GetTimeKey_InstantiateConsumer);
		}
	}

	private string GetTimeKey_InstantiateConsumer{
		get{
			// Example key: "chapter:1InstantiateConsumer".
			return string.Format ("{0}{1}", soleID, playTimeKey);
		}
	}

	private UnityEngine.Vector3  startDoorPosition;
	public UnityEngine.Vector3 GetStartDoorPosition{
		get{
			ChapterData.ChapterInfo chapterInfo;
			// Door points come from the config of the current model, so a model change moves them.
			if (!SingletonTemplate<ConfigManager>.inst.GetChapterDateItem (CurChapterModelID, out chapterInfo)) {
				UnityEngine.Debug.LogError ($"获取场景配置表失败！");
				return default(UnityEngine.Vector3);
			}
			ChapterData.PointData pointData;
			if (chapterInfo.TryPointData (ChapterData.PointType.StartDoorPosition, out pointData)) {
				// When the point is missing the last cached position is returned, which is the
				// zero vector if none was ever read.
				startDoorPosition = pointData.GetPosition (0);
			}
			return startDoorPosition;
		}
	}

	private UnityEngine.Vector3  endDoorPosition;
	public UnityEngine.Vector3 GetEndDoorPosition{
		get{
			ChapterData.ChapterInfo chapterInfo;
			if (!SingletonTemplate<ConfigManager>.inst.GetChapterDateItem (CurChapterModelID, out chapterInfo)) {
				UnityEngine.Debug.LogError ($"获取场景配置表失败！");
				return default(UnityEngine.Vector3);
			}
			ChapterData.PointData pointData;
			// Same caching as the start door: a missing point keeps the previous end door
			// position.
			if (chapterInfo.TryPointData (ChapterData.PointType.EndDoorPosition, out pointData)) {
				endDoorPosition = pointData.GetPosition (0);
			}
			return endDoorPosition;
		}
	}

	/// <summary>
	/// 实例化学员
	/// </summary>
	/// <returns><c>true</c>, if consumer was instantiated, <c>false</c> otherwise.</returns>
	public bool InstantiateConsumer (){

		// A consumer is created only when an idle device exists or a queue slot is free; because
		// of short-circuit evaluation, CreateConsumerState is not called when both are
		// unavailable.
		return (SingletonTemplate<ChargesManager>.inst.GetIdleControl != null || isCanEnqueue) 
		&& SingletonBehaviour<ConsumerManager>.inst.CreateConsumerState ();

	}

	#region 等级及升级

	public int GetLevel {
		get {
			// A level of 0 means "not loaded". This fallback reads the saved level key, and any
			// failure reports level 1.
			if(curLevel==initLevel){
				UnityEngine.Debug.LogError($"<{soleID}> 当前场景的 curExp 还没有初始化！");
				// 如果这时候没有数据的话
				string cacheLevel = null;
				// A successful parse writes into curLevel through the out argument, so the
				// sentinel is cleared and later reads skip the store.
				if(SingletonTemplate<DataManager>.inst.GetData($"{DataName.ChapterCurLevel}{soleID}",out cacheLevel) 
					&& int.TryParse(cacheLevel, out curLevel)){
					return curLevel;
				}else{				
					return 1;
				}
			}
			return curLevel;
		}
	}

	/// <summary>
	/// Compares current experience with the need for the next level; at the max level the need is
	/// "0", so any parsed experience passes, whereas IsCanUpgrade checks the cap first.
	/// </summary>
	public bool IsCanLevelUp {
		get {
			decimal curValue = 0;
			if (!decimal.TryParse (GetExp, out curValue)) {
				UnityEngine.Debug.LogError ("转化失败！");
				return false;
			}

			decimal nextValue = 0;
			if (!decimal.TryParse (GetNextUpgradeNeedValue, out nextValue)) {
				UnityEngine.Debug.LogError ("转化失败！");
				return false;
			}
				
			return curValue >= nextValue;
		}
	}

	/// <summary>
	/// Holds the next level's requirement and its cached need string; GetNextUpgradeNeedValue
	/// refreshes it whenever the level changes.
	/// </summary>
	public ValueInfo nextUpgradeNeedValue;
	public string GetNextUpgradeNeedValue {
		get {
			
			if (nextUpgradeNeedValue == null) {
				nextUpgradeNeedValue = new ValueInfo ();
			}

			// Uses curLevel directly rather than GetLevel, e.g. curLevel 4 with a cap of 20 asks
			// the growth config for level 5; at or above the cap the need is "0".
			if (GetLevelMax > curLevel) {
					// 当前等级
					if (nextUpgradeNeedValue.level != curLevel + 1) {
						nextUpgradeNeedValue.level = curLevel + 1;
					string str = $"level:{nextUpgradeNeedValue.level}";
					return nextUpgradeNeedValue.GetNeed (soleID);
					} else {
						return nextUpgradeNeedValue.GetNeed (soleID);
					}

			} else {
				return "0";
			}

		}
	}
	private int levelMax = 0;
	/// <summary>
	/// Gets the level max.
	/// </summary>
	/// <value>The level max.</value>
	public int GetLevelMax{
		get{
			// 0 means not loaded; a failed config lookup returns 1 without caching, so the lookup
			// is tried again on the next read.
			if (levelMax == 0) {
				if (!SingletonTemplate<ConfigManager>.inst.GetChapterLevelMax (soleID, out levelMax)) {
					return 1;
				};
			}
			return levelMax;
		}
	}


	/// <summary>
	/// With ads the upgrade, and the callback with true, happen only inside the reward-video
	/// completion handler, so a video that never completes grants nothing; without ads both run at
	/// once. Tracking records the start and the completion separately.
	/// </summary>
	public void Upgrade(bool isAds, Handler upgradeCallBack){
		if (isAds) {
			AuHelper.MtTrack ("levelUp", AuHelper.GetCurAccumulativeTime, (int)CommonEnum.MT_source_LevelUp.WatchAds);
			AuAdsManager.AdsType adsType = AuAdsManager.AdsType.LevelUp;
			SingletonTemplate<AuAdsManager>.inst.PlayAdsRewardVideo (adsType.ToString(), adsType, (param) => {
				AuHelper.MtTrack ("levelUp", AuHelper.GetCurAccumulativeTime, (int)CommonEnum.MT_source_LevelUp.WatchAdsComplete);
				UpgradeFunction (isAds);
				if (upgradeCallBack != null) {
					upgradeCallBack.Invoke (true);
				}
			});
		} else {
			AuHelper.MtTrack ("levelUp", AuHelper.GetCurAccumulativeTime, (int)CommonEnum.MT_source_LevelUp.NoAds);
			UpgradeFunction (isAds);
			if (upgradeCallBack != null) {
				upgradeCallBack.Invoke (true);
			}
			

		}
	}

	bool UpgradeFunction(bool isAds) {

		// The reward is computed before the increment, so it uses the level being left, e.g. going
		// from 4 to 5 uses the level-4 factor of 8.
		AddCoin = isAds ? GetUpgradeRewardValue( (int)CommonEnum.MT_source_LevelUp.WatchAds) : GetUpgradeRewardValue((int)CommonEnum.MT_source_LevelUp.NoAds);
			
		// 等级数据+1
		curLevel++;
		// Saved through GetLevel, which now returns the incremented curLevel since it is non-zero.
		SingletonTemplate<DataManager>.inst.SaveData ($"{DataName.ChapterCurLevel}{soleID}",GetLevel.ToString());
		// 派发 外界自己获取的属性更新
		SingletonTemplate<EventManager>.inst.Dispatch (EventName.REFRESH_DATA_PLAYER_EXP,"0");
		SingletonTemplate<EventManager>.inst.Dispatch (EventName.REFRESH_DATA_PLAYER_LEVEL,GetLevel);
		// 场景等级增长后要派发刷新当前任务
		SingletonTemplate<EventManager>.inst.Dispatch ("Refresh_Task_UI", null);
		SingletonTemplate<EventManager>.inst.Dispatch ("Active_Guide", null);
		return true;
	}

	/// <summary>
	/// Determines whether this instance is can upgrade the specified needValue.
	/// </summary>
	/// <returns><c>true</c> if this instance is can upgrade the specified needValue; otherwise, <c>false</c>.</returns>
	/// <param name="needValue">Need value.</param>
	public bool IsCanUpgrade(out string needValue){

		// needValue stays "0" on every refusal, so callers can read it without checking the result
		// first.
		needValue = "0";
		if(curLevel>=GetLevelMax){
			UnityEngine.Debug.Log ($"{soleID} 等级已经达到上限！levelMax：{GetLevelMax}");
			return false;
		}
		if (string.IsNullOrEmpty (GetNextUpgradeNeedValue)) {
			UnityEngine.Debug.LogError ($"没有找到id为：{soleID} 章节的消耗！ ");
			return false;
		}
		// Succeeds only when experience is at least the need, e.g. 150 against 200 refuses and
		// logs.
		decimal costCount = AuHelper.ToDecimal(GetNextUpgradeNeedValue);
		decimal haveCount =  AuHelper.ToDecimal(GetExp);
		if (haveCount < costCount) {
			UnityEngine.Debug.Log ($" {haveCount} < {costCount}  -->> 经验不足！！！");
			return false;
		}

		needValue = GetNextUpgradeNeedValue;
		return true;
	}

	/// <summary>
	/// 获取升级当前建筑值要花费的 金币
	/// </summary>
	/// <value>The get expand need value.</value>
	public decimal GetCurExpandNeedValue{
		get{
			// Based on attribute "103"'s last upgrade need; a parse failure leaves 0, since
			// decimal.TryParse sets its out value to 0 on failure, e.g. "200" gives 2600.
			string str = ((Chapter.Item103)GetAttributeInfoDic ["103"]).GetLastUpgradeNeed.value;
			decimal exValue = 0;
			if (!decimal.TryParse (str, out exValue)) {
				UnityEngine.Debug.LogError ($"<{str}> decimal.TryParse Error！");
			}
			exValue = exValue * 13;
			return exValue;
		}
	}

	/// <summary>
	/// Upgrades the chapter model.
	/// </summary>
	/// <param name="chapterModelID">Chapter model identifier.</param>
	public void UpgradeChapterModel(string chapterModelID){
		// An empty ID is rejected before anything changes.
		if (string.IsNullOrEmpty (chapterModelID)) {
			UnityEngine.Debug.LogErrorFormat ("<{0}>升级场景模型失败，因为传入的chapterModelID为空字符。", soleID);
			return;
		}

		// Reading first also loads or derives the stored model, so the comparison after the set is
		// against a real value.
		var lastChapterModelID = CurChapterModelID;
		SetCurChapterModelID(chapterModelID);
		// The scene object, device positions, consumer targets and queue placement are refreshed
		// only when the model actually changed.
		if (lastChapterModelID != CurChapterModelID) {
			SingletonBehaviour<ChapterManager>.inst.RefreshObj (CurChapterModelID);
			SingletonTemplate<ChargesManager>.inst.RefreshDevicePosition (soleID,CurChapterModelID);

			#region 刷新队列位置
			SingletonBehaviour<ConsumerManager>.inst.ResetTargetPosition (soleID, CurChapterModelID);

			ResetQueue ();
			#endregion
		}
	}

	public void UpgradeChapterModel(Handler callBack){
		// Attribute "103"'s level is passed through the CurChapterModelID setter, which maps a
		// level to a model, unlike the string overload, which takes an ID.
		int countMax = GetAttributeInfoDic ["103"].GetLevel;
		var lastChapterModelID = CurChapterModelID;
		CurChapterModelID = countMax.ToString();
		if (lastChapterModelID != CurChapterModelID) {
			SingletonBehaviour<ChapterManager>.inst.RefreshObj (CurChapterModelID);
			SingletonTemplate<ChargesManager>.inst.RefreshDevicePosition (soleID,CurChapterModelID);

			#region 刷新队列位置
			SingletonBehaviour<ConsumerManager>.inst.ResetTargetPosition (soleID, CurChapterModelID);

			ResetQueue ();
			#endregion

		((Chapter.Item3)(GetAttributeInfoDic ["3"])).OnPlayOutput_Vending();
		}
		if (callBack != null) {
			// The callback always runs, even with no model change, and receives the next expand
			// cost from GetCurExpandNeedValue.
			callBack.Invoke (GetCurExpandNeedValue);
		}

	}

	/// <summary>
	/// 用来初始化场景模型
	/// </summary>
	/// <param name="level">Level.</param>
	public void UpgradeChapterModel(int level){
		var lastChapterModelID = CurChapterModelID;
		// The level goes through the same level-to-model mapping; with the same model nothing is
		// refreshed.
		CurChapterModelID = level.ToString();
		if (lastChapterModelID != CurChapterModelID) {
			SingletonBehaviour<ChapterManager>.inst.RefreshObj (CurChapterModelID);
			SingletonTemplate<ChargesManager>.inst.RefreshDevicePosition (soleID,CurChapterModelID);

			#region 刷新队列位置
			SingletonBehaviour<ConsumerManager>.inst.ResetTargetPosition (soleID, CurChapterModelID);

			ResetQueue ();
			#endregion
			((Chapter.Item3)(GetAttributeInfoDic ["3"])).OnPlayOutput_Vending();
		}
		
	}
	#endregion

	#region 测试函数
	/// <summary>
	/// 升级测试
	/// </summary>
	public void Debug_UpgradeLevel(){
		var tipContent = SingletonTemplate<ConfigManager>.inst.GetLanguage ("28");
		// Test path that skips the experience need and the coin reward, but still respects the
		// level cap and shows a tip instead.
		if(curLevel>=GetLevelMax){
			UnityEngine.Debug.Log ($"{soleID} 等级已经达到上限！levelMax：{GetLevelMax}");
			SingletonBehaviour<UIManager>.inst.OnOpen (UIType.UITip, UILayer.Top, tipContent);
			return;
		}
		curLevel++;
		// Experience is reset to "0" and both values are saved, so a reload shows the forced
		// level.
		curExp = "0";
		SingletonTemplate<DataManager>.inst.SaveData ($"{DataName.ChapterCurLevel}{soleID}",curLevel.ToString());
		SingletonTemplate<DataManager>.inst.SaveData ($"{DataName.ChapterCurExpValue}{soleID}",curExp);

		SingletonTemplate<EventManager>.inst.Dispatch (EventName.REFRESH_DATA_PLAYER_EXP,"0");
		SingletonTemplate<EventManager>.inst.Dispatch (EventName.REFRESH_DATA_PLAYER_LEVEL,curLevel);
		SingletonTemplate<EventManager>.inst.Dispatch ("Refresh_Task_UI", null);

		tipContent = $"{SingletonTemplate<ConfigManager>.inst.GetLanguage ("UpgradeLevelName")}  -->>  {GetLevel}.Lv";
		SingletonBehaviour<UIManager>.inst.OnOpen (UIType.UITip, UILayer.Top, tipContent);
	}

	#endregion

	#region 产能建筑 管理栏 属性项目


	/// <summary>
	/// Keyed by attribute ID; members index "101", "102", "103", "3", "4" and "5" directly.
	/// </summary>
	public System.Collections.Generic.Dictionary<string ,Chapter.AttributeBase> attributeInfoDic = null;

	/// <summary>
	/// Gets the attribute info dic.
	/// </summary>
	/// <value>The attribute info dic.</value>
	public System.Collections.Generic.Dictionary<string ,Chapter.AttributeBase> GetAttributeInfoDic{
		get{
			if (attributeInfoDic == null) {
				// Built once with eight items, each bound to soleID and reporting upgrades through
				// OnAttributeUpgrade.
				attributeInfoDic = new System.Collections.Generic.Dictionary<string, Chapter.AttributeBase> { 
					{ "101", new Chapter.Item101(soleID, OnAttributeUpgrade) },
					{ "102", new Chapter.Item102(soleID, OnAttributeUpgrade) },
					{ "103", new Chapter.Item103(soleID, OnAttributeUpgrade) },
					{ "1", new Chapter.Item1(soleID,OnAttributeUpgrade) },
					{ "2", new Chapter.Item2 (soleID, OnAttributeUpgrade) },
					{ "3", new Chapter.Item3(soleID,OnAttributeUpgrade) },
					{ "4", new Chapter.Item4 (soleID, OnAttributeUpgrade) },
					{ "5", new Chapter.Item5 (soleID, OnAttributeUpgrade) }
				};
			}

			return attributeInfoDic;
		}
	}



	/// <summary>
	/// Gets the create consumer interval time.
	/// </summary>
	/// <returns>The create consumer interval time.</returns>
	/// <param name="value">Value.</param>
	float GetCreateConsumerIntervalTime(string value=null){
		// Returns 40 seconds regardless of the argument.
		float intervalTime = 40;
		return intervalTime;
	}
	/// <summary>
	/// Ons the attribute upgrade.
	/// </summary>
	/// <param name="uidAndOtherValue">Uid and other value.</param>
	void OnAttributeUpgrade(object uidAndOtherValue){
		// The payload's text is split on commas and the first field parsed as the attribute type,
		// e.g. "1,5" gives tag 1; int.Parse throws when that field is not numeric.
		int tag = int.Parse (uidAndOtherValue.ToString ().Split (',') [0]);
		switch (tag) {
		// Only the training attribute has an effect: it resets the running consumer timer to the
		// current interval.
		case (int)ChapterAttributeType.Training:
			var interval = GetCreateConsumerIntervalTime();
			SingletonBehaviour<TimeHelper>.inst.SetTime (GetTimeKey_InstantiateConsumer, interval);
			break;
		case (int)ChapterAttributeType.Coursewere:
			break;
		case (int)ChapterAttributeType.VendingOutput:
			break;
		case (int)ChapterAttributeType.ReduceConsumeTime:
			break;
		case (int)ChapterAttributeType.WakeUpTime:
			break;
		case (int)ChapterAttributeType.ExpandArea:
			break;
		}
	}
	#endregion

	#region 排队管理区

	private UnityEngine.Vector3 startPosition;

	public UnityEngine.Vector3 GetStartPosition{
		get{
			ChapterData.ChapterInfo chapterInfo;
			// Unlike the door getters, a missing point returns the zero vector rather than a
			// previous value.
			if (!SingletonTemplate<ConfigManager>.inst.GetChapterDateItem (CurChapterModelID, out chapterInfo)) {
				UnityEngine.Debug.LogError ($"获取场景配置表失败！");
				return UnityEngine.Vector3.zero;
			}
			ChapterData.PointData pointData;
			if (chapterInfo.TryPointData (ChapterData.PointType.StartPosition, out pointData)) {
				startPosition = pointData.GetPosition (0);
			} else {
				UnityEngine.Debug.LogError ($"获取场景配置表失败！");
				return UnityEngine.Vector3.zero;
			}

			return startPosition;
		}
	}
	private System.Collections.Generic.List<UnityEngine.Vector3> endPositions;
	/// <summary>
	/// Gets the end positions.
	/// </summary>
	/// <value>The get end positions.</value>
	public System.Collections.Generic.List<UnityEngine.Vector3> GetEndPositions{
		get{
			ChapterData.ChapterInfo chapterInfo;
			// Returns null when the model's config is missing; when only the point is missing it
			// keeps the list from an earlier read.
			if (!SingletonTemplate<ConfigManager>.inst.GetChapterDateItem (CurChapterModelID, out chapterInfo)) {
				UnityEngine.Debug.LogError ($"获取场景配置表失败！");
				return null;
			}
			ChapterData.PointData pointData;
			if (chapterInfo.TryPointData (ChapterData.PointType.EndPosition, out pointData)) {
				endPositions = pointData.GetPositionList;
			}

			return endPositions;
		}
	}

	/// <summary>
	/// Remember which model ID the cached queue positions and rotations were built for.
	/// </summary>
	private string queuePositionLastID ;
	private string queueRotationLastID ;
	public System.Collections.Generic.List<UnityEngine.Vector3> queuePositions;
	public System.Collections.Generic.List<UnityEngine.Quaternion> queueRotations;


	/// <summary>
	/// Gets the queue positions.Group all the kinds of avatar in a list.
	/// </summary>
	/// <value>The get queue positions.</value>
	public System.Collections.Generic.List<UnityEngine.Vector3> GetQueuePositions{
		get{
			if (queuePositions == null) {
				queuePositions = new System.Collections.Generic.List<UnityEngine.Vector3> ();
			}
			// The list is rebuilt only when the model ID differs from the one it was built for.
			if (queuePositionLastID != curChapterModelID) {
				// 得到当前场景解锁的队列坐标
				ChapterData.ChapterInfo chapterInfo;
				if (!SingletonTemplate<ConfigManager>.inst.GetChapterDateItem (CurChapterModelID, out chapterInfo)) {
					UnityEngine.Debug.LogError ($" {soleID} -- >> not get end Position !!!");
					// Both failures return null and leave the old cache and its ID unchanged.
					return null;
				}
				ChapterData.PointData pointData;
				if (!chapterInfo.TryPointData (ChapterData.PointType.QueuePosition, out pointData)) {
					UnityEngine.Debug.LogError ($" {soleID} -- >> not get end Position !!!");
					return null;
				}
				queuePositions.Clear ();
				foreach (var item in pointData.GetPositionList) {
					// Each point is copied into a new Vector3 before being added to the cached
					// list.
					queuePositions.Add (new UnityEngine.Vector3 (item.x, item.y, item.z));
				}
				queuePositionLastID = curChapterModelID;
			}

			return queuePositions;
		}
	}
	public System.Collections.Generic.List<UnityEngine.Quaternion> GetQueueRotations{
		get{
			if (queueRotations == null) {
				queueRotations = new System.Collections.Generic.List<UnityEngine.Quaternion> ();
			}
			if (queueRotationLastID != curChapterModelID) {
				// 得到当前场景解锁的队列坐标
				ChapterData.ChapterInfo chapterInfo;
				if (!SingletonTemplate<ConfigManager>.inst.GetChapterDateItem (CurChapterModelID, out chapterInfo)) {
					UnityEngine.Debug.LogError ($" {soleID} -- >> not get queue Rotations !!!");
					return null;
				}
				ChapterData.PointData pointData;
				// Rotations come from the same QueuePosition point as the positions, so slot i
				// pairs positions[i] with rotations[i].
				if (!chapterInfo.TryPointData (ChapterData.PointType.QueuePosition, out pointData)) {
					UnityEngine.Debug.LogError ($" {soleID} -- >> not get queue Rotations !!!");
					return null;
				}
				queueRotations.Clear ();
				foreach (var item in pointData.GetRotationList) {
					queueRotations.Add (new UnityEngine.Quaternion (item.x, item.y, item.z, item.w));
				}
				queueRotationLastID = curChapterModelID;
			}
			return queueRotations;
		}
	}

	/// <summary>
	/// Gets the queue item position.
	/// </summary>
	/// <returns><c>true</c>, if queue item position was gotten, <c>false</c> otherwise.</returns>
	/// <param name="index">Index.</param>
	/// <param name="position">Position.</param>
	public bool GetQueueItemPosition (int index, out UnityEngine.Vector3 position) {
		position = UnityEngine.Vector3.zero;
		var positions = GetQueuePositions;
		if (positions == null) {
			UnityEngine.Debug.LogError ($"没有<{index}>这个 队列 坐标");
			return false;
		}
		// Index must be below the slot count, e.g. 3 slots accept indexes 0 to 2.
		if (positions.Count <= index) {
			UnityEngine.Debug.LogError ($"没有<{index}>这个 队列 坐标");
			return false;
		}

		position = positions [index];
		return true;
	}


	public bool GetQueueItemRotation (int index, out UnityEngine.Quaternion rotation) {
		rotation = default(UnityEngine.Quaternion);
		// Same bounds rule as the position lookup, but a failure is logged only as information.
		var rotations = GetQueueRotations;
		if (rotations == null) {
			UnityEngine.Debug.Log ($"没<{index}>有这个位置坐标");
			return false;
		}
		if (rotations.Count <= index) {
			UnityEngine.Debug.Log ($"没<{index}>有这个位置坐标");
			return false;
		}
		rotation = rotations [index];
		return true;
	}

	System.Collections.Generic.List<string> showQueueNumberList;

	public string GetCurQueueNumber{
		get{
			if (showQueueNumberList == null) {
				showQueueNumberList = new System.Collections.Generic.List<string> ();
			}
			// Reports how many distinct keys are shown, as text.
			return showQueueNumberList.Count.ToString(); 
		}
	}


	#region 队列相关 

	private int CurCanQueueCount {
		get {
			// Slot count equals the number of queue positions of the current model.
			return GetQueuePositions.Count;
		}
	}

	/// <summary>
	/// 已等待队列实际数量.
	/// </summary>
	private int  curQueueCount  ;

	/// <summary>
	/// 是否可以加入队列.
	/// </summary>
	/// <value>The can enqueue.</value>
	public bool isCanEnqueue {
		get { 
			// True while the waiting count is below the slot count, e.g. 3 slots with 3 waiting
			// gives false.
			return curQueueCount >= CurCanQueueCount? false : true;
		}
	}
	/// <summary>
	/// 是否使用了设备加速广告功能
	/// </summary>
	private bool isUseDeviceSpeedUp;

	/// <summary>
	/// 入列
	/// </summary>
	/// <returns>The enqueue.</returns>
	/// <param name="date">Date.</param>
	/// 队列大于产能建筑解锁队列位置的时候，会无法创建引导第一次的产能建筑的消费者
	public UnityEngine.Vector3 Enqueue(Consumer.QueueState date){


		if (queueActor == null) {
			queueActor = new System.Collections.Generic.Queue<Consumer.QueueState> ();
		}
		// The count is always refreshed from the queue so it matches the queue's contents.
		queueActor.Enqueue (date);
		curQueueCount = queueActor.Count;

		UnityEngine.Vector3 outputPosition ;
		// The new member's slot is the last index, e.g. a second entry gets slot 1; on a missing
		// slot it logs and returns the zero vector, while the entry stays queued and the refresh
		// is skipped.
		if (!GetQueueItemPosition (curQueueCount - 1, out outputPosition)) {
			UnityEngine.Debug.LogError ("获取坐标位置，失败！！！");
			return default(UnityEngine.Vector3);
		}

		//轮换
		RefreshQueue ();

		return outputPosition;
	}

	/// <summary>
	/// 出列
	/// </summary>
	/// <returns><c>true</c>, if dequeue was successful, <c>false</c> otherwise.</returns>
	public bool Dequeue(){
		
		
		if (queueActor == null) {
			return false;
		}

		// Refuses when the count says nobody waits, even though the queue object exists.
		if (curQueueCount <= 0) {
			UnityEngine.Debug.Log ("当前队列中没有学员！");
			return false;
		}

		var state = queueActor.Dequeue ();
		curQueueCount = queueActor.Count;

		// 触发出队
		state.Dequeue ();

		RefreshQueue ();

		return true;
	}

	/// <summary>
	/// Moves each queued consumer straight to its slot position and rotation by order; it stops at
	/// the first index without a slot, leaving later members where they were.
	/// </summary>
	void ResetQueue(){
		// 判断队列是否存在
		if (queueActor == null) {
			UnityEngine.Debug.Log ("队列是空的，因此不支持刷新操作！");
			return;
		}
		if (curQueueCount <= 0) {
			UnityEngine.Debug.Log ("当前队列中没有学员！");
			return;
		}


		var enumerator = queueActor.GetEnumerator ();


		int indexForeach = 0;

		while (enumerator.MoveNext ()) {



			UnityEngine.Vector3 position;
			if (!GetQueueItemPosition (indexForeach, out position)) {
				break;
			}

			UnityEngine.Quaternion rotation;
			if (!GetQueueItemRotation (indexForeach, out rotation)) {
				break;
			}

			enumerator.Current.consumerControl.ResetPosition (position, rotation);

			indexForeach++;
		}	
	}

	/// <summary>
	/// 刷新队列的位置（只要队列发生了变化，出狄，入狄，都需要重新轮换新的位置！）
	/// </summary>
	/// <returns><c>true</c>, if queue was refreshed, <c>false</c> otherwise.</returns>
	bool RefreshQueue() {


		// 判断队列是否存在
		if (queueActor == null) {
			UnityEngine.Debug.Log ("队列是空的，因此不支持刷新操作！");
			return false;
		}
		if (curQueueCount <= 0) {
			UnityEngine.Debug.Log ("当前队列中没有学员！");
			return false;
		}


		var enumerator = queueActor.GetEnumerator ();

		int indexForeach = 0;
		while (enumerator.MoveNext ()) {

			UnityEngine.Vector3 position = GetQueuePositions [indexForeach];
			UnityEngine.Quaternion rotation = GetQueueRotations [indexForeach];

			// 刷新队列坐标
			enumerator.Current.RefreshTargetPosition (position,rotation);

			indexForeach++;
		}

		return true;
	}

	/// <summary>
	/// 初始化队列
	/// </summary>
	void InitQueue () {
	}
	/// <summary>
	/// 队列管理器，记录当前存在的对列，
	/// 
	/// </summary>
	private System.Collections.Generic.Queue<Consumer.QueueState> queueActor = null;
	#endregion

	/// <summary>
	/// Ons the active ads use device speed up.
	/// </summary>
	/// <param name="value">If set to <c>true</c> value.</param>
	public void OnActiveAds_UseDeviceSpeedUp (bool value){
		// Stores the speed-up state and tells the UI to show it.
		isUseDeviceSpeedUp = value;
		// 派发 让 界面加速
		SingletonTemplate<EventManager>.inst.Dispatch ("Active_UI_ADS_Use_Device_Speed_Up",isUseDeviceSpeedUp);
	}
	/// <summary>
	/// Gets the other value use device time.
	/// </summary>
	/// <value>The get other value use device time.</value>
	public float GetOtherValue_UseDeviceTime{
		// Time factor 1/(a*(1+s)), with a from attribute "102" and s from attribute "4", e.g. a=2
		// and s=0.5 give 1/3; a parse failure returns 1, and a=0 yields float infinity rather than
		// an exception.
		get{
			string otherValue = GetAttributeInfoDic ["102"].GetOtherValue.value;
			float exValue;
			if (!float.TryParse (otherValue, out exValue)) {
				UnityEngine.Debug.LogError ($"<chapter id :{soleID}> <{otherValue}>  -- !!!");
				return 1;
			}
			float speedValue;
			if (!float.TryParse (GetAttributeInfoDic ["4"].GetOtherValue.value, out speedValue)) {
				UnityEngine.Debug.LogError ($"<chapter id :{soleID}> <{otherValue}>  -- !!!");
				return 1;
			}
			return (1/(exValue*(1+speedValue)));
		}
	}
	#endregion

	#region 设备控制区
	public bool IsCanUnlockDevice{
		get{
			// More devices can be unlocked while the current count is below the configured
			// maximum.
			return GetCurDeviceCount < GetDeviceMaxCount;
		}
	}
	private int deviceMaxCount = 0;
	int GetDeviceMaxCount{
		get{
			// Read from the chapter config once it is non-zero; a zero value triggers the lookup
			// again.
			if (deviceMaxCount == 0) {
				var config=	ConfigChapter.Tem (new object[]{ soleID });
				deviceMaxCount = config.deviceMaxCount;
			}
			return deviceMaxCount;
		}
	}
	/// <summary>
	/// 当前洗浴床解锁的数目
	/// </summary>
	private int curDeviceCount = 0;
	int GetCurDeviceCount{
		get{
			if (curDeviceCount == 0) {
				// Count is the number of unlocked equipment items plus the full bath list, e.g. 3
				// unlocked and 2 baths give 5.
				var arrCol =  SingletonBehaviour<Cultivate.CultivateManager>.inst.GetItemDatas (CultivateType.Equipment).Where (
					value => value.GetIsUnlock);
				int lenBath = SingletonBehaviour<Cultivate.CultivateManager>.inst.itemDataList_Equipment_Baths.Count;
				// The unlocked equipment count is cached once it is non-zero; the string-id
				// UnlockDevice overloads clear it, so the next read counts again.
				curDeviceCount = arrCol==null?lenBath: arrCol.Count () + lenBath;
			}
			return curDeviceCount;
		}
	}
	/// <summary>
	/// 初始化设备数量
	/// </summary>
	private int initDeviceCount = 0;

	int GetInitDeviceCount {
		get{
			// Loaded from config and cached once the value is non-zero.
			if (initDeviceCount == 0) {
				SingletonTemplate<ConfigManager>.inst.GetChapterInitDeviceUnlockCount (soleID,out initDeviceCount);
			}
			return initDeviceCount;
		}
	}

/// <summary>
/// Unlocks the device.
/// </summary>
/// <returns><c>true</c>, if device was unlocked, <c>false</c> otherwise.</returns>
/// <param name="unlockDeviceId">Unlock device identifier.</param>
/// <param name="deviceType">Device type.</param>
	public bool UnlockDevice(string unlockDeviceId, DeviceType deviceType){
		
		// After notifying the device manager, the cached count is cleared so the next read
		// recounts, and one waiting consumer is released; it always returns true.
		SingletonTemplate<ChargesManager>.inst.OnUnlockDevice (soleID, unlockDeviceId,deviceType);
		curDeviceCount = 0;
		// 消除排队的人
		Dequeue ();
		return true;
	}

	public bool UnlockDevice(string unlockDeviceId){
		
		// Same sequence as the overload with a device type.
		SingletonTemplate<ChargesManager>.inst.OnUnlockDevice (soleID, unlockDeviceId);
		curDeviceCount = 0;
		// 消除排队的人
		Dequeue ();
		return true;
	}
	public bool UnlockDevice(int level){

		// The device count comes from attribute "103"'s other value rather than from the level
		// argument; on a parse failure nothing changes and it returns false.
		var otherValueText = GetAttributeInfoDic ["103"].GetOtherValue.value;
		int otherValue = 0;
		if (int.TryParse (otherValueText, out otherValue)) {
			curDeviceCount = otherValue;
			SingletonTemplate<ChargesManager>.inst.OnUnlockDevice (soleID,GetCurDeviceCount);
			// 消除排队的人
			Dequeue ();
			return true;
		} else {
			UnityEngine.Debug.LogError ($"<{otherValueText}>字符转化失败！！！");
			return false;

		}
	}

	public bool UpgradeDevice(int attributeLevel){
		
		// Maps an attribute level to a 1-based device index that cycles, e.g. with 4 devices level
		// 6 gives 2 and level 8 gives 0, which becomes 4.
		int deviceIndex = attributeLevel % GetDeviceMaxCount;
		if (deviceIndex == 0) {
			deviceIndex = GetDeviceMaxCount;
		} 
		
		return SingletonTemplate<ChargesManager>.inst.OnUpgradeDevice(soleID , deviceIndex);
	}
	public bool GetCurDeviceChildPointData(string deviceID,string modelName  ,out ChapterData.CommonPointData data){
		data = null;
		ChapterData.ChapterInfo chapterInfo;
		if (!SingletonTemplate<ConfigManager>.inst.GetChapterDateItem (CurChapterModelID, out chapterInfo)) {
			UnityEngine.Debug.LogErrorFormat ("获取场景<{0}>配置表失败！", CurChapterModelID);
			return false;
		}

		// Searches the current model's devices by name, then that device's point data by
		// modelName; any missing step logs and returns false with data null.
		var item = chapterInfo.deviceInfos.Find ((value) => {
			return value.name == deviceID;
		});

		if (item == null) {
			UnityEngine.Debug.LogErrorFormat ("获取场景<{0}>配置表失败！deviceID:<{1}>", CurChapterModelID , deviceID);
			return false;
		}

		if (item.assetDate == null) {
			UnityEngine.Debug.LogErrorFormat ("获取场景<{0}>配置表失败！deviceID:<{1}>", CurChapterModelID , deviceID);
			return false;
		}

		if (item.assetDate.pointDatas == null) {
			UnityEngine.Debug.LogErrorFormat ("获取场景<{0}>配置表失败！deviceID:<{1}>", CurChapterModelID , deviceID);
			return false;
		}

		data = item.assetDate.pointDatas.Find ((value) => {
			return value.name == modelName;
		});

		if (data == null) {
			UnityEngine.Debug.LogErrorFormat ("获取场景<{0}>配置表失败！deviceID:<{1}> modelName:<{2}>", CurChapterModelID , deviceID, modelName);
			return false;
		}

		return true;
	}
	#endregion

	#region  初始化数据 
	/// <summary>
	/// Defaults when nothing is saved: experience "0", coin "0" and level "1".
	/// </summary>
	void RefreshInfo (string chapterID){
		//初始化经验 每一个场景拥有自己的 经验值
		string key = $"{DataName.ChapterCurExpValue}{chapterID}";
		if (!SingletonTemplate<DataManager>.inst.GetData(key ,out curExp)) {
			curExp = "0";
		}

		//初始化金币
		key = $"{DataName.ChapterCurCoinValue}{chapterID}";
		if (!SingletonTemplate<DataManager>.inst.GetData(key ,out curCoin)) {
			curCoin = "0";
		}

		key = $"{DataName.ChapterCurLevel}{chapterID}";
		string cacheLevel ;
		if (!SingletonTemplate<DataManager>.inst.GetData(key ,out cacheLevel)) {
			
			cacheLevel = "1";
		}
		// A failed parse leaves curLevel 0, which is GetLevel's "not loaded" value, so GetLevel
		// falls back to the store.
		if (!int.TryParse (cacheLevel, out curLevel)){
			UnityEngine.Debug.LogWarning($"场景数据转换失败！！cacheLevel：{cacheLevel} -->> curLevel");
		}

		// 刷新需求经验
		var str = GetNextUpgradeNeedValue;
			
	}

	/// <summary>
	/// 经验激活广告双倍
	/// </summary>
	/// <param name="value">If set to <c>true</c> value.</param>
	public void OnActiveAds_DoubleExp(bool value){
		// Stored for AddExp, which doubles gains while it is set, and broadcast to the UI.
		isAdsDoubleExp = value;
		SingletonTemplate<EventManager>.inst.Dispatch ("Flush_UI_Ads_Double_Exp", isAdsDoubleExp);
	}
	private bool isAdsDoubleExp = false;

	private string unlockCondition;
	/// <summary>
	/// Gets a value indicating whether this instance is can unlock.
	/// </summary>
	/// <value><c>true</c> if this instance is can unlock; otherwise, <c>false</c>.</value>
	public bool IsCanUnlock{
		get{
			ChapterControl unlockCondition;
			// The chapter named in this chapter's unlock field must exist in the manager and have
			// all its attributes fully bought.
			return SingletonBehaviour<ChapterManager>.inst.GetChapterControlDic.TryGetValue (GetUnlockCondition, out unlockCondition) && unlockCondition.GetIsCompleteConstruction;
		}
	}

	/// <summary>
	/// Gets the unlock condition.
	/// </summary>
	/// <value>The get unlock condition.</value>
	public string GetUnlockCondition{
		get{
			if (string.IsNullOrEmpty (unlockCondition)) {
				// Read from config on first use and cached.
				unlockCondition = ConfigChapter.Tem (new object[]{ soleID }).unlock;
			}
			return unlockCondition;
		}
	}
	/// <summary>
	/// Gets the chapter output. （场景产能）
	/// </summary>
	/// <returns>The output.</returns>
	public string  GetOutput{
		get{
			// Output formula (all/count)/useTime*level103 + vending/timeBase, e.g. 100/4=25,
			// 25/0.5=50, 50*2=100, plus 30/10=3 gives "103"; the "0.##" format keeps at most two
			// decimals.
			decimal coefficient = SingletonBehaviour<ConsumerManager>.inst.GetAllOutput;
			decimal consumeCount = SingletonBehaviour<ConsumerManager>.inst.GetCurUnlockCount;
			decimal useConsumeTime = (decimal)GetOtherValue_UseDeviceTime;
			decimal chargesLevel = GetAttributeInfoDic["103"].GetLevel;
			decimal		currentOutputValue = decimal.Parse(GetVendingOtherValue);
			decimal outputTimeBaseValue = decimal.Parse (VendingOutputTimeBase);
			return ((coefficient/consumeCount)/useConsumeTime*chargesLevel + currentOutputValue/outputTimeBaseValue).ToString("0.##");
		}
	}

	public string  GetSpecifiedOutput(string chapterID){
		// Same formula as GetOutput, but the total output is taken for the given chapter, while
		// every other term comes from this chapter.
		decimal coefficient = SingletonBehaviour<ConsumerManager>.inst.GetSpecifiedAllOutput (chapterID);
		decimal consumeCount = SingletonBehaviour<ConsumerManager>.inst.GetCurUnlockCount;
		decimal useConsumeTime = (decimal)GetOtherValue_UseDeviceTime;
		decimal chargesLevel = GetAttributeInfoDic["103"].GetLevel;
		decimal		currentOutputValue = decimal.Parse(GetVendingOtherValue);
		decimal outputTimeBaseValue = decimal.Parse (VendingOutputTimeBase);
		return ((coefficient/consumeCount)/useConsumeTime*chargesLevel + currentOutputValue/outputTimeBaseValue).ToString("0.##");
	}

	/// <summary>
	/// Gets the out put.
	/// </summary>
	/// <param name="consumerMultiplying">Consumer multiplying.</param>
	/// <returns>The out put.</returns>
	public bool GetCurOutput(string consumerMultiplying,out string output){
		output = null;
		Chapter.AttributeBase attribute;
		// Attribute "101"'s value scaled by (1+multiplier), e.g. "40" with "0.5" gives "60.0"; on
		// a parse failure it returns false and output keeps the text that failed.
		if (!GetAttributeInfoDic.TryGetValue ("101", out attribute)) {
			UnityEngine.Debug.LogError ("没有找到这个属性 <'101'>");
			return false;
		}

		output = attribute.GetOtherValue.value;
		decimal curNum = 0;
		if (!decimal.TryParse (output, out curNum)) {
			UnityEngine.Debug.LogError ($"转化失败 <{output}>");
			return false;
		}
		decimal cNum = 0;
		if (!decimal.TryParse (consumerMultiplying, out cNum)) {
			UnityEngine.Debug.LogError ($"转化失败 <{consumerMultiplying}>");
			return false;
		}
		output = ((curNum * (1 + cNum))).ToString();
		return true;
	}

	#region 产能建筑相关（产能自动播放）

	private string vendingOutputTimeBase;

	/// <summary>
	/// 取绀建筑 每次产出值的时间基值
	/// </summary>
	/// <value>The vending output time base.</value>
	public string VendingOutputTimeBase {
		get {
			// Cached as text from the config base value; it stays null when the row is missing.
			if (string.IsNullOrEmpty (vendingOutputTimeBase)) {
				var configDate = ConfigValueBase.Tem (new object[]{ $"item3_singleOutput:{soleID}" });
				if (configDate != null) {
					vendingOutputTimeBase = configDate.baseValue.ToString ();
				}
			}
			return vendingOutputTimeBase;
		}
	}
	/// <summary>
	/// 取得第三个建筑的填物的液体的数值大小
	/// </summary>
	/// <value>The vending output value.</value>
	public string GetVendingOtherValue {
		get {
			// 自己没有解锁广告后开启的按钮，完全不会产出任何东西
			if (!isUnlock) { 
				UnityEngine.Debug.Log ($" <{soleID}> ");
				return "0";
			}

			var str = GetAttributeInfoDic ["3"].GetOtherValue.value;
			decimal excValue = 0;


			if (!decimal.TryParse (str, out excValue)) {
				UnityEngine.Debug.LogError ($" otherValue <{str}> 0.0 为什么转化失败了！？");
				return null;
			}

			decimal excAdsValue = 0;
			var count = GetAttributeInfoDic ["5"].GetOtherValue.value;
			if (!decimal.TryParse (count, out excAdsValue)) {
				UnityEngine.Debug.LogError ($" otherValue <{count}> 0.0 为什么转化失败了！？");
				return null;
			}


			// Attribute "3"'s value scaled by (1+attribute "5"'s value), e.g. 10 and 0.2 give
			// "12.0"; a parse failure returns null.
			return (excValue * (1 + excAdsValue)).ToString ();
		}
	}
	private string vendingOtherValueTime_ShowTime;

	/// <summary>
	/// 取得产能建筑 的离线数据的 基准时间
	/// </summary>
	/// <value>The vending other value time.</value>
	public double GetVendingOtherValueTime_ShowTime {
		get {
			// Cached from the minOutput config row and parsed with double.Parse on every read.
			if (string.IsNullOrEmpty (vendingOtherValueTime_ShowTime)) {
				var configDate = ConfigValueBase.Tem (new object[]{ $"item3_minOutput:{soleID}" });
				if (configDate != null) {
					vendingOtherValueTime_ShowTime = configDate.baseValue.ToString ();
				}
			}
			return double.Parse(vendingOtherValueTime_ShowTime);
		}
	}
	/// <summary>
	/// 产能建筑自动生成容器的最大时长
	/// </summary>
	/// <value>The get vending active_ show time max.</value>
	public double GetVendingActive_ShowTimeMax{
		get {
			// Cached from the maxOutput config row, in the same way as the minimum.
			if (string.IsNullOrEmpty (vendingActive_ShowTimeMax)) {
				var configDate = ConfigValueBase.Tem (new object[]{ $"item3_maxOutput:{soleID}" });
				if (configDate != null) {
					vendingActive_ShowTimeMax = configDate.baseValue.ToString ();
				}
			}
			return double.Parse(vendingActive_ShowTimeMax);
		}
	}



	/// <summary>
	/// Activeds the vending date time.
	/// </summary>
	public void ActiveVendingDateTime(){
		// Marks the moment from which GetVendingOtherValueTime counts.
		curVendingActiveDateTime = GameManager.inst.GetCurDateTime;
	}
	private string vendingActive_ShowTimeMax;
	private System.DateTime curVendingActiveDateTime;

	/// <summary>
	/// Gets the vending other value time.
	/// </summary>
	/// <value>The get vending other value time.</value>
	public double GetVendingOtherValueTime {
		get {
			// Elapsed seconds plus the minimum, capped at the maximum, e.g. min 5, max 60 and 20 s
			// elapsed give 25, while 100 s gives 60. Before ActiveVendingDateTime runs, the stamp
			// is DateTime.MinValue, so the result is the maximum.
			return System.Math.Min((GameManager.inst.GetCurDateTime - curVendingActiveDateTime).TotalSeconds + GetVendingOtherValueTime_ShowTime, GetVendingActive_ShowTimeMax);
		}
	}
	#endregion

	private string isGetInitCoinPrafebDataKey;
	private string isGetInitCoin;

	private string unlockChapterRewardValue;
	/// <summary>
	/// Gets a value indicating whether this instance is get complete reward key.
	/// </summary>
	/// <value><c>true</c> if this instance is get complete reward key; otherwise, <c>false</c>.</value>
	private string GetDataKey_IsGetCompleteReward{
		get{
			// Per-chapter save key for whether the completion reward was claimed.
			return "GetDataKey_IsGetCompleteReward" + soleID;
		}
	}
	public bool IsGetCompleteReward{
		get{
			if (string.IsNullOrEmpty (isGetCompleteReward_String)) {
				// With nothing saved the flag is treated as "false".
				if (!SingletonTemplate<DataManager>.inst.GetData (GetDataKey_IsGetCompleteReward, out isGetCompleteReward_String)) {
					isGetCompleteReward_String = "false";
				};
				// The parsed flag is cached with its string, so later reads skip the store.
				// GetCompleteReward sets both directly.
				bool.TryParse (isGetCompleteReward_String,out isGetCompleteReward);
			}
			return isGetCompleteReward ;
		}
	}
	private string isGetCompleteReward_String;
	private bool isGetCompleteReward;

	public string GetUnlockChapterRewardValue{
		get{
			if (string.IsNullOrEmpty (unlockChapterRewardValue)) {
				// The configured completion reward, cached as text and paid out by
				// GetCompleteReward.
				unlockChapterRewardValue = ConfigChapter.Tem (new object[]{ soleID }).completeRewardValue.ToString ();
			}
			return unlockChapterRewardValue;
		}
	}


	/// <summary>
	/// 得到建筑升级类型当前所有已采购的 和 最大能采购数量
	/// </summary>
	/// <value>The steroids values.</value>
	public int[] GetSteroidsValues{
		get{
			int len = 0;
			int lenSteroidsCount = 0;
			// Index 0 sums every attribute's level cap, while index 1 sums levels only of unlocked
			// attributes.
			var enumerator = GetAttributeInfoDic.GetEnumerator ();
			while (enumerator.MoveNext ()) {
				if (enumerator.Current.Value.isUnlock) {
					lenSteroidsCount += enumerator.Current.Value.level;
				}
				len += enumerator.Current.Value.GetLevelMax;
			}
			return new int[]{ len , lenSteroidsCount };
		}
	}

	public bool GetIsCompleteConstruction {
		get{
			var arrValue = GetSteroidsValues;
			// Integer division, so this is true only once bought levels reach the total, e.g.
			// 29/30 gives 0 (false) and 30/30 gives 1.
			return (arrValue [1] / arrValue [0]) >= 1;
		}
	}
	#endregion

	#region 离线收益

	private string GetDataKey_OfflineEarnings {
		get {
			// Per-chapter save key for the offline start stamp.
			return $"OfflinEarningTime{soleID}";
		}
	}

	public double GetOfflineTimeMax{
		get{
			var configDate = ConfigChapter.Tem (new object[]{ soleID });
			if (configDate == null) {
				UnityEngine.Debug.LogError ($"没有找到<{soleID}>配置表");
				return 0;
			}
			// Configured offline limit plus 60 seconds; 0 when the chapter's config row is
			// missing.
			return configDate.offlineEarningsTime + 60;
		}
	}
	public void StartOfflineEarnings(System.DateTime curDateTime){

		// 当场景全部解锁 那 就可以记录离线时间
		if (!SingletonBehaviour<GuideManager>.inst.IsCompleteAllGuide) {
			return;
		}

		UnityEngine.Debug.Log ($"<color=red>记录离线 时间戳</color>：<{GetDataKey_OfflineEarnings}>  DateTime：<{curDateTime.ToString()}>");
		// Saved with DateTime.ToString in the current culture, and read back by DateTime.TryParse
		// in EndOfflineEarnings.
		SingletonTemplate<DataManager>.inst.SaveData (GetDataKey_OfflineEarnings, curDateTime.ToString());
	}
	public void EndOfflineEarnings(System.DateTime Now){
		string dateTimeSave;
		// 得到存档的时间
		if(!SingletonTemplate<DataManager>.inst.GetData(GetDataKey_OfflineEarnings , out dateTimeSave)){
			UnityEngine.Debug.Log($"<{GetDataKey_OfflineEarnings}> -- >> 没有离线收益的戳记录！");
			return;
		}

		System.DateTime dateTime_pre;
		if(!System.DateTime.TryParse(dateTimeSave , out dateTime_pre)){
			UnityEngine.Debug.Log($"<{dateTimeSave}> -- >> 时间戳转化失败！");
			return;
		}

		// 时间间隔
		var timeSpan = Now- dateTime_pre;

		// 计算离线收益
		var time = timeSpan.TotalSeconds;
		// Gaps shorter than 300 seconds give no reward.
		if (time < defaultOfflineEarningStartTime) {
			return;
		}

		if(time > GetOfflineTimeMax){
			time = GetOfflineTimeMax;
		}

		decimal output = 0;
		// Reward is output times 5% times the capped seconds, e.g. output 100 over 1000 s gives
		// 100*0.05*1000 = 5000.
		if(!decimal.TryParse(GetOutput,out output)){
			UnityEngine.Debug.LogError ($" <{GetOutput}> 转化失败");
			return;
		}
		// 获得 5% 的 效率
		output *=0.05m;
		output *=(decimal)time;


		UnityEngine.Debug.Log ($"<color=red>显示离线收益</color>：<{GetDataKey_OfflineEarnings}>  DateTime：<{output.ToString()}>");
		// 离线收益 AB 测试
		if (AbTest.GetTestType == ABTestType.B) {
			//  离线收益 抽卡
			SingletonBehaviour<UIManager>.inst.OnOpen(UIType.UIOfflineEarningsPopWindowDrawCard, UILayer.Centre, $"{output}:{time}");
		} else {
			//  离线收益 3倍化金币 开启
			SingletonBehaviour<UIManager>.inst.OnOpen (UIType.UIOfflineEarningsPopWindow, UILayer.Centre, $"{output}:{time}");
		}


	}

		public void GetOfflineEarning(ChapterManager.OfflineEarningType type, string offlineEarningValue){
			// An empty value is rejected; any other text goes through AddCoin, which validates it
			// again.
			if(string.IsNullOrEmpty (offlineEarningValue)) {
			UnityEngine.Debug.LogError (" 传入的离线收益数值不可为空~ ");
				return ;
			}
		AddCoin = offlineEarningValue;
		}
		#endregion

	/// <summary>
	/// 升级需求值
	/// </summary>
	[System.Serializable]
	public class ValueInfo{
		public int level;
		public string need;
		int  lastLevel;
		/// <summary>
		/// Looks up the growth-factor row for level and picks the need column by chapter ID; IDs
		/// other than the four listed give "0", and a missing row returns "0" without storing it.
		/// </summary>
		public string GetNeed(string soleID){
			
			if (string.IsNullOrEmpty (need)|| lastLevel != level) {
				var config = ConfigValueGrowthFactor.Tem (new object[]{ level }) ;
				if (config == null) {
					return "0";
				}
				need = "0";
				switch (soleID) {
				case "chapter:1":
					need = config.chapterUpgradeNeedExp_1;
					break;
				case "chapter:2":
					need = config.chapterUpgradeNeedExp_2;
					break;
				case "chapter:3":
					need = config.chapterUpgradeNeedExp_3;
					break;
				case "chapter:4":
					need = config.chapterUpgradeNeedExp_4;
					break;
				}
				return need;
			}else{
				return need;
			}
		}
	}
}
