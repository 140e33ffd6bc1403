/// <summary>
/// Tracks the player's progress through the caravan of missions.
/// </summary>
public class CaravanManager
{
	private static CaravanManager instance;

	public bool newPlayer;

	public static CaravanManager Instance
	{
		get
		{
			if (instance == null)
				instance = new CaravanManager();
			return instance;
		}
	}
}
