/// <summary>
/// Tracks the player's progress through the caravan of missions.
/// </summary>
public class CaravanManager : SingletonClass<CaravanManager>
{
	public bool newPlayer;
}
