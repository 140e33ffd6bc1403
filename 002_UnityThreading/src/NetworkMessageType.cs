/// <summary>
/// The network messages the game's managers listen for.
/// </summary>
public enum NetworkMessageType
{
	SpawnAirdrop,
	LaunchAirdrop
}
