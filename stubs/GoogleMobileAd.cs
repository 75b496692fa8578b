// Stand-in for the AdMob plugin (not the plugin, and no ad network): a banner and interstitials, served at once
// where hasAd says the network has an ad.
using System;
using UnityEngine;

public enum GADBannerSize { SMART_BANNER }

public static class GoogleMobileAd {
	public static bool hasAd = true;//Whether the network has an ad to serve
	public static bool IsInited;
	public static bool IsInterstitialReady;

	public static event Action OnInterstitialLoaded, OnInterstitialOpened, OnInterstitialClosed, OnInterstitialFailedLoading;

	public static void Init() {
		IsInited = true;
	}

	//Loads one interstitial, and the next one after each shown
	public static void StartInterstitialAd() {
		IsInterstitialReady = hasAd;
		(hasAd ? OnInterstitialLoaded : OnInterstitialFailedLoading)?.Invoke();
	}

	public static void ShowInterstitialAd() {
		if (IsInterstitialReady) {
			Debug.Log("AdMob interstitial shown");
			OnInterstitialOpened?.Invoke();
			OnInterstitialClosed?.Invoke();
			StartInterstitialAd();
		}
	}

	/// <summary>
	/// This stub ignores the anchor and size, which the plugin uses to place and size the banner on
	/// screen.
	/// </summary>
	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) {
		return new GoogleMobileAdBanner { IsLoaded = hasAd };
	}
}

public class GoogleMobileAdBanner {
	public bool IsLoaded, IsOnScreen, ShowOnLoad = true;

	public void Show() {
		IsOnScreen = true;
	}

	public void Hide() {
		IsOnScreen = false;
	}
}
