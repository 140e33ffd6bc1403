/// <summary>
/// The teams units belong to.
/// </summary>
public static class Team
{
	public enum Enum
	{
		Neutral,
		Player,
		Enemy
	}

	public static Enum GetTeamEnum(int team)
	{
		return (Enum)team;
	}
}
