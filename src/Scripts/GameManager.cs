/*
 * Controls one level. Awake registers the singleton and prepares the timer and the saved best
 * time, then either shows tips or starts play. StartGame ticks a per-second countdown.
 * HandleGameOver stops it once, records the best time, credits gold on a win and loads the result
 * screen on top.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	#region Public Fields
	public bool showTips;
	public AudioClip objectiveCompleteAudioClip;

	public AudioClip levelCompleteAudioClip;
	public AudioClip levelFailedAudioClip;
	public UIControls uiControls;
	public GunHanddle gunHandle;
	public FPSController FPSmotor;
	public DG.Tweening.DOTweenPath tweenPath;
	#endregion

	#region Public Fields
	[HideInInspector]
	public AudioSource audioSource;
	[HideInInspector]
	public float remainingTime;
	[HideInInspector]
	public float maxTime;
	[HideInInspector]
	public string formattedTime;	
	[HideInInspector]
	public bool gameOver;
	[HideInInspector]
	public bool gameCompletedSuccessfully;
	[HideInInspector]
	public float levelCompletionScore;
	[HideInInspector]
	public float bonusScore;
	[HideInInspector]
	public float gameTotalScore;
	[HideInInspector]
	public float ghostHunterScore;
	[HideInInspector]
	public float portalScore;
	[HideInInspector]
	public float orbTowerScore;
	#endregion
	
	#region Private Fields
	public string levelID = "Level0";
	[Multiline]
	public string levelMessage =  string.Empty;

	public float gameplayTime = 60;
	float initialGameplayTime =  60;
	public int rewardGold = 100;
	#endregion

	#region Singleton 
	public static GameManager instance = null;
	#endregion

	#region Event Handling
	void Awake(){
		
		if (instance == null) {
			
			instance = this;
			
		} else if (instance != this) {
			
			Destroy (gameObject);
		}

		maxTime = gameplayTime;

		Game.SetGameState(GameState.Init);
		levelCompletionScore = 0;

		initialGameplayTime = gameplayTime;
		// The saved best time starts at the full gameplay time, so any faster win replaces it.
		if(!PlayerPrefs.HasKey(levelID)){
			PlayerPrefs.SetFloat(levelID, initialGameplayTime);
		}

		MNP.HidePreloader();
		
		audioSource = GetComponent<AudioSource>();
		audioSource.ignoreListenerPause = true;
		audioSource.playOnAwake = false;

		if(showTips){
			uiControls.ShowTips(levelMessage);
		}else{
			StartGame ();
		}
	}

	public void StartGame(){
		MouseLock.MouseLocked = true;
		// The first tick runs right away, so a 60-second level shows 59 at once. The countdown
		// does not stop at zero; only HandleGameOver cancels it.
		InvokeRepeating("StartTime", 0, 1);
		Game.SetGameState(GameState.PlayingGame);

	} 

	void StartTime(){
		gameOver = false;
		gameplayTime -= 1;
		
		int minutes = Mathf.FloorToInt(gameplayTime  / 60F);
		// The timer is shown as minutes and seconds: 75 gives 1 and 15, shown as 1:15.
		int seconds = Mathf.FloorToInt(gameplayTime - minutes * 60);
		formattedTime = string.Format("{0:0}:{1:00}", minutes, seconds);
		
		uiControls.UpdateTimer(gameplayTime);
	}

	public void TweenOnUpdate(){

	}

	public void TweenComplete(){
		Debug.Log("Tween Complete");
	}
	
	public void HandleGameOver(bool won){

		// The timer is cancelled before the gameOver check, so a repeated call still stops it. The
		// flag lets the result run only once.
		CancelInvoke("StartTime");
		if(!gameOver){
			Game.SetGameState(GameState.GameOver);
			uiControls.HideGameSceneUI();
			MouseLock.MouseLocked = false;
			gameOver = true;
			gameCompletedSuccessfully = won;
			if(won){

				// This is the time used so far: a start of 60 with 45 left gives 15. Lower times
				// count as better.
				remainingTime = Mathf.Abs(gameplayTime - initialGameplayTime);
				// set the best time
				if (PlayerPrefs.GetFloat(levelID) > remainingTime)
				{
					PlayerPrefs.SetFloat(levelID, remainingTime);
				}
				NGUITools.PlaySound(levelCompleteAudioClip, 1f);
				MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
				levelCompletionScore += rewardGold;
				// The reward is the sum of all scores: a bonus of 50 plus the rewardGold of 100
				// credits 150 gold.
				gameTotalScore = bonusScore + ghostHunterScore + orbTowerScore + portalScore + levelCompletionScore;
				PreferenceManager.gold += (long)gameTotalScore;
			}else{
				NGUITools.PlaySound(levelFailedAudioClip, 1f);
			}

			//Here we will load our new screen where we can display the result of Win or loss
			Application.LoadLevelAdditiveAsync("WinScreen");
		}
	}
	#endregion
}
