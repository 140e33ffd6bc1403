using UnityEngine;

/// <summary>
/// Applies a performance modification to its owner while active.
/// </summary>
public class ApplyPerformanceModificationBehavior : MonoBehaviour
{
	public PerformanceModification performanceModification;

	public void ActivatePowerUp()
	{
	}
}
