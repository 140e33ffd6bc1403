using UnityEngine;

/// <summary>
/// Terrain component for environments.
/// </summary>
[AddComponentMenu("Scripts/Environment/EnvironmentTerrain")]
public class EnvironmentTerrain : MonoBehaviour
{
	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Awake()
	{
	}
}
