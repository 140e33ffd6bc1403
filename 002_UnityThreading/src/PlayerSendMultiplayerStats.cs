using UnityEngine;

/// <summary>
/// Counts a player's shots and hits for the multiplayer statistics.
/// </summary>
public class PlayerSendMultiplayerStats : MonoBehaviour
{
	public class Stat
	{
		public int shotsMade;
		public int shotsHit;
		public int attacksSucceeded;

		public void IncrementShotMade()
		{
			shotsMade++;
		}

		public void IncrementShotHit()
		{
			shotsHit++;
		}

		public void IncrementAttackSucceeded()
		{
			attacksSucceeded++;
		}
	}

	public Stat DamageStat = new Stat();
}
