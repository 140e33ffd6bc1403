using UnityEngine;

/// <summary>
/// A push applied to an actor: a force over a time, and the motion it gives.
/// </summary>
public class PhysicsCall
{
	public float force;
	public float duration;
	public Vector3 direction;
	public Vector3 velocity;
	public Vector3 acceleration;
	public float deltaVelocity;

	public PhysicsCall(float force, float duration, Vector3 direction)
	{
		this.force = force;
		this.duration = duration;
		this.direction = direction;
	}

	/// <summary>
	/// The velocity the force gives over its duration.
	/// </summary>
	public void IntegrateForces()
	{
		velocity = direction * force * duration;
	}
}
