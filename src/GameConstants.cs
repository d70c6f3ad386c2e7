/// <summary>
/// Values kept for the whole run of the game.
/// </summary>
public static class GameConstants
{
	public static bool soomlaInit;
}
