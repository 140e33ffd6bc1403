// The host's part of the scene for the environment: an air-drop manager dropping parachutes with
// ammo crates on three points, and a meteor manager raining meteors on a flat terrain.
using UnityEngine;

static class EnvironmentScene
{
	/// <summary>
	/// Stands in for the level's score board: counts the meteors (the colliders, less the
	/// prefab's) once the shower is over.
	/// </summary>
	class MeteorCount : MonoBehaviour
	{
		bool reported;

		void Update()
		{
			if (!reported && Time.time >= 1.9f)
			{
				reported = true;
				Debug.Log("Meteors spawned in the shower: " + (GameObject.FindObjectsOfType(typeof(SphereCollider)).Length - 1));
			}
		}
	}

	public static void Build()
	{
		Prop crate = new GameObject("AmmoCrate").AddComponent<Prop>();
		crate.transform.position = new Vector3(0f, -100f, 0f);
		GameObject parachute = new GameObject("Parachute");
		parachute.SetActive(false);
		AirDrop drop = parachute.AddComponent<AirDrop>();
		drop.speedScale = AnimationCurve.Linear(0f, 1f, 15f, 1f);
		drop.startingAltitude = 15f;
		drop.entityToSpawn = crate;
		drop.instantiateEntityToSpawn = true;

		GameObject airDrops = new GameObject("AirDropManager");
		airDrops.SetActive(false);
		AirDropManager manager = airDrops.AddComponent<AirDropManager>();
		manager.numberOfEntitiesToSpawn = 2;
		manager.initialSpawnDelay = 0.5f;
		manager.spawnDelayWindow = 30f;
		manager.dropSpeed = 15f;
		manager.itemsToDrop = new[] { new AirDropManager.DropItem { entity = drop, probability = 100f, instantiateEntity = true } };
		manager.SpawnPoints = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			manager.SpawnPoints[i] = new GameObject("DropZone").transform;
			manager.SpawnPoints[i].position = new Vector3(-20f + 10f * i, 0f, 20f);
		}
		airDrops.SetActive(true);

		new GameObject("Terrain").AddComponent<Terrain>();
		GameObject meteor = new GameObject("Meteor");
		meteor.AddComponent<SphereCollider>();
		meteor.transform.position = new Vector3(0f, -100f, 0f);
		EntitySpawnManager spawner = new GameObject("MeteorSpawner").AddComponent<EntitySpawnManager>();
		spawner.entityPrefab = meteor;

		GameObject meteors = new GameObject("MeteorManager");
		meteors.SetActive(false);
		MeteorManager shower = meteors.AddComponent<MeteorManager>();
		shower.transform.position = new Vector3(0f, 60f, 0f);
		shower.frequencyMin = 0.2f;
		shower.frequencyMax = 0.5f;
		shower.showerDurationMin = shower.showerDurationMax = 1f;
		shower.spawnAreaSize = 30f;
		shower.targetAreaSize = 10f;
		shower.meteorFrequencyMin = 0.2f;
		shower.meteorFrequencyMax = 0.3f;
		shower.spawnManager = spawner;
		meteors.SetActive(true);

		new GameObject("ScoreBoard").AddComponent<MeteorCount>();
	}
}
