using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sums the performance modifications applied to an actor.
/// </summary>
public class PerformanceModificationAggregator : MonoBehaviour
{
	public PlayerSendMultiplayerStats sendStats;

	private List<PerformanceModification> weaponModifications = new List<PerformanceModification>();

	/// <summary>
	/// The factor the actor's damage is multiplied by.
	/// </summary>
	public float GetDamageModifiers()
	{
		return 1.0f;
	}

	public PerformanceModification AddNewWeaponModification(PerformanceModification modification)
	{
		weaponModifications.Add(modification);
		return modification;
	}

	public PerformanceModification AddNewWeaponModification(int level, EntityStatModifiers statModifiers)
	{
		return AddNewWeaponModification(new PerformanceModification());
	}
}
