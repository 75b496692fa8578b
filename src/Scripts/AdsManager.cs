/*
 * Runs one persistent ad controller for AdMob banners and interstitials and for AppLovin
 * interstitials and rewarded videos. Awake sets up both SDKs once. AppLovin reports back through
 * string messages to onAppLovinEventReceived, which tracks reward readiness, raises
 * onRewardVideoLoadedEvent and pays the reward through GameManager and PreferenceManager. Banners
 * are cached per scene in a static dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdsManager : MonoBehaviour {

	#region Public Fields
	[HideInInspector]
	public bool isRewardAdReady;
	public GADBannerSize size = GADBannerSize.SMART_BANNER;
	public TextAnchor anchor = TextAnchor.LowerCenter; 
	public static AdsManager instance = null;//Singleton
	public static event System.Action<bool> onRewardVideoLoadedEvent;
	#endregion Public Fields

	protected AdsManager() {
	}

	#region Properties
	static Dictionary<string, GoogleMobileAdBanner> _registerdBanners;
	public static Dictionary<string, GoogleMobileAdBanner> registerdBanners{
		get{
			if(_registerdBanners == null){
				_registerdBanners = new Dictionary<string, GoogleMobileAdBanner>();
			}
			return _registerdBanners;
		}
	}

	//Setting a new banner for a scene
	public string sceneBannerId{
		get{
			// Key for the current scene's banner: scene MainMenu on an object named AdsManager
			// gives MainMenu_AdsManager.
			return Application.loadedLevelName+"_"+name;
		}
	}
	#endregion Properties


	#region Event Handling
	void OnEnable(){
		GoogleMobileAd.OnInterstitialLoaded+=HandleOnInterstitialLoaded;
		GoogleMobileAd.OnInterstitialClosed+=OnInterstitialsClosed;
		GoogleMobileAd.OnInterstitialOpened+=OnInterstitialsOpen;
		GoogleMobileAd.OnInterstitialFailedLoading+=OnInterstitialFailedToLoad;
	}
	
	void OnDisable(){
		GoogleMobileAd.OnInterstitialLoaded-=HandleOnInterstitialLoaded;
		GoogleMobileAd.OnInterstitialClosed-=OnInterstitialsClosed;
		GoogleMobileAd.OnInterstitialOpened-=OnInterstitialsOpen;
		GoogleMobileAd.OnInterstitialFailedLoading-=OnInterstitialFailedToLoad;
	}

	void HandleOnInterstitialLoaded ()
	{
	}
	void OnInterstitialsOpen ()
	{	
		
	
	}
	
	void OnInterstitialsClosed ()
	{

	}
	
	void OnInterstitialFailedToLoad ()
	{
	
	}
	#endregion Event Handling

	#region Public Methods

	#endregion Public Methods

	#region Unity Methods
	void Awake ()
	{
		// Only the first instance survives scene loads and runs SDK setup, so setup happens once
		// per app run; later copies are destroyed.
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
			
			//Working when AdMob plugins is added
			if(!GoogleMobileAd.IsInited){
				GoogleMobileAd.Init();
			}
		
			ShowBanner();
			GoogleMobileAd.StartInterstitialAd();
			AppLovinInit();
		} else if (instance != this) {
			Destroy (gameObject);
		}

	}
	void AppLovinInit(){
		AppLovin.InitializeSdk();
		AppLovin.PreloadInterstitial();
		// The plugin delivers its events by message to the GameObject with this name, which
		// reaches onAppLovinEventReceived.
		AppLovin.SetUnityAdListener(gameObject.name);
		LoadAppLovinIncentivizedAd();
	}

	/// <summary>
	/// Events are matched by substring and the first match wins. A reward event carries
	/// pipe-separated fields: REWARDAPPROVEDINFO|10|coins gives amount 10 and currency coins. A
	/// missing or non-numeric field makes the indexing or double.Parse throw.
	/// </summary>
	void onAppLovinEventReceived(string ev){ 
		Debug.Log("onAppLovinEventReceived : "+ ev);

		if(ev.Contains("REWARDAPPROVEDINFO")){
			string[] split = ev.Split('|');
			double amount = double.Parse(split[1]);
			string currency = split[2];
			updateBalance(amount, currency);
		}
		else if(ev.Contains("LOADEDREWARDED")) {
			if(onRewardVideoLoadedEvent != null){
				onRewardVideoLoadedEvent(true); 
			}
			isRewardAdReady = true;
		} else if(ev.Contains("LOADREWARDEDFAILED")) {
			if(onRewardVideoLoadedEvent != null){
				onRewardVideoLoadedEvent(false);
			}
			isRewardAdReady = false;
		} else if(ev.Contains("HIDDENREWARDED")) {
			LoadAppLovinIncentivizedAd();
			isRewardAdReady = false;
			if(onRewardVideoLoadedEvent != null){
				onRewardVideoLoadedEvent(false);
			}		
		}
	}

	/// <summary>
	/// Doubles the level reward. With levelCompletionScore at 100, the total score and saved gold
	/// each rise by 100, and levelCompletionScore becomes 200. GameManager.instance must exist.
	/// </summary>
	void updateBalance(double amount, string currencyName){
		new MobileNativeMessage("Awesome", "Yo have earned the double gold");
		GameManager.instance.gameTotalScore += GameManager.instance.levelCompletionScore;
		PreferenceManager.gold += (long)GameManager.instance.levelCompletionScore;
		GameManager.instance.levelCompletionScore += GameManager.instance.levelCompletionScore; 
	}

	public void ShowAppLovinIncentivizedAd()
	{
		if(AppLovin.IsIncentInterstitialReady())
		{
			AppLovin.ShowRewardedInterstitial();
			Debug.Log("ShowRewardedInterstitial");
		}
		else
		{
			// With no ad ready, the player is told so, sent to MainMenu behind a preloader, and a
			// new ad is requested.
			Debug.Log("No Ads To Show");

			new MobileNativeMessage("Oops", "No Ads to Display");
			
			MNP.ShowPreloader("Loading", "Please Wait");
			Application.LoadLevel("MainMenu");
			LoadAppLovinIncentivizedAd();
		}
	}
	
	private void LoadAppLovinIncentivizedAd()
	{
		AppLovin.LoadRewardedInterstitial();
	}

	int interstitialPlayCount;
	private void ShowAppLovinInterstitial()
	{
		if(AppLovin.HasPreloadedInterstitial()){
			AppLovin.ShowInterstitial();
			Debug.Log("Showing AppLovin Interstitial----------------------------------------------");
		}else{
		}
		AppLovin.PreloadInterstitial();
	}
	
	public void ShowInterstitial()//called after the level is complete
	{
		// After three AdMob interstitials have actually been shown, the next call resets the count
		// and goes to AppLovin. Calls made while AdMob has nothing ready do not advance the count.
		if(interstitialPlayCount == 3){
			interstitialPlayCount = 0;
			ShowAppLovinInterstitial();
			return;
		}
		Debug.Log("ShowInterstitial-------------------");
			if (GoogleMobileAd.IsInterstitialReady) {
				GoogleMobileAd.ShowInterstitialAd();
				interstitialPlayCount ++;
			} else {
				OnInterstitialFailedToLoad();
			}
	}

	public void ShowBanner(){
		
		GoogleMobileAdBanner banner;
		if(registerdBanners.ContainsKey(sceneBannerId)){
			banner = registerdBanners[sceneBannerId];
		}else{
			banner = GoogleMobileAd.CreateAdBanner(anchor, size);
			registerdBanners.Add(sceneBannerId, banner);
		}
		
		// Only a loaded banner that is off screen is shown, so repeated calls change nothing.
		if(banner.IsLoaded && !banner.IsOnScreen){
			banner.Show();
		}
	}
	
	public void HideBanner(){
		if(registerdBanners.ContainsKey(sceneBannerId)){
			GoogleMobileAdBanner banner = registerdBanners[sceneBannerId];
			if(banner.IsLoaded){
				if(banner.IsOnScreen){
					banner.Hide();
				}
			}else{
				banner.ShowOnLoad = false;
			}
		}
	}
	#endregion
}
