using UnityEngine;

/// <summary>
/// The gameplay camera: points at the player, or through a turret.
/// </summary>
public class GameplayCameraController : GameplayCamera
{
	public bool IsTurretView;
	public float TurretPanScaleFactor = 1.0f;
	public Transform cameraTarget;

	public override Camera CameraComponent
	{
		get { return GetComponent<Camera>(); }
	}

	protected override void Initialize()
	{
	}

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
