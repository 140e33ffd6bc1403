using UnityEngine;

/// <summary>
/// Hears what happens to the game's actors.
/// </summary>
public class GameManager : SingletonMonoBehavior<GameManager>
{
	public static byte instantiateOnAccess = 1;

	/// <summary>
	/// The colour of each team's units.
	/// </summary>
	public class TeamColors
	{
		public Color neutral = Color.white;
		public Color player = Color.cyan;
		public Color enemy = Color.red;

		public Color GetUnitColor(Team.Enum team)
		{
			return team == Team.Enum.Player ? player : team == Team.Enum.Enemy ? enemy : neutral;
		}
	}

	public TeamColors TeamManager = new TeamColors();

	public int vehiclesDestroyed;
	public int actorsDamaged;

	public void NotifyActorVehicleDestroyed(Actor vehicle, bool destroyed)
	{
		vehiclesDestroyed++;
	}

	public void NotifyActorTakeDamage(Actor actor)
	{
		actorsDamaged++;
	}
}
