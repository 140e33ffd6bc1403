using UnityEngine;

/// <summary>
/// Base of every weapon behaviour: its owner, timing, heat, damage hooks and the calls that start
/// and stop an attack.
/// </summary>
public class AttackBehaviorInterface : StateBehavior
{
	/// <summary>
	/// The object that attacks: the actor this weapon belongs to.
	/// </summary>
	[HideInInspector]
	public GameObject owner;

	/// <summary>
	/// Seconds between attacks, and the time left until the next one.
	/// </summary>
	public float attackRate;
	protected float attackTimer;

	public GameObject projPrefab;

	[HideInInspector]
	public bool overHeat;

	[HideInInspector]
	public bool harmless;

	[HideInInspector]
	public PlayerSendMultiplayerStats gunStatsComponent;

	protected PerformanceModificationAggregator modAggregator;

	protected ShieldRingLayerType shieldRingLayer;

	public virtual TargetingBehaviorInterface TargetingInterface { get; set; }

	public virtual void StartAttacking()
	{
	}

	/// <summary>
	/// A weapon that aims by itself attacks as with StartAttacking().
	/// </summary>
	public virtual void StartAttacking(Vector3 direction)
	{
		StartAttacking();
	}

	public virtual void StopAttacking()
	{
	}

	/// <summary>
	/// Called each frame while the weapon is not attacking.
	/// </summary>
	public virtual void InactiveUpdate()
	{
	}

	/// <summary>
	/// Finds the actor this weapon belongs to, unless it was handed one, and its modifiers.
	/// </summary>
	public virtual void FindOwner()
	{
		if (owner == null)
			owner = gameObject.FindOwningComponent<Actor>().gameObject;

		modAggregator = owner.GetComponent<PerformanceModificationAggregator>();
	}

	/// <summary>
	/// Deals this weapon's hit (the DamagePayload beside it) to the entity at the contact point;
	/// true when the hit landed, and then it is counted as SimulateDamage counts it.
	/// </summary>
	protected bool ApplyDamage(Entity target, Vector3 contactPoint)
	{
		DamagePayload damage = GetComponent<DamagePayload>();
		if (target == null || damage == null)
			return false;

		bool attackLanded = target.EntityDamage.attackReported((DirectDamageSource)damage.DuplicateWithNewDamage(damage.damage));
		if (attackLanded)
			SimulateDamage();
		return attackLanded;
	}

	/// <summary>
	/// A hit that deals no damage: only counted in the weapon's stats.
	/// </summary>
	protected void SimulateDamage()
	{
		if (gunStatsComponent != null)
			gunStatsComponent.DamageStat.IncrementShotHit();
	}
}
