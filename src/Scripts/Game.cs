/// <summary>
/// Keeps the current game state in one static property, which only SetGameState changes.
/// </summary>
public class Game {

	#region Properties
	public static GameState gameState{
		get; private set;
	}
	#endregion Properties

	#region Public Methods
	public static void SetGameState(GameState state){
		gameState = state;
	}
	#endregion Public Methods
}
