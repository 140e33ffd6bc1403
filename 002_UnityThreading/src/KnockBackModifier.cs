using UnityEngine;

/// <summary>
/// Scales the knock-backs players take.
/// </summary>
public class KnockBackModifier
{
	private static KnockBackModifier instance;

	public float scale = 1.0f;

	public static KnockBackModifier Instance
	{
		get
		{
			if (instance == null)
				instance = new KnockBackModifier();
			return instance;
		}
	}

	public PhysicsCall ModifyPhysicsCall(PhysicsCall physicsCall, GameObject source)
	{
		physicsCall.velocity *= scale;
		return physicsCall;
	}
}
