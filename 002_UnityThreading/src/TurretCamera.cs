using UnityEngine;

/// <summary>
/// The turret's view camera.
/// </summary>
public class TurretCamera : MonoBehaviour
{
	/// <summary>
	/// What the camera looks from in the normal view.
	/// </summary>
	public Transform NormalViewRefPoint;
}
