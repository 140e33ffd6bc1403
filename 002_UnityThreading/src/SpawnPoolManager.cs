using UnityEngine;

/// <summary>
/// Spawns pooled copies of prefabs.
/// </summary>
public class SpawnPoolManager : SingletonMonoBehavior<SpawnPoolManager>
{
	public static byte instantiateOnAccess = 1;

	public GameObject AttemptSpawn(GameObject prefab, Vector3 position, Vector3 eulerAngles)
	{
		return AttemptSpawn(prefab, position, Quaternion.Euler(eulerAngles));
	}

	public GameObject AttemptSpawn(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		GameObject spawned = (GameObject)Instantiate(prefab);
		spawned.transform.position = position;
		spawned.transform.rotation = rotation;
		return spawned;
	}

	/// <summary>
	/// pulledFromPool says whether the copy was reused rather than made.
	/// </summary>
	public GameObject AttemptSpawn(GameObject prefab, Vector3 position, Quaternion rotation, bool activate, ref bool pulledFromPool)
	{
		pulledFromPool = false;
		GameObject spawned = AttemptSpawn(prefab, position, rotation);
		spawned.SetActive(activate);
		return spawned;
	}

	public GameObject SpawnFirstForced(GameObject prefab, Vector3 position, Vector3 eulerAngles)
	{
		return AttemptSpawn(prefab, position, eulerAngles);
	}

	public void Despawn(GameObject spawned, bool deactivate, bool immediate)
	{
		Destroy(spawned);
	}

	public void WipeAll()
	{
	}
}
