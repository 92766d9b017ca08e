/// <summary>
/// The game's mode: a waypoint's message reaches the level only in PLAYING.
/// </summary>
public enum eGameState
{
	MENU,
	PLAYING
}
