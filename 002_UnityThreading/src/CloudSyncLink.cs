using UnityEngine;

/// <summary>
/// Reports the player's progress to the cloud.
/// </summary>
public static class CloudSyncLink
{
	public static int xpEarned;

	public static void PlayerEarnXPEvent(GameObject player, int xp)
	{
		xpEarned += xp;
	}
}
