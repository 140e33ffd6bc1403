/// <summary>
/// Knows the environment's terrain types.
/// </summary>
public class EnvironmentManager
{
	public enum TerrainType
	{
	}
}
