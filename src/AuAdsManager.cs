/*
 * Plays rewarded videos and interstitials through WJUtils, passes their lifecycle events on to
 * caller callbacks and to TrackADS, and keeps two persisted values: the interstitial cooldown
 * timestamp and the total count of watched videos. Init must run first, because it subscribes the
 * private handlers to the WJUtils events; until then no callback stored here is ever invoked.
 * PlayAdsRewardVideo stores the caller's callbacks in fields that the start and close handlers
 * later read, so a newer successful request replaces an older one's callbacks. curAdsType is
 * shared state: each play request sets it, and later event handlers report it in their tracking.
 * Both persisted values are cached in fields and saved through DataManager.
 */
using AdsUtils;
using DG.Tweening;
using RenveVanUtils;
using Newtonsoft.Json.Linq;
using System;
using TMPro;
using UGUI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using static RenveVanPlugin.UtilsMgr;

	public class AuAdsManager : SingletonTemplate<AuAdsManager>
	{
		#region 属性
		/// <summary>
		/// The rewarded-video callbacks below are kept from the last PlayAdsRewardVideo call that
		/// found a video ready. They are invoked with null by the start and close handlers, and
		/// they are only replaced, never cleared.
		/// </summary>
		private Handler callBackAdsComplete_RewardVideo;
		private Handler callBackAdsStart_RewardVideo;
		private Handler callBackAdsClose_RewardVideo;
		private Handler callBackAdsStart_Interstitial;
		private Handler callBackAdsComplete_Interstitial;
		private Handler callBackAdsClose_Interstitial;
		/// <summary>
		/// Static, and set to the lock key of the rewarded video that most recently reported its
		/// start.
		/// </summary>
		public static string NowGetFreeLockKey;

		/// <summary>
		/// Placement sent as an int with TrackADS. PlayAdsRewardVideo sets it on entry, and
		/// PlayAdsInterstitial sets it once the guide check passes, even when playback then fails.
		/// Handlers that fire later report whatever value is current at that moment.
		/// </summary>
		public AdsType curAdsType = AdsType.Default;
	#endregion

	#region  插屏
		private string adsActiveTime_Interstitial;
		/// <summary>
		/// Holds a DateTime.Now.ToString() text that CanPlayAdsInterstitial parses back. The getter
		/// loads it from DataManager only while the cached field is empty, and returns null when
		/// nothing is saved.
		/// </summary>
		public string AdsActiveTime_Interstitial
        {
			get
            {
				if (string.IsNullOrEmpty(adsActiveTime_Interstitial))
                {
					if (!DataManager.inst.GetData("AdsActiveTime_Interstitial", out adsActiveTime_Interstitial))
                    {
						return null;
                    }
				}
				return adsActiveTime_Interstitial;
			}set
            {
				// A null or empty value removes the saved entry instead of saving it.
				if (string.IsNullOrEmpty(value))
				{
					DataManager.inst.RemoveData("AdsActiveTime_Interstitial");
					return;
				}
				adsActiveTime_Interstitial = value;
				DataManager.inst.SaveData("AdsActiveTime_Interstitial", adsActiveTime_Interstitial);
			}
        }
		/// <summary>
		/// Seconds that must pass after the saved timestamp before another interstitial may play.
		/// </summary>
		private const double interval_adsCdTime_Interstitial = 15;

		/// <summary>
		/// 总共看广告的次数
		/// </summary>
		private int WatchAdsTotalNumber;
		public int GetWatchAdsTotalNumber
        {
			get
            {
				// The saved value is loaded only while the cache is 0, so a missing key or a
				// stored 0 is looked up again on every read.
				if (WatchAdsTotalNumber == 0)
				{
					if (!DataManager.inst.GetData("WatchAdsTotalNumber", out string str))
					{
						return 0;
					}
					// An unparsable stored string is logged and read as 0.
					if(!int.TryParse(str,out WatchAdsTotalNumber))
                    {
						Debug.LogError($" <{str}>  int 转换失败");
						return 0;
					}
				}
				return WatchAdsTotalNumber;
			}
        }
		/// <summary>
		/// 添加一次广告的数量
		/// </summary>
		public void AddWatchAdsTotalNumber()
        {
			// Reads through the getter so the saved count is loaded before incrementing. For
			// example, stored "4" with an empty cache becomes 5, and "5" is saved.
			WatchAdsTotalNumber = GetWatchAdsTotalNumber + 1;
			DataManager.inst.SaveData("WatchAdsTotalNumber", GetWatchAdsTotalNumber.ToString());
			// Each increment also asks the achievement red-dot UI to refresh.
			EventManager.inst.Dispatch("Flush_Red_Dot_UI", CommonEnum.RedDotSystemType.Achievement);
		}

		#endregion

		#region 公共方法
		public void Init()
		{
			// Calling Init more than once adds the handlers again, and C# events then run each
			// handler once per subscription.
			InitAds();
		}
		#endregion

		#region 私有方法
		private void InitAds()
		{
			WJUtils.OnGetFreeRewardVideoStart += OnGetFreeRewardVideoStart;
			WJUtils.OnGetFreeRewardVideoClose += OnGetFreeRewardVideoClose;
			WJUtils.onAdsClick += OnAdsClick;
			WJUtils.onInterstitialStart += WJUtils_onInterstitialStart;
			WJUtils.onInterstitialStop += WJUtils_onInterstitialStop;
		}

		/// <summary>
		/// 播放视频
		/// </summary>
		/// <param name="getFreeLockKey"></param>
		/// <returns></returns>
		public bool PlayAdsRewardVideo(string getFreeLockKey, AdsType _adsType,Handler callBackComplete = null, Handler callBackVideoStart = null,Handler callBackVideoClose = null)
		{
			// Returns true only when a video was ready and playback was requested. The callbacks
			// are stored only on that branch, so a failed request leaves the previous request's
			// callbacks in place.
			curAdsType = _adsType;
			if (WJUtils.IsGetFreeRewardVideoReady(false, getFreeLockKey))
			{
				callBackAdsComplete_RewardVideo = callBackComplete;
				callBackAdsStart_RewardVideo = callBackVideoStart;
				callBackAdsClose_RewardVideo = callBackVideoClose;
				WJUtils.PlayGetFreeRewardVideo(getFreeLockKey, true);
				return true;
			}
			else if(Application.internetReachability==NetworkReachability.NotReachable)
            {
				RenveVanHelper.inst.TrackADS("rewardedVideo", 3, (int)curAdsType, RenveVanHelper.ADS_FAILED.NetworkNotReachable);
				UIManager.inst.OnOpen(UIType.UITip, UILayer.Top, ConfigManager.inst.GetLanguage("61"));
			}
			else
			{
				RenveVanHelper.inst.TrackADS("rewardedVideo", 3, (int)curAdsType, RenveVanHelper.ADS_FAILED.NotReady);
				UIManager.inst.OnOpen(UIType.UITip, UILayer.Top, ConfigManager.inst.GetLanguage("62"));
			}
			return false;
		}
		/// <summary>
		/// 播放插屏
		/// </summary>
		/// <returns></returns>
		public bool PlayAdsInterstitial(AdsType _adsType)
        {
			// Until every guide step is complete, interstitials are refused silently, with no
			// tracking and with curAdsType left unchanged.
			if (!GuideManager.inst.IsCompleteAllGuide)
			{
				return false;
			}
			curAdsType = _adsType;
			// A cooldown refusal is tracked but shows no tip.
			if (!CanPlayAdsInterstitial())
            {
				RenveVanHelper.inst.TrackADS("interstitial", 3, (int)curAdsType, RenveVanHelper.ADS_FAILED.Cooldown);
				return false;
			}
			if (WJUtils.IsInterstitialReady())
			{
				// Showing does not write the timestamp here; the start and stop handlers stamp it
				// when WJUtils raises those events.
				Common.ShowInterstitial();
				return true;
			}else if(Application.internetReachability == NetworkReachability.NotReachable)
            {
				RenveVanHelper.inst.TrackADS("interstitial", 3, (int)curAdsType, RenveVanHelper.ADS_FAILED.NetworkNotReachable);
				UIManager.inst.OnOpen(UIType.UITip, UILayer.Top, ConfigManager.inst.GetLanguage("61"));
			}
			else
			{
				RenveVanHelper.inst.TrackADS("interstitial", 3, (int)curAdsType, RenveVanHelper.ADS_FAILED.NotReady);
				UIManager.inst.OnOpen(UIType.UITip, UILayer.Top, ConfigManager.inst.GetLanguage("62"));
			}
			return false;
		}

		/// <summary>
		/// Allowed when no timestamp is saved, or when at least 15 seconds have passed since it.
		/// For example, a save at 12:00:00 gives false at 12:00:10 and true at 12:00:20. A string
		/// that fails to parse, or a timestamp in the future (negative seconds), returns false.
		/// </summary>
		private bool CanPlayAdsInterstitial()
        {
			if(string.IsNullOrEmpty(AdsActiveTime_Interstitial))
            {
				return true;
            }
			DateTime intertime = DateTime.Now;
			if (DateTime.TryParse(AdsActiveTime_Interstitial,out intertime))
            {
				if((DateTime.Now-intertime).TotalSeconds>= interval_adsCdTime_Interstitial)
                {
					return true;
                }
            }
			return false;
		}


		/// <summary>
		/// 开始看视频
		/// </summary>
		/// <param name="_getFreeLockKey"></param>
		/// <param name="_rewarded"></param>
		private void OnGetFreeRewardVideoStart(string _getFreeLockKey, int _rewarded)
		{
			// The start callback runs before the key is recorded and the start is tracked.
			if (callBackAdsStart_RewardVideo != null)
				callBackAdsStart_RewardVideo(null);
			NowGetFreeLockKey = _getFreeLockKey;
			RenveVanHelper.inst.TrackADS("rewardedVideo", 1, (int)curAdsType, RenveVanHelper.ADS_FAILED.None);
		}


		private void OnGetFreeRewardVideoClose(string _getFreeLockKey, int _rewarded)
		{
			// IsGetFreeUnlocked decides between completed and cancelled. A completed video also
			// restarts the interstitial cooldown, runs the complete callback, and only then
			// increments the watch count.
			if (WJUtils.IsGetFreeUnlocked(_getFreeLockKey))
			{
				//这里发生视频播放完成更新使用CD看完视频时间
				AdsActiveTime_Interstitial = DateTime.Now.ToString();

				RenveVanHelper.inst.TrackADS("rewardedVideo", 2, (int)curAdsType, RenveVanHelper.ADS_FAILED.None);
				if (callBackAdsComplete_RewardVideo != null)
				{
					callBackAdsComplete_RewardVideo(null);
				}
				AddWatchAdsTotalNumber();
				
            }
			else
			{
				RenveVanHelper.inst.TrackADS("rewardedVideo", 3, (int)curAdsType, RenveVanHelper.ADS_FAILED.UserCancel);
			}
			// The close callback runs last, whether the video completed or was cancelled.
			if (callBackAdsClose_RewardVideo != null)
			{
				callBackAdsClose_RewardVideo(null);
			}
		}
		private void OnAdsClick(int action)
		{
			// Action 1 is tracked as a banner click with a fixed placement of 1, while actions 2
			// and 3 report curAdsType. Any other action is ignored.
			if (action == 1)
			{
				RenveVanHelper.inst.TrackADS("banner", 4, 1, RenveVanHelper.ADS_FAILED.None);
			}
			else if (action == 2)
			{
				RenveVanHelper.inst.TrackADS("interstitial", 4, (int)curAdsType, RenveVanHelper.ADS_FAILED.None);
			}
			else if (action == 3)
			{
				RenveVanHelper.inst.TrackADS("rewardedVideo", 4, (int)curAdsType, RenveVanHelper.ADS_FAILED.None);
			}
		}
		private void WJUtils_onInterstitialStop()
		{
			RenveVanHelper.inst.TrackADS("interstitial", 2, (int)curAdsType, RenveVanHelper.ADS_FAILED.None);
			// This overwrites the stamp written at start, so the 15-second cooldown counts from
			// when the interstitial closed.
			AdsActiveTime_Interstitial = DateTime.Now.ToString();
		}

		private void WJUtils_onInterstitialStart()
		{
			RenveVanHelper.inst.TrackADS("interstitial", 1, (int)curAdsType, RenveVanHelper.ADS_FAILED.None);
			// Stamping at start as well means a second interstitial is refused while one is still
			// showing, since fewer than 15 seconds have passed.
			AdsActiveTime_Interstitial = DateTime.Now.ToString();

		}

		#endregion

		#region 私有属性
		public enum AdsFomState
		{
			Default,
			Play,
			Complete,
			Defeated,
			Click
		}
		public enum AdsState
		{
			Default,

			/// <summary>
			/// 看广告中
			/// </summary>
			AdsIn,
			/// <summary>
			/// 广告cd
			/// </summary>
			AdsCd,

			/// <summary>
			/// 空闲
			/// </summary>
			AdsIdle
		}

		/// <summary>
		/// 广告类型
		/// </summary>
		public enum AdsType
		{
			/// <summary>
			/// These values are sent as ints with TrackADS. Members count up from 0 until
			/// WatchAdsCreateActor, which is pinned to 100, so the member after it is 101.
			/// </summary>
			Default,
			/// <summary>
			/// 不操作直接获取金币
			/// </summary>
			DirectGetCoin,
			/// <summary>
			/// 不操作直接获取代币
			/// </summary>
			DirectGetToken,
			/// <summary>
			/// 加速
			/// </summary>
			SpeedUp,
			/// <summary>
			/// 经验加速
			/// </summary>
			ExpUp,
			/// <summary>
			/// 转盘累加代币
			/// </summary>
			TurntableAmassToken,
			/// <summary>
			/// 转盘经验加速
			/// </summary>
			TurntableExpUp,
			/// <summary>
			/// 转盘增加转动次数
			/// </summary>
			TurntableWatchNumber,
			/// <summary>
			/// 升级界面
			/// </summary>
			LevelUp,
			/// <summary>
			/// 等价收益
			/// </summary>
			OffLineReceive,
			/// <summary>
			/// 离线延长
			/// </summary>
			Extend,
			/// <summary>
			/// 小游戏
			/// </summary>
			MiniGames,
			/// <summary>
			/// 关卡升级界面关闭按钮
			/// </summary>
			Interstitial_CloseUpgradeWindow,
			/// <summary>
			/// 离线收益关闭时
			/// </summary>
			Interstitial_CloseOfflineWindow,

			/// <summary>
			/// 关卡界面关闭时
			/// </summary>
			Interstitial_CloseSwitchChapterLoadingWindow,

			/// <summary>
			/// 成就界面
			/// </summary>
			Interstitial_Achievement,
			/// <summary>
			/// 世界界面
			/// </summary>
			Interstitial_ChapterManager,

			/// <summary>
			/// 核心界面关闭时
			/// </summary>
			Interstitial_ChapterKernel,

			/// <summary>
			/// 观看广告直接创建角色
			/// </summary>
			WatchAdsCreateActor=100,

			/// <summary>
			/// 观看广告看完得到概率道具10%
			/// </summary>
			WatchAdsGetWashBathThings,
		}
		#endregion
	}
