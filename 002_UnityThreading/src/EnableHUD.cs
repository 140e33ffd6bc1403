/*
 * Spawn sequence component with only a per-frame Update hook.
 */
using UnityEngine;

[AddComponentMenu("Scripts/SpawnSequence/EnableHUD")]
public class EnableHUD : MonoBehaviour
{
	private void Update()
	{
	}
}
