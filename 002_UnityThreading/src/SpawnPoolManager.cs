using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns pooled copies of prefabs: a copy despawned goes back to its prefab's pool and is spawned
/// again before a new one is made.
/// </summary>
public class SpawnPoolManager : SingletonMonoBehavior<SpawnPoolManager>
{
	public static byte instantiateOnAccess = 1;

	/// <summary>
	/// The most copies of one prefab out of the pool at once; AttemptSpawn makes no more.
	/// </summary>
	public int maxSpawnedPerPrefab = 100;

	/// <summary>
	/// A prefab's copies: those out, the longest out first, and those back in the pool.
	/// </summary>
	private class Pool
	{
		public List<GameObject> spawned = new List<GameObject>();
		public List<GameObject> despawned = new List<GameObject>();
	}

	private Dictionary<GameObject, Pool> pools = new Dictionary<GameObject, Pool>();

	public GameObject AttemptSpawn(GameObject prefab, Vector3 position, Vector3 eulerAngles)
	{
		return AttemptSpawn(prefab, position, Quaternion.Euler(eulerAngles));
	}

	public GameObject AttemptSpawn(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		bool pulledFromPool = false;
		return AttemptSpawn(prefab, position, rotation, true, ref pulledFromPool);
	}

	/// <summary>
	/// pulledFromPool says whether the copy was reused rather than made. Null when
	/// maxSpawnedPerPrefab copies are already out.
	/// </summary>
	public GameObject AttemptSpawn(GameObject prefab, Vector3 position, Quaternion rotation, bool activate, ref bool pulledFromPool)
	{
		Pool pool = PoolOf(prefab);
		GameObject spawned;

		pulledFromPool = pool.despawned.Count > 0;
		if (pulledFromPool)
		{
			spawned = pool.despawned[pool.despawned.Count - 1];
			pool.despawned.RemoveAt(pool.despawned.Count - 1);
		}
		else if (pool.spawned.Count < maxSpawnedPerPrefab)
		{
			spawned = (GameObject)Instantiate(prefab);
		}
		else
		{
			return null;
		}

		pool.spawned.Add(spawned);
		spawned.transform.position = position;
		spawned.transform.rotation = rotation;
		spawned.SetActive(activate);
		return spawned;
	}

	/// <summary>
	/// Spawns even when the pool is used up, by taking back the copy that has been out longest.
	/// </summary>
	public GameObject SpawnFirstForced(GameObject prefab, Vector3 position, Vector3 eulerAngles)
	{
		GameObject spawned = AttemptSpawn(prefab, position, eulerAngles);
		if (spawned == null)
		{
			Pool pool = PoolOf(prefab);
			spawned = pool.spawned[0];
			pool.spawned.RemoveAt(0);
			pool.spawned.Add(spawned);
			spawned.transform.position = position;
			spawned.transform.rotation = Quaternion.Euler(eulerAngles);
		}
		return spawned;
	}

	/// <summary>
	/// Puts a spawned copy back in its pool; an object the pool did not spawn is destroyed.
	/// </summary>
	public void Despawn(GameObject spawned, bool deactivate, bool immediate)
	{
		foreach (Pool pool in pools.Values)
		{
			if (pool.spawned.Remove(spawned))
			{
				pool.despawned.Add(spawned);
				if (deactivate)
					spawned.SetActive(false);
				return;
			}
		}
		Destroy(spawned);
	}

	/// <summary>
	/// Destroys every copy, out or in the pool.
	/// </summary>
	public void WipeAll()
	{
		foreach (Pool pool in pools.Values)
		{
			foreach (GameObject spawned in pool.spawned)
				Destroy(spawned);
			foreach (GameObject spawned in pool.despawned)
				Destroy(spawned);
		}
		pools.Clear();
	}

	/// <summary>
	/// The prefab's pool, without the copies destroyed elsewhere.
	/// </summary>
	private Pool PoolOf(GameObject prefab)
	{
		Pool pool;
		if (!pools.TryGetValue(prefab, out pool))
		{
			pool = new Pool();
			pools[prefab] = pool;
		}
		pool.spawned.RemoveAll(spawned => spawned == null);
		pool.despawned.RemoveAll(spawned => spawned == null);
		return pool;
	}
}
