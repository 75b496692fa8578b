/*
 * Checks AdsManager against the AdMob and AppLovin stubs: start-up, which network serves each
 * interstitial, the rewarded video's gold, the path when no ads are available, and per-level
 * banners. The tests read what was shown from the console log that SceneTest captures. They use
 * Host.Advance to deliver the AppLovin events queued for the next frame.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest {
	bool? rewardVideoLoaded;

	AdsManager Ads() {
		// Subscribed before activation, so the result of the load that activation starts is
		// recorded when the next Advance delivers it.
		AdsManager.onRewardVideoLoadedEvent += loaded => rewardVideoLoaded = loaded;
		return Scene.Activate<AdsManager>("AdsManager");
	}

	int Count(string line) {
		// Counts every match written so far, so inside a loop the count is cumulative.
		return Regex.Matches(log.ToString(), line).Count;
	}

	[Fact]
	public void AdsStartWithTheBannerInterstitialsAndRewardedVideo() {
		AdsManager ads = Ads();
		// A second AdsManager is activated only to check that the first stays the instance.
		Scene.Activate<AdsManager>("AdsManager");
		Assert.Same(ads, AdsManager.instance);
		Assert.True(GoogleMobileAd.IsInited);
		Assert.True(AdsManager.registerdBanners["Level1_AdsManager"].IsOnScreen);
		Assert.True(GoogleMobileAd.IsInterstitialReady);
		Assert.False(ads.isRewardAdReady);
		Host.Advance(0);
		Assert.True(ads.isRewardAdReady);
		Assert.True(rewardVideoLoaded);
	}

	[Fact]
	public void EveryFourthInterstitialIsAnAppLovinOneInstead() {
		AdsManager ads = Ads();
		string shown = "";
		for (int i = 1; i <= 8; i++) {
			ads.ShowInterstitial();
			shown += Count("AppLovin interstitial shown");
		}
		// The running AppLovin count after each of the eight calls: the fourth and eighth go to
		// AppLovin, and the other six go to AdMob.
		Assert.Equal("00011112", shown);
		Assert.Equal(6, Count("AdMob interstitial shown"));
	}

	[Fact]
	public void RewardedVideoDoublesTheLevelGoldAndLoadsAgain() {
		PreferenceManager.gold = 1000;
		AdsManager ads = Ads();
		GameManager game = Scene.Level(false, 60);
		Host.Advance(10);
		game.HandleGameOver(true);
		Assert.Equal(1100L, PreferenceManager.gold);

		ads.ShowAppLovinIncentivizedAd();
		Host.Advance(0);
		// The win paid 100, taking gold from 1000 to 1100. The video doubles the completion score
		// from 100 to 200 and pays another 100, from 1100 to 1200.
		Assert.Equal((200f, 200f, 1200L), (game.levelCompletionScore, game.gameTotalScore, PreferenceManager.gold));
		Assert.False(ads.isRewardAdReady);
		Host.Advance(0);
		Assert.True(ads.isRewardAdReady);
	}

	[Fact]
	public void WithNoAdsNothingShowsAndThePlayerIsSentToTheMainMenu() {
		GoogleMobileAd.hasAd = AppLovin.hasAd = false;
		AdsManager ads = Ads();
		Host.Advance(0);
		Assert.False(ads.isRewardAdReady);
		Assert.False(rewardVideoLoaded);
		for (int i = 0; i < 5; i++) {
			ads.ShowInterstitial();
		}
		Assert.Equal(0, Count("interstitial shown"));
		ads.HideBanner();
		Assert.False(AdsManager.registerdBanners["Level1_AdsManager"].ShowOnLoad);

		AppLovin.hasAd = true;
		ads.ShowAppLovinIncentivizedAd();
		// The video had failed to load, so the call shows the popup and the preloader, sends the
		// player to MainMenu and loads again. That load succeeds on the next frame.
		Assert.Contains("Popup: Oops: No Ads to Display", log.ToString());
		Assert.True(MNP.isPreloaderShown);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Host.Advance(0);
		Assert.True(ads.isRewardAdReady);
	}

	[Fact]
	public void EachLevelHasABannerThatHidesAndShows() {
		AdsManager ads = Ads();
		GoogleMobileAdBanner banner = AdsManager.registerdBanners["Level1_AdsManager"];
		ads.HideBanner();
		Assert.False(banner.IsOnScreen);
		ads.ShowBanner();
		Assert.True(banner.IsOnScreen);

		Application.LoadLevel("Level2");
		ads.ShowBanner();
		Assert.NotSame(banner, AdsManager.registerdBanners["Level2_AdsManager"]);
		Assert.True(AdsManager.registerdBanners["Level2_AdsManager"].IsOnScreen);
	}
}
