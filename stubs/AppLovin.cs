// Stand-in for the AppLovin SDK (not the SDK, and no ad network): interstitials and a rewarded video, served
// where hasAd says the network has an ad. Its events reach the listener object's onAppLovinEventReceived on
// the next frame, as the SDK sends them.
using UnityEngine;

public static class AppLovin {
	public static bool hasAd = true;//Whether the network has an ad to serve
	const string reward = "1|Gold";//The reward set for the rewarded video: amount|currency
	static string listener;
	static bool interstitialPreloaded, rewardedLoaded;

	/// <summary>
	/// An empty body in this stub, whereas the AppLovin plugin's call starts the SDK so that ads
	/// can load.
	/// </summary>
	public static void InitializeSdk() {
	}

	public static void SetUnityAdListener(string gameObjectName) {
		listener = gameObjectName;
	}

	public static void PreloadInterstitial() {
		interstitialPreloaded = hasAd;
	}

	public static bool HasPreloadedInterstitial() {
		return interstitialPreloaded;
	}

	public static void ShowInterstitial() {
		interstitialPreloaded = false;
		Debug.Log("AppLovin interstitial shown");
	}

	public static void LoadRewardedInterstitial() {
		rewardedLoaded = hasAd;
		Send(hasAd ? "LOADEDREWARDED" : "LOADREWARDEDFAILED");
	}

	public static bool IsIncentInterstitialReady() {
		return rewardedLoaded;
	}

	public static void ShowRewardedInterstitial() {
		rewardedLoaded = false;
		Send("REWARDAPPROVEDINFO|" + reward);
		Send("HIDDENREWARDED");
	}

	static void Send(string ev) {
		Host.OnNextFrame(() => GameObject.Find(listener)?.SendMessage("onAppLovinEventReceived", ev));
	}
}
