/// <summary>
/// Keeps the players and the HUD's view of them.
/// </summary>
public class PlayerManager : SingletonMonoBehavior<PlayerManager>
{
	public static byte instantiateOnAccess = 1;

	public bool InputEnabled = true;

	/// <summary>
	/// The entity the HUD shows.
	/// </summary>
	public Entity hudEntity;

	/// <summary>
	/// The first player that is alive.
	/// </summary>
	public Actor FirstValidPlayerActor
	{
		get
		{
			foreach (Player player in FindObjectsOfType(typeof(Player)))
				if (player.isAlive)
					return player;
			return null;
		}
	}

	public void SetEntityHUD(Entity entity)
	{
		hudEntity = entity;
	}
}
