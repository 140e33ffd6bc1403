/*
 * Holds a minimum and a maximum height offset set in the inspector; the component has no behavior
 * of its own.
 */
using UnityEngine;

/// <summary>
/// Fly zone terrain - used to define either boundaries or heightmap for air drops and other entities.
/// </summary>
[AddComponentMenu("Scripts/Environment/FlyZoneTerrain")]
public class FlyZoneTerrain : MonoBehaviour
{
	/// <summary>
	/// Height offset.
	/// </summary>
	[SerializeField]
	public float heightOffsetMin;
	
	/// <summary>
	/// Max height offset.
	/// </summary>
	[SerializeField]
	public float heightOffsetMax;
	
	private void Awake()
	{
	}
}
