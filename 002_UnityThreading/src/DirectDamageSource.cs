/// <summary>
/// Damage dealt directly, not by a projectile.
/// </summary>
public class DirectDamageSource : DamagePayload
{
	public DirectDamageSource()
	{
	}

	public DirectDamageSource(DamagePayload other) : base(other)
	{
	}

	/// <summary>
	/// The share of the full hit that reaches the target: 1 at the centre of a blast.
	/// </summary>
	public float damageVolume = 1.0f;

	public float DamageModifiers
	{
		get { return damageModifiers; }
		set { damageModifiers = value; }
	}
}
