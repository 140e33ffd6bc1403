/*
 * Spawn sequence component with only a per-frame Update hook.
 */
using UnityEngine;

[AddComponentMenu("Scripts/SpawnSequence/DisableHUD")]
public class DisableHUD : MonoBehaviour
{
	private void Update()
	{
	}
}
