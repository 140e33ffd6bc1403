/// <summary>
/// An enemy actor.
/// </summary>
public class Enemy : Actor
{
	/// <summary>
	/// The states every enemy's machine has.
	/// </summary>
	public enum BaseState
	{
		Idle,
		Exploding
	}

	/// <summary>
	/// The nav-mesh layer enemies walk on, and the ledge height they take.
	/// </summary>
	public static string ActiveLayer;
	public static string CurrentLedge;

	public static void SetActiveLayer(string layer)
	{
		ActiveLayer = layer;
	}
}
