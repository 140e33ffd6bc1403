/// <summary>
/// Sends a player's input to the multiplayer server.
/// </summary>
public class RPCMultiplayer
{
	private static RPCMultiplayer instance;

	public static RPCMultiplayer Instance
	{
		get
		{
			if (instance == null)
				instance = new RPCMultiplayer();
			return instance;
		}
	}

	/// <summary>
	/// True when the state may be applied: always, outside a multiplayer game.
	/// </summary>
	public bool SubmitStateToServer(byte eventType, byte button, bool pressed, int uid)
	{
		return !Multiplayer.IsMultiplayerGame();
	}
}
