/// <summary>
/// The level's phases: Init while the tips hold play, then PlayingGame, then GameOver after a win
/// or loss.
/// </summary>
public enum GameState {
	Init,
	PlayingGame,
	GameOver
}
