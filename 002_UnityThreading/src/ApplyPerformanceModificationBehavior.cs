using UnityEngine;

/// <summary>
/// Applies a performance modification to its owner while active.
/// </summary>
public class ApplyPerformanceModificationBehavior : MonoBehaviour
{
	public PerformanceModification performanceModification;

	/// <summary>
	/// Starts the modification's timer at its full duration; it runs down while this is active.
	/// </summary>
	public void ActivatePowerUp()
	{
		performanceModification.DurationTimer = performanceModification.DurationSecs;
	}

	void Update()
	{
		if (performanceModification != null && performanceModification.DurationTimer > 0)
			performanceModification.DurationTimer -= Time.deltaTime;
	}
}
