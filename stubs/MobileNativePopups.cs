// Stand-in for the Mobile Native Popups plugin (no native UI here): each popup is written to the log.
using UnityEngine;

public class MobileNativeMessage {
	public MobileNativeMessage(string title, string message) {
		Debug.Log("Popup: " + title + ": " + message);
	}
}

public static class MNP {
	public static bool isPreloaderShown;

	public static void ShowPreloader(string title, string message) {
		isPreloaderShown = true;
		Debug.Log("Preloader: " + title + ": " + message);
	}

	public static void HidePreloader() {
		isPreloaderShown = false;
		Debug.Log("Preloader hidden");
	}
}
