/*
 * Forwards each analytics call to AppsFlyerEventHelper and then to FacebookEventHelper, except
 * purchases, which go to FacebookEventHelper alone.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventTrackingHelper {
	public static void TrackEvent(string eventName) {
		AppsFlyerEventHelper.TrackEvent (eventName);
		FacebookEventHelper.TrackEvent (eventName);
	}

	public static void TrackEvent(string eventName, Dictionary<string, string> parameters) {
		AppsFlyerEventHelper.TrackEvent (eventName, parameters);

		// FacebookEventHelper takes object values, so each string pair is copied into a new
		// dictionary before that call.
		Dictionary<string, object> facebookParameters = new Dictionary<string, object> ();
		foreach (KeyValuePair<string, string> p in parameters) {
			facebookParameters.Add(p.Key, p.Value);
		}
		FacebookEventHelper.TrackEvent (eventName, facebookParameters);
	}

	/// <summary>
	/// Level and tutorial events use each helper's own wrapper, which builds that helper's
	/// parameter set.
	/// </summary>
	public static void TrackLevelAchievedEvent(int level) {
		AppsFlyerEventHelper.TrackLevelAchievedEvent (level);
		FacebookEventHelper.TrackLevelAchievedEvent (level);
	}

	public static void TrackTutorialCompleteEvent(string tutorialId, string tutorialName) {
		AppsFlyerEventHelper.TrackTutorialCompleteEvent (tutorialId, tutorialName);
		FacebookEventHelper.TrackTutorialCompleteEvent (tutorialId, tutorialName);
	}

	public static void TrackPuchaseEvent(float revenue, string currency, string skuId, string skuName) {
		FacebookEventHelper.TrackPurchaseEvent (revenue, currency, skuId, skuName);
	}
}
