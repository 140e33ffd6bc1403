using UnityEngine;

/// <summary>
/// The damage one hit carries; a component of whatever deals it.
/// </summary>
public class DamagePayload : MonoBehaviour
{
	public enum ActionType
	{
		Direct,
		EnteredTrigger
	}

	public float damage;
	public bool causesGib;
	public ShieldRingLayerType shotableBarrierType;
	public Vector3 impulse;
	public float damageModifiers = 1.0f;
	public ActionType actionType;

	public DamagePayload()
	{
	}

	public DamagePayload(DamagePayload other)
	{
		damage = other.damage;
		causesGib = other.causesGib;
		shotableBarrierType = other.shotableBarrierType;
		impulse = other.impulse;
		damageModifiers = other.damageModifiers;
		actionType = other.actionType;
	}

	/// <summary>
	/// A copy of this hit, dealt directly, with another amount of damage.
	/// </summary>
	public DamagePayload DuplicateWithNewDamage(float newDamage)
	{
		DirectDamageSource copy = new DirectDamageSource(this);
		copy.damage = newDamage;
		return copy;
	}
}
