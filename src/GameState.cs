/// <summary>
/// UIManager and GameManager set these values, and GameManager advances the run only in GamePlay.
/// </summary>
public enum GameState {
	Home,
	GamePlay,
	PauseMenu,
	GameOver,
	CarShop
}
