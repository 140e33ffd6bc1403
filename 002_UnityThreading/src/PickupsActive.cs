/*
 * Once, at start, sets the life timer of every Pickup already in the scene to -1, which gives each
 * one an extra second before it expires or starts its final flash. Update only cycles queryTimer,
 * refilling it with queryDelay whenever it runs out.
 */
using UnityEngine;

/// <summary>
/// Marks pickups already present in the scene.
/// </summary>
public class PickupsActive : MonoBehaviour
{
	
	/// <summary>
	/// Query delay.
	/// </summary>
	public float queryDelay;
	
	/// <summary>
	/// Query timer.
	/// </summary>
	private float queryTimer;

	/// <summary>
	/// Execute this method shortly after instantiation of obj to set pickups "pre-existing" flag,
	/// to disable the countdown FX.
	/// </summary>
	private void Start()
	{
		foreach ( Pickup pickup in Object.FindObjectsOfType(typeof(Pickup)) )
			pickup.LifeTimeTimer = -1;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update()
	{
		queryTimer -= Time.deltaTime;
		
		// query delay
		if ( queryTimer <= 0.0f )
		{
			queryTimer = queryDelay;
		}
	}
}
