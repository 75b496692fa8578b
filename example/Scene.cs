// The host's part of a level's scene, as Unity builds it from the scene file: each object made, its fields set
// while it is inactive, then activated through the engine stand-in.
using System;
using UnityEngine;

public static class Scene {

	/// <summary>
	/// Fields are set while the object is inactive, so its Awake, OnEnable and Start, which the
	/// engine's SetActive holds back, already see them. With a null setUp the component keeps its
	/// defaults.
	/// </summary>
	public static T Activate<T>(string name, Action<T> setUp = null) where T : MonoBehaviour {
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(false);
		T component = gameObject.AddComponent<T>();
		setUp?.Invoke(component);
		gameObject.SetActive(true);
		return component;
	}

	public static SoundManager Sound() {
		return Activate<SoundManager>("SoundManager", sound => {
			sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
			sound.musicSource.clip = new AudioClip { name = "Music" };
			sound.sfxSource = sound.gameObject.AddComponent<AudioSource>();
			sound.musicVolume = 0.5f;
			sound.sfxVolume = 0.75f;
		});
	}

	public static GameManager Level(bool showTips, float gameplayTime) {
		// The UI is built active and first, because GameManager's set-up hands it over. The tips
		// panel starts hidden and only ShowTips turns it on.
		UIControls ui = new GameObject("UI Root").AddComponent<UIControls>();
		ui.tipsPanel = new GameObject("Tips Panel");
		ui.tipsPanel.SetActive(false);
		ui.tipsLabel = ui.tipsPanel.AddComponent<UILabel>();
		ui.gameSceneUI = new GameObject("Game Scene UI");
		ui.timerLabel = ui.gameSceneUI.AddComponent<UILabel>();
		return Activate<GameManager>("GameManager", game => {
			// GameManager gets an AudioSource of its own before it wakes.
			game.gameObject.AddComponent<AudioSource>();
			game.uiControls = ui;
			game.showTips = showTips;
			game.levelMessage = "Hunt the ghosts before the time runs out";
			game.gameplayTime = gameplayTime;
			game.objectiveCompleteAudioClip = Clip(AudioClips.ObjectiveComplete);
			game.levelCompleteAudioClip = Clip(AudioClips.LevelComplete);
			game.levelFailedAudioClip = Clip(AudioClips.LevelFailed);
		});
	}

	static AudioClip Clip(AudioClips clipName) {
		// Gives null when no file of that name lies under Resources/Sounds beside the program.
		return (AudioClip)Resources.Load("Sounds/" + clipName);
	}
}
