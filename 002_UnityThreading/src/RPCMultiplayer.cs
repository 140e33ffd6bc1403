/// <summary>
/// Sends a player's input to the multiplayer server.
/// </summary>
public class RPCMultiplayer : SingletonClass<RPCMultiplayer>
{
	/// <summary>
	/// True when the state may be applied: always, outside a multiplayer game.
	/// </summary>
	public bool SubmitStateToServer(byte eventType, byte button, bool pressed, int uid)
	{
		return !Multiplayer.IsMultiplayerGame();
	}
}
