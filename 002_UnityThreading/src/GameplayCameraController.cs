using UnityEngine;

/// <summary>
/// Points the gameplay camera: at the player, or through a turret.
/// </summary>
public class GameplayCameraController : MonoBehaviour
{
	public bool IsTurretView;
	public float TurretPanScaleFactor = 1.0f;
	public Transform cameraTarget;

	public void ConfigureTurretView(Transform target)
	{
		IsTurretView = true;
		cameraTarget = target;
	}

	public void SnapToCameraTargetConfig()
	{
		if (cameraTarget != null)
			transform.position = cameraTarget.position;
	}
}
