using UnityEngine;

/// <summary>
/// Spawns copies of its entity prefab.
/// </summary>
public class EntitySpawnManager : MonoBehaviour
{
	public GameObject entityPrefab;
	public int numberOfEntitiesToSpawn = 1;
	public bool spawnOnMessage;

	/// <summary>
	/// Entities spawned go into the layer of this shield ring when placesEntitiesIntoCorrectLayers
	/// is set.
	/// </summary>
	[HideInInspector]
	public ShieldRingLayerType shieldRingLayer;
	[HideInInspector]
	public bool placesEntitiesIntoCorrectLayers;

	protected float currentSpawnDelay;
	protected bool isDestroyed;

	public Object CreateEntityAtLocationDirection(Vector3 location, Vector3 eulerAngles)
	{
		GameObject entity = (GameObject)Instantiate(entityPrefab);
		entity.transform.position = location;
		entity.transform.rotation = Quaternion.Euler(eulerAngles);
		return entity;
	}

	public Object CreateEntityAtCurrentLocation()
	{
		return CreateEntityAtLocationDirection(transform.position, transform.eulerAngles);
	}

	protected virtual void SpawnEntity()
	{
	}

	/// <summary>
	/// Reports a spawning error and stops the caller: the engine logs the exception.
	/// </summary>
	protected void error(string message)
	{
		throw new System.InvalidOperationException(message);
	}
}
