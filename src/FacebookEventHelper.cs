/*
 * Wraps the Facebook SDK for analytics. Every public tracking method does nothing unless
 * AppsFlyerEventHelper.IsLionsVersion() returns true, and TrackEvent also drops events while FB is
 * not initialized. Start calls FB.Init at most once per run, guarded by the static
 * facebookInitCalled flag. InitCallback then activates the app and sends an experiment_group event
 * whose value comes from RemoteConfig. If RemoteConfig is not ready, it waits three seconds first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public class FacebookEventHelper : MonoBehaviour {
	#region MonoBehaviour functions
	/// <summary>
	/// Static, so it is shared by every instance and stays set once Init has been requested. It is
	/// not set when the SDK was already initialized, in which case Start only calls ActivateApp.
	/// </summary>
	static bool facebookInitCalled = false;

	void Start () {
		if (AppsFlyerEventHelper.IsLionsVersion ()) {
			if (facebookInitCalled) {
				return;
			}
			if (FB.IsInitialized) {   
				FB.ActivateApp ();
			} else {
				FB.Init (InitCallback);
				facebookInitCalled = true;
			}
		}
	}
	#endregion

	public static void TrackAppActivateEvent() {
		if (AppsFlyerEventHelper.IsLionsVersion ()) {
			if (FB.IsInitialized) {   
				FB.ActivateApp ();
			}
		}
	}

	private void InitCallback ()
	{
		if (FB.IsInitialized) {   
			Debug.Log("Success to Initialize the Facebook SDK");
			FB.ActivateApp ();
			TrackFacebookExperimentGroup();
		} else {
			Debug.Log("Failed to Initialize the Facebook SDK");
		}
	}

	public static void TrackEvent(string eventName) {
		TrackEvent (eventName, new Dictionary<string, object> ());
	}

	public static void TrackEvent(string eventName, Dictionary<string, object> parameters) {
		if (AppsFlyerEventHelper.IsLionsVersion ()) {
			if (!FB.IsInitialized) {   
				Debug.Log("Facebook SDK Has Not Initialize!");
				return;
			}
			FB.LogAppEvent (eventName, parameters: parameters);
		}
	}

	private void TrackFacebookExperimentGroup() {
		if (RemoteConfig.IsInited ()) {
			DoTrackFacebookExperimentGroup ();
		} else {
			StartCoroutine (DelayTrackFacebookExperimentGroup ());
		}
	}

	IEnumerator DelayTrackFacebookExperimentGroup() {
		// Waits once and then reports whatever RemoteConfig returns, without checking IsInited
		// again.
		yield return new WaitForSeconds(3);
		DoTrackFacebookExperimentGroup ();
	}

	private void DoTrackFacebookExperimentGroup() {
		if (AppsFlyerEventHelper.IsLionsVersion ()) {
			string param = RemoteConfig.GetRemoteConfigFacebookExperimentGroup ();
			Dictionary<string, object> parameters = new Dictionary<string, object> ();
			parameters.Add ("param", param);
			TrackEvent ("experiment_group", parameters);
		}
	}

	public static void TrackLevelAchievedEvent(int level) {
		if (AppsFlyerEventHelper.IsLionsVersion ()) {
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add ("fb_level", level.ToString());
			TrackEvent ("fb_mobile_level_achieved", parameters);
		}
	}

	public static void TrackTutorialCompleteEvent(string tutorialId, string tutorialName) {
		if (AppsFlyerEventHelper.IsLionsVersion ()) {
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			// fb_success is added as the integer 1, while the other two values are strings.
			parameters.Add ("fb_success", 1);
			parameters.Add ("fb_content_id", tutorialId);
			parameters.Add ("fb_content_type", tutorialName);
			TrackEvent ("fb_mobile_tutorial_completion", parameters);
		}
	}

	public static void TrackPurchaseEvent(float revenue, string currency, string skuId, string skuName) {
		if (AppsFlyerEventHelper.IsLionsVersion ()) {
			Dictionary<string, object> parameters = new Dictionary<string, object>();
			parameters.Add ("fb_content_id", skuId);
			parameters.Add ("fb_content_type", skuName);
			// LogPurchase runs without the FB.IsInitialized check that TrackEvent makes.
			FB.LogPurchase (revenue, currency, parameters);
		}
	}
}
