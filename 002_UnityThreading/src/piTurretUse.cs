using UnityEngine;

/// <summary>
/// The item a player uses when manning a turret.
/// </summary>
public static class piTurretUse
{
	public const string EVENT_NAME = "turretUse";

	public static GameObject item;

	public static void SetItem(GameObject turret)
	{
		item = turret;
	}
}
