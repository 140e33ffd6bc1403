/*
 * Holds a performance modification; OnCollect has no effect.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Environment/PowerUp")]
public class PowerUp : MonoBehaviour
{
	public PerformanceModification performanceModifications;
	
	public void OnCollect(Actor actor)
	{
	}
}
