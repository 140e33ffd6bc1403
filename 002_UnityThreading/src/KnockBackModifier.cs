using UnityEngine;

/// <summary>
/// Scales the knock-backs players take.
/// </summary>
public class KnockBackModifier : SingletonClass<KnockBackModifier>
{
	public float scale = 1.0f;

	public PhysicsCall ModifyPhysicsCall(PhysicsCall physicsCall, GameObject source)
	{
		physicsCall.velocity *= scale;
		return physicsCall;
	}
}
