/// <summary>
/// The state of the running game.
/// </summary>
public static class Game
{
	public static bool MultiplayerActive
	{
		get { return Multiplayer.IsMultiplayerGame(); }
	}
}
