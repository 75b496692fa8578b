/*
 * Shows the level's tips, countdown and in-game UI for GameManager. It reaches GameManager only
 * through GameManager.instance, which must be set before these methods run.
 */
using UnityEngine;

public class UIControls : MonoBehaviour {

	#region Public Fields
	public UILabel tipsLabel;
	public UILabel timerLabel;
	public GameObject tipsPanel;
	public GameObject gameSceneUI;
	#endregion

	#region Public Methods
	public void ShowTips(string message){
		tipsLabel.text = message;
		tipsPanel.SetActive(true);
	}

	//Called by the close button of the tips panel
	public void CloseTips(){
		tipsPanel.SetActive(false);
		GameManager.instance.StartGame();
	}

	public void UpdateTimer(float time){
		timerLabel.text = GameManager.instance.formattedTime;
		// The label shows the final time first, then a time of zero or below ends the level as
		// lost.
		if(time <= 0){
			GameManager.instance.HandleGameOver(false);
		}
	}

	public void HideGameSceneUI(){
		gameSceneUI.SetActive(false);
	}
	#endregion Public Methods
}
