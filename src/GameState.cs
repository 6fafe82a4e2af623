/*
 * The states the game reports to the ads manager; the ads data names them by their numbers.
 */
public enum GameState
{
	MENU,
	GAME_PLAY,
	LEVEL_COMPLETE,
	LEVEL_FAIL
}
