/*
 * Checks the level through the real scripts: PreferenceManager's first-launch defaults, tips that
 * hold the game, the countdown and the loss at zero, and the best time and gold paid on a win. It
 * also checks SoundManager's music, sound effects and single instance. Time passes only through
 * Host.Advance. Tests that build a second GameManager or SoundManager clear its instance first.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest {

	[Fact]
	public void FirstLaunchWritesDefaultsAndLaterLaunchesKeepThePlayersChanges() {
		Scene.Activate<PreferenceManager>("PreferenceManager");
		Assert.True(PreferenceManager.isSFXEnabled && PreferenceManager.isMusicEnabled);
		Assert.Equal((0.75f, "Kmh", 1000L, 1, 0.3f), (PreferenceManager.SFXVolume, PreferenceManager.SpeedUnit, PreferenceManager.gold, PreferenceManager.chapterCount, PreferenceManager.sensitivity));

		PreferenceManager.isMusicEnabled = false;
		// Five billion is beyond the int range, so this checks that gold keeps its whole long
		// value through a second activation.
		PreferenceManager.gold = 5000000000L;
		PreferenceManager.sensitivity = 5;
		Scene.Activate<PreferenceManager>("PreferenceManager");
		Assert.False(PreferenceManager.isMusicEnabled);
		Assert.Equal(5000000000L, PreferenceManager.gold);
		// Setting 5 reads back as 1 and setting 0 as 0.3, so sensitivity is held between 0.3 and
		// 1.
		Assert.Equal(1f, PreferenceManager.sensitivity);
		PreferenceManager.sensitivity = 0;
		Assert.Equal(0.3f, PreferenceManager.sensitivity);
	}

	[Fact]
	public void LevelWithTipsStartsWhenTheTipsClose() {
		GameManager game = Scene.Level(true, 60);
		Assert.Equal(game.levelMessage, game.uiControls.tipsLabel.text);
		Assert.True(game.uiControls.tipsPanel.activeSelf);
		// Before any win, the level's stored best time reads as the full gameplay time.
		Assert.Equal(60f, PlayerPrefs.GetFloat(game.levelID));
		Host.Advance(5);
		// Five seconds with the tips open leave the state at Init and the time untouched; the
		// clock starts only at CloseTips.
		Assert.Equal(GameState.Init, Game.gameState);
		Assert.Equal(60f, game.gameplayTime);

		game.uiControls.CloseTips();
		Host.Advance(1);
		Assert.False(game.uiControls.tipsPanel.activeSelf);
		Assert.True(MouseLock.MouseLocked);
		Assert.Equal(GameState.PlayingGame, Game.gameState);
		Assert.Equal("0:59", game.uiControls.timerLabel.text);
	}

	[Fact]
	public void TimerCountsDownAndLosesTheLevelAtZero() {
		PreferenceManager.gold = 1000;
		GameManager game = Scene.Level(false, 70);
		Host.Advance(10);
		// A 70 s level: after 10 s the label reads 1:00, which is 60 s as minutes:seconds, and
		// after 69 s it reads 0:01.
		Assert.Equal("1:00", game.uiControls.timerLabel.text);
		Host.Advance(59);
		Assert.Equal("0:01", game.uiControls.timerLabel.text);

		// Running past zero stops the label at 0:00 and ends the level as lost: the in-game UI
		// hides, the mouse unlocks, LevelFailed plays, WinScreen loads and no gold is paid.
		Host.Advance(5);
		Assert.Equal("0:00", game.uiControls.timerLabel.text);
		Assert.Equal(0f, game.gameplayTime);
		Assert.Equal(GameState.GameOver, Game.gameState);
		Assert.False(game.uiControls.gameSceneUI.activeSelf);
		Assert.False(MouseLock.MouseLocked);
		Assert.Contains("Playing LevelFailed", log.ToString());
		Assert.Equal("WinScreen", Application.loadedLevelName);
		Assert.Equal(1000L, PreferenceManager.gold);
	}

	[Fact]
	public void WonLevelKeepsTheBestTimeAndPaysItsGoldOnce() {
		PreferenceManager.gold = 1000;
		GameManager game = Scene.Level(false, 60);
		game.bonusScore = 5;
		Host.Advance(12);
		game.HandleGameOver(true);
		// The five seconds after the win still leave 48 of 60, so the clock stopped at game over.
		// The stored best time is the 12 s used.
		Host.Advance(5);
		Assert.Equal(48f, game.gameplayTime);
		Assert.Equal(12f, PlayerPrefs.GetFloat(game.levelID));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1_completed"));
		Assert.Contains("Playing LevelComplete", log.ToString());
		// Completion pays 100 and the bonus of 5 raises the total to 105, so gold goes from 1000
		// to 1105.
		Assert.Equal((100f, 105f, 1105L), (game.levelCompletionScore, game.gameTotalScore, PreferenceManager.gold));

		game.HandleGameOver(true);
		Assert.Equal((100f, 1105L), (game.levelCompletionScore, PreferenceManager.gold));

		//A slower win keeps the best time
		GameManager.instance = null;
		game = Scene.Level(false, 60);
		Host.Advance(20);
		game.HandleGameOver(true);
		Assert.Equal(12f, PlayerPrefs.GetFloat(game.levelID));
	}

	[Fact]
	public void MusicPlaysAtStartOnlyWhereEnabled() {
		Scene.Activate<PreferenceManager>("PreferenceManager");
		Assert.True(Scene.Sound().musicSource.isPlaying);

		SoundManager.instance = null;
		PreferenceManager.isMusicEnabled = false;
		SoundManager sound = Scene.Sound();
		Assert.False(sound.musicSource.isPlaying);
		sound.MuteMusic();
		Assert.True(sound.musicSource.mute);
		sound.UnMuteMusic();
		Assert.False(sound.musicSource.mute);
		// UnMuteMusic also starts the music that was off at start.
		Assert.True(sound.musicSource.isPlaying);
	}

	[Fact]
	public void PlaySoundLoadsEachClipOnceAndPlaysItWhileSoundEffectsAreEnabled() {
		Scene.Activate<PreferenceManager>("PreferenceManager");
		SoundManager sound = Scene.Sound();
		sound.PlaySound(AudioClips.LevelComplete);
		AudioClip clip = sound.sfxSource.clip;
		Assert.Equal("LevelComplete", clip.name);
		Assert.True(sound.sfxSource.isPlaying);
		sound.PlaySound(AudioClips.LevelComplete);
		Assert.Same(clip, sound.sfxSource.clip);

		sound.MuteSFX();
		Assert.True(sound.sfxSource.mute);
		sound.UnMuteSFX();
		Assert.False(sound.sfxSource.mute);

		PreferenceManager.isSFXEnabled = false;
		sound.PlaySound(AudioClips.LevelFailed);
		// With sound effects disabled, the clip is not even swapped for LevelFailed.
		Assert.Same(clip, sound.sfxSource.clip);
	}

	[Fact]
	public void SecondInstanceIsDestroyedAndTheFirstStays() {
		SingletonTemplate first = Scene.Activate<SingletonTemplate>("Singleton");
		Scene.Activate<SingletonTemplate>("Copy");
		Assert.Same(first, SingletonTemplate.instance);
		// Find gives null, so the copy's object was destroyed and taken out of the scene.
		Assert.Null(GameObject.Find("Copy"));

		SoundManager sound = Scene.Sound();
		Scene.Sound();
		Assert.Same(sound, SoundManager.instance);
	}
}
