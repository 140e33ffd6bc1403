using UnityEngine;

/// <summary>
/// Starting and stopping the shooting interface.
/// </summary>
public partial class StickInputShootController
{
	/// <summary>
	/// Attacks along the direction, marking the stick active.
	/// </summary>
	private void StartAttacking(Vector3 direction)
	{
		SetBool((int)ShootStickStateVariables.StickActive, true);
		if (shootingInterace != null)
			shootingInterace.StartAttacking(direction);
	}

	private void StopAttacking()
	{
		SetBool((int)ShootStickStateVariables.StickActive, false);
		if (shootingInterace != null)
			shootingInterace.StopAttacking();
	}
}
