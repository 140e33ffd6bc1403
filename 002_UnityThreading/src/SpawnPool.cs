using UnityEngine;

/// <summary>
/// A pool of spawned objects.
/// </summary>
public static class SpawnPool
{
	public static void Destroy(Transform spawned)
	{
		SpawnPoolManager.Instance.Despawn(spawned.gameObject, true, false);
	}
}
