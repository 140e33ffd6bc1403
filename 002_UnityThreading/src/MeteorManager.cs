/*
 * Times meteor showers. A countdown waits a random delay between frequencyMin and frequencyMax,
 * and when it runs out a shower starts with a random duration. StartShower sets the next countdown
 * to the duration plus a fresh delay, so the gap between shower starts covers both, and it can aim
 * at a player picked by hash id. While a shower is on, UpdateShower rolls a per-meteor timer and
 * works out a spawn point around this object. It also picks a target point around the target actor
 * or the spawn point, lifts it to terrain height, and spawns the meteor through spawnManager 100
 * units back along the line to it, facing the target. The shower ends after its duration.
 */
using UnityEngine;

/// <summary>
/// Meteor shower manager - this controls the frequency of meteor air drops.
/// </summary>
[AddComponentMenu("Scripts/Environment/MeteorManager")]
public class MeteorManager : MonoBehaviour
{
	/// <summary>
	/// Meteor shower delay
	/// </summary>
	public float frequencyMin;
	public float frequencyMax;
	
	/// <summary>
	/// Meteor shower duration
	/// </summary>
	public float showerDurationMin;
	public float showerDurationMax;
	
	/// <summary>
	/// Spawn area size
	/// </summary>
	public float spawnAreaSize;
	
	/// <summary>
	/// Target area size
	/// </summary>
	public float targetAreaSize;
	
	/// <summary>
	/// Target player probability
	/// </summary>
	public float targetPlayerProbability;
	
	/// <summary>
	/// Meteor frequency during a shower
	/// </summary>
	public float meteorFrequencyMin;
	public float meteorFrequencyMax;
	
	/// <summary>
	/// Meteor size scaling
	/// </summary>
	public float meteorScaleMin;
	public float meteorScaleMax;
	
	/// <summary>
	/// Spawns the meteors
	/// </summary>
	public EntitySpawnManager spawnManager;
	
	/// <summary>
	/// Current shower timer
	/// </summary>
	private float timer;

	/// <summary>
	/// Current meteor timer
	/// </summary>
	private float meteorTimer;
	
	/// <summary>
	/// Is shower on?
	/// </summary>
	private bool showerOn;
	
	/// <summary>
	/// Time left in the current shower
	/// </summary>
	private float showerTimer;
	
	/// <summary>
	/// Fire behavior
	/// </summary>
	private MeteorFireBehavior fireBehavior;
	
	/// <summary>
	/// Network
	/// </summary>
	private Multiplayer multiplayer;


	private Actor target;
	
	/// <summary>
	/// Called on instance creation
	/// </summary>
	public void Awake()
	{
		// The first shower waits a full random delay.
		timer = Random.Range(frequencyMin, frequencyMax);
		multiplayer = Multiplayer.Instance;
	}
	
	/// <summary>
	/// Updates component every frame
	/// </summary>
	public void Update()
	{
		// update timer
		timer -= Time.deltaTime;
		
		// The timed start passes -1, so it never targets a player.
		if ( timer <= 0.0f && !showerOn )
		{	
			StartShower(Vector3.zero, Random.Range(showerDurationMin, showerDurationMax), -1);
		}
		
		if ( showerOn )
		{	
			UpdateShower();
		}
	}

	public void StartShower(Vector3 offset, float duration, int targetHashId)
	{
		// start shower
		timer = duration + Random.Range(frequencyMin, frequencyMax);
		// Example: a duration of 10 and a delay roll of 30 set timer to 40 seconds until the next
		// shower can start. A meteorTimer of 0 makes the first UpdateShower roll a meteor at once.
		meteorTimer = 0.0f;
		showerOn = true;
		showerTimer = duration;
		
		// target is cleared first. Only a non-negative hash id looks up a player; otherwise the
		// shower aims at random points.
		target = null;
		
		// select a random target - either player's current position or random area
		if (targetHashId >= 0)
			target = multiplayer.GetPlayerInstance(targetHashId, true).GetComponent<Actor>();

	}

	/// <summary>
	/// Updates a particle shower
	/// </summary>
	private void UpdateShower()
	{
		// the shower ends after its duration
		showerTimer -= Time.deltaTime;
		if ( showerTimer < 0.0f )
		{
			showerOn = false;
			return;
		}
		
		// update timer
		meteorTimer -= Time.deltaTime;
		
		if ( meteorTimer <= 0.0f )
		{
			// reset timer
			meteorTimer = Random.Range(meteorFrequencyMin, meteorFrequencyMax);
				
			// spawn location
			Vector3 spawnLoc;
			
			spawnLoc = transform.position;
			// x and z are offset by up to ±spawnAreaSize, while y keeps this object's height.
			spawnLoc.x = spawnLoc.x + Random.Range(-spawnAreaSize, spawnAreaSize);
			spawnLoc.z = spawnLoc.z + Random.Range(-spawnAreaSize, spawnAreaSize);
			
			// target location
			Vector3 targetLoc;
			
			targetLoc = transform.position;
			
			// A target actor centres the target area on itself. Otherwise the area is centred on
			// the random spawn point.
			if (target)
			{
				// offset from target
				targetLoc = target.transform.position;
				targetLoc.x = targetLoc.x + Random.Range(-targetAreaSize, targetAreaSize);
				targetLoc.z = targetLoc.z + Random.Range(-targetAreaSize, targetAreaSize);
			}
			else
			{
				// offset from spawn position
				targetLoc.x = spawnLoc.x + Random.Range(-targetAreaSize, targetAreaSize);
				targetLoc.z = spawnLoc.z + Random.Range(-targetAreaSize, targetAreaSize);
			}
			
			// set position in terms of terrain height
			targetLoc.y = Terrain.activeTerrain.SampleHeight(targetLoc);
			
			// update spawn position based on distance to target
			Vector3 dir = (targetLoc - spawnLoc).normalized;
			// Example: a target 100 units straight below the spawn point gives dir (0, -1, 0), and
			// spawnLoc becomes the point 100 units above the target.
			
			// spawn offfset
			spawnLoc = targetLoc + (dir * -100.0f);
			
			// spawn the meteor, facing the target
			spawnManager.CreateEntityAtLocationDirection(spawnLoc, Quaternion.LookRotation(dir).eulerAngles);
		}
	}
}
