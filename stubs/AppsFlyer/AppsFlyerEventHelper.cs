// Stand-in for the AppsFlyer event helper (not the real SDK): accepts events and sends nothing.
using System.Collections.Generic;

public static class AppsFlyerEventHelper
{
    public static void Init(string devKey, string appId) { }
    public static void TrackEvent(string eventName) { }
    public static void TrackEvent(string eventName, Dictionary<string, string> parameters) { }
    public static void TrackLevelAchievedEvent(int level) { }
    public static void TrackTutorialCompleteEvent(string tutorialId, string tutorialName) { }
    public static bool IsLionsVersion() => false;
}
