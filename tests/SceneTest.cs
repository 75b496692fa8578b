/*
 * Base class for the tests: its constructor runs before each test and resets the host scene,
 * preferences, singletons, banners and ad stubs, then sends console output to log.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test starts from a new scene: no objects, no preferences, no singletons, every ad network serving
public abstract class SceneTest {
	protected StringWriter log = new StringWriter();

	protected SceneTest() {
		Host.Reset();
		PlayerPrefs.DeleteAll();
		GameManager.instance = null;
		SoundManager.instance = null;
		AdsManager.instance = null;
		SingletonTemplate.instance = null;
		AdsManager.registerdBanners.Clear();
		GoogleMobileAd.IsInited = false;
		GoogleMobileAd.hasAd = AppLovin.hasAd = true;
		MNP.isPreloaderShown = MouseLock.MouseLocked = false;
		Application.LoadLevel("Level1");
		Console.SetOut(log);
	}
}
