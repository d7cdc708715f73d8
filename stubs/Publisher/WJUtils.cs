// Stand-in for the publisher SDK's utilities (not the real SDK): ads ready (unless a test turns them off) and played at once, no device, no network.
using System;
using System.Collections.Generic;

public static class WJUtils
{
    public enum Action_Void { AppQuit }

    public static event Action<string, int> OnGetFreeRewardVideoStart;
    public static event Action<string, int> OnGetFreeRewardVideoClose;
    public static event Action<int> onAdsClick { add { } remove { } } // no ad is ever clicked here
    public static event Action onInterstitialStart;
    public static event Action onInterstitialStop;

    // A new start of the program starts with no listeners on the SDK's events.
    static WJUtils()
    {
        UnityEngine.Player.Resetting += () =>
        {
            OnGetFreeRewardVideoStart = null;
            OnGetFreeRewardVideoClose = null;
            onInterstitialStart = null;
            onInterstitialStop = null;
        };
    }

    static readonly HashSet<string> unlockedKeys = new HashSet<string>();
    static readonly List<string> notifications = new List<string>();

    public static int RewardVideosShown { get; private set; }
    public static int InterstitialsShown { get; private set; }
    public static IReadOnlyList<string> LocalNotifications => notifications;
    public static Action_Void? LastAction { get; private set; }

    public static void Start(string bundleId, string appKey, bool enable) { }
    public static void SetTorvilorNativeAndroidVersion(int version) { }

    /// <summary> Whether an ad is loaded; a test sets it false to see the game without one. </summary>
    public static bool AdsReady { get; set; } = true;

    public static bool IsGetFreeRewardVideoReady(bool showTip, string key) => AdsReady;

    public static void PlayGetFreeRewardVideo(string key, bool showTip)
    {
        RewardVideosShown++;
        OnGetFreeRewardVideoStart?.Invoke(key, 0);
        unlockedKeys.Add(key);
        OnGetFreeRewardVideoClose?.Invoke(key, 1);
    }

    public static bool IsGetFreeUnlocked(string key) => unlockedKeys.Contains(key);

    public static bool IsInterstitialReady() => AdsReady;

    public static void ShowInterstitial()
    {
        InterstitialsShown++;
        onInterstitialStart?.Invoke();
        onInterstitialStop?.Invoke();
    }

    public static void ClearAllLocalNotifications() => notifications.Clear();

    public static void AddCommonLocalNotifications(string nextDay, string thirdDay, string fourthDay)
    {
        notifications.Add(nextDay);
        notifications.Add(thirdDay);
        notifications.Add(fourthDay);
    }

    public static void PlayUIImpactFeedback(int type) { }

    public static bool IsIPhone() => false;
    public static string GetChannelName() => "default";
    public static bool IsNetworkAvailable() => true;
    public static void OpenURL(string url, bool inApp) => Console.WriteLine(url);
    public static void ShowMessageBox(string text) => Console.WriteLine(text);
    public static void CallAction_Void(int action, string param) => LastAction = (Action_Void)action;
}
