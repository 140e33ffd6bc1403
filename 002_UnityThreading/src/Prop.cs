using UnityEngine;

/// <summary>
/// Base monobehavior class for interactable environment props - stuff like the RVs on the run, for example.
/// </summary>
[AddComponentMenu("Scripts/Environment/Prop")]
public class Prop : Entity
{
	/// <summary>
	/// Awake is called when the script instance is being loaded.
	/// </summary>
	private void Awake()
	{
		// client-server
		Instantiate();
	}
	
	/// <summary>
	/// Simple collision
	/// </summary>
	public virtual void OnSimpleCollision(SimpleCollision.CollisionInfo info)
	{
		// blank
	}
}
