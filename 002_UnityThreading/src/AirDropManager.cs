/*
 * Spawns clusters of air drops on a timer and picks a spawn point and a weighted drop item for
 * each one. Update first culls tracked drops whose state machine time has reached their
 * MaxLifeTime, then counts down currentSpawnDelay and calls SpawnEntity when it runs out.
 * SpawnEntity then resets the delay to a random value within spawnDelayWindow. Each item is either
 * instantiated fresh every time, or instantiated once and cloned afterwards through
 * DropItem.entityInstance. The public SpawnEntity overload and LaunchDrop take explicit locations
 * and list indices; OnDestroy unregisters them from the SpawnAirdrop and LaunchAirdrop network
 * events.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Manager for spawning air drops at a specific points.
/// </summary>
[AddComponentMenu("Scripts/Spawning/AirDropManager")]
public partial class AirDropManager : EntitySpawnManager
{
	/// <summary>
	/// Drop item.
	/// </summary>
	[System.Serializable]
	public class DropItem
	{
		public Entity entity;
		/// <summary>
		/// This is compared against a roll from 0 to 100. Items are checked in array order and the
		/// first one whose threshold is at or above the roll drops. With ascending thresholds, each
		/// item's chance is the gap above the previous threshold.
		/// </summary>
		public float probability;
		
		/// <summary>
		/// When true, every drop makes a fresh instance from the prefab. When false, the first
		/// instance is kept in entityInstance and later drops clone it.
		/// </summary>
		public bool instantiateEntity;
		[HideInInspector]
		public Entity entityInstance;
	}
	
	/// <summary>
	/// Spawn point select mode.
	/// </summary>
	public enum SpawnPointSelectMode
	{
		Sequential,
		Random
	}
	
	/// <summary>
	/// Container for variables needed for processing current generating air drops in the system
	/// </summary>
	private class RecentAirDrop
	{
		public StateMachine stateMachine;
		public bool pendingLaunch; // marked to launch at next update
	}
	
	/// <summary>
	/// Entity spawn delay.
	/// </summary>
	public float spawnDelayWindow;
	
	/// <summary>
	/// The initial spawn delay.
	/// </summary>
	public float initialSpawnDelay;
	
	/// <summary>
	/// Spawn points for this manager.
	/// </summary>
	public Transform[] SpawnPoints;
	
	/// <summary>
	/// Spawn point select mode.
	/// </summary>
	public SpawnPointSelectMode spawnPointSelectMode;
	
	/// <summary>
	/// List of items that may drop from air drops.
	/// </summary>
	public DropItem[] itemsToDrop;
	
	/// <summary>
	/// Current spawn point.
	/// </summary>
	private int currentSpawnPoint;

	/// <summary>
	/// LaunchDrop addresses entries by their position in this list, so culling an entry shifts the
	/// index of every entry after it.
	/// </summary>
	private List<RecentAirDrop> recentAirDrops;
	
	/// <summary>
	/// Network
	/// </summary>
	private Multiplayer multiplayer;
	
	/// <summary>
	/// Called when the script is loaded
	/// </summary>
	private void Awake ()
	{
		// init spawn delay
		currentSpawnDelay = Random.Range(0.0f, initialSpawnDelay);
		
		// create list for holding current recent air drops
		recentAirDrops = new List<RecentAirDrop>(SpawnPoints.Length);
	}
	
	/// <summary>
	/// Initialization
	/// </summary>
	private void Start ()
	{
		// OnDestroy skips unregistering while this is still null.
		multiplayer = Multiplayer.Instance;
	}

	/// <summary>
	/// Called for each rendered frame.
	/// </summary>
	private void Update ()
	{
		// cull air drops that have finished their launch
		for ( int index = recentAirDrops.Count - 1; index >= 0; --index )
		{
			// Iterating backwards keeps the remaining indices valid while RemoveAt deletes
			// entries.
			RecentAirDrop drop = recentAirDrops[index];
			// if state machine timer is greater than max life time, then drop is finished
			float maxLifeTime = (float)drop.stateMachine.GetStateVariable(
				(int)AirDrop.StateMachineStateVaribles.MaxLifeTime, typeof(float));
			// A drop is finished when its state machine time reaches the MaxLifeTime stored in its
			// own state variables. Its whole GameObject is then destroyed.
			float stateTime = drop.stateMachine.GetStateMachineTime();
			
			// if air drop is still in progress, skip to next
			if ( stateTime < maxLifeTime )
				continue;
				
			// remove and destroy air drop from list
			recentAirDrops.RemoveAt(index);
			GameObject.Destroy(drop.stateMachine.gameObject);
			drop = null;
		}
		
		// update spawn delay
		if ( currentSpawnDelay > 0.0f )
			currentSpawnDelay -= Time.deltaTime;
		else
			SpawnEntity();
	}

	/// <summary>
	/// Called when destroyed
	/// </summary>
	private void OnDestroy()
	{
		// Unregistering happens only for message-driven spawning in a multiplayer game that has a
		// cached Multiplayer instance.
		if ( spawnOnMessage ) 
		{	
			if ( Multiplayer.IsMultiplayerGame() && multiplayer != null )
			{
				multiplayer.UnregisterNetworkEvent(NetworkMessageType.SpawnAirdrop, SpawnEntity);
				multiplayer.UnregisterNetworkEvent(NetworkMessageType.LaunchAirdrop, LaunchDrop);
			}
		}
	}

	/// <summary>
	/// Spawn a random entity within the list of air drops.
	/// </summary>
	protected override void SpawnEntity ()
	{
		// don't do anything if destroyed or has no drops to spawn
		if ( isDestroyed || itemsToDrop == null || itemsToDrop.Length <= 0 )
			return;

		// Tracks the positions already used in this cluster. It starts as a copy of all spawn
		// points, but only the first i entries are compared, and entry i is overwritten once its
		// point is chosen.
		Vector3[] mySpawnPoints = new Vector3[SpawnPoints.Length];
		for ( int j = 0; j < SpawnPoints.Length; j++ )
		{
			mySpawnPoints[j] = this.SpawnPoints[j].position;
		}

		// spawn a cluster of air drops
		for ( int i = 0; i < numberOfEntitiesToSpawn; i++ )
		{
			// grab a spawn point
			if (SpawnPoints.Length < numberOfEntitiesToSpawn)
			{
				// Reports a cluster larger than the spawn point list, because every drop in a
				// cluster needs a point at least 0.5 units from the others.
				error("SpawnPoints.Length (" + SpawnPoints.Length + ") < numberOfEntitiesToSpawn (" + numberOfEntitiesToSpawn + ".");
			}

			// Once every spawn point lies within 0.5 units of a point already used in this
			// cluster, the cluster ends with the drops placed so far.
			if (System.Array.TrueForAll(SpawnPoints, point => System.Array.FindIndex(mySpawnPoints, 0, i, used => Vector3.Distance(used, point.position) < 0.5f) >= 0))
				break;

			Vector3 spawnLoc;

			bool bFoundSpawnPoint = false;
			// Draws spawn points until one lies at least 0.5 units from every point already used
			// in this cluster. Points closer than that count as the same spot.
			do
			{
				switch ( spawnPointSelectMode )
				{
		
				// The default case falls through to Sequential. Sequential pre-increments, so the
				// first drop uses index 1, not 0, and wraps after the last point: with 3 points
				// the order is 1, 2, 0, 1.
				default:
				case SpawnPointSelectMode.Sequential:
					if ( ++currentSpawnPoint >= SpawnPoints.Length )
						currentSpawnPoint = 0;
						
					break;
					
				case SpawnPointSelectMode.Random:
					// With int arguments, Random.Range excludes the upper bound, so the result is
					// always a valid index from 0 to Length - 1.
					currentSpawnPoint = Random.Range(0, SpawnPoints.Length);
					break;
				}
				
				bFoundSpawnPoint = true;
				
				spawnLoc = SpawnPoints[currentSpawnPoint].position;
				
				for (int j = 0; j < i; j++)
				{
					if (Vector3.Distance(mySpawnPoints[j], spawnLoc) < 0.5f)
					{
						bFoundSpawnPoint = false;
					}
				}

			}
			while (!bFoundSpawnPoint);

			UnityEngine.Debug.Log("spawnLoc:" + spawnLoc);

			// Recording the point puts it off limits for the remaining drops of this cluster.
			mySpawnPoints[i] = spawnLoc;

			// roll for a drop item
			float dropTable = Random.Range(0.0f, 100.0f);
			
			UnityEngine.Debug.Log("dropTable:" + dropTable);
			
			// Example: with probabilities 20, 60 and 100 and a roll of 45, the first item fails
			// (45 > 20) and the second matches, so it drops. A roll above every probability drops
			// nothing for that slot.
			foreach ( DropItem item in itemsToDrop )
			{
				if ( dropTable <= item.probability )
				{
					
					UnityEngine.Debug.LogWarning("entityToDrop: looking for item with probability lower than roll:" + dropTable + " item.probability:" + item.probability);

					
					Entity entityToDrop;
					
					// An instantiate-each-time item always gets a fresh instance. Otherwise a
					// fresh instance is made only while entityInstance is still empty, and later
					// drops clone it.
					if ( item.instantiateEntity || item.entityInstance == null )
					{
						// check associated item hasn't been instantiated already
						if ( item.instantiateEntity && item.entityInstance != null )
							item.entityInstance = null;
						
						// instantiate a new instance of the item as needed
						GameObject dropObj = InstantiateUtility.Instantiate(item.entity.gameObject) as GameObject;
						entityToDrop = dropObj.GetComponent<Entity>();
						
						// Only per-drop instances get a destruction handler; the kept instance
						// used for cloning is never registered.
						if ( item.instantiateEntity )
						{
							// register handler for when dropped item is destroyed
							if ( entityToDrop.gameObject.HasComponent<StateMachine>() )
							{
								StateMachine dropStateMachine = entityToDrop.gameObject.GetComponent<StateMachine>();
								dropStateMachine.RegisterEvent(StateMachine.Event.EntityDestroyed, OnDropItemEntityRemoved);
							}
						}
						else
						{
							// hang onto a reference for later cloning
							item.entityInstance = entityToDrop;
						}
					}
					else
					{
						// clone the existing instance
						GameObject dropObj = InstantiateUtility.Clone(item.entityInstance.gameObject) as GameObject;
						entityToDrop = dropObj.GetComponent<Entity>();
					}
					
					// don't bother if item is invalid
					if ( entityToDrop == null )
						error("Invalid AirDrop item - missing component Entity!");
					
					LaunchAirDrop(spawnLoc, transform.forward, entityToDrop, true);

					// The break stops at the first matching item, so each slot drops at most one
					// entity.
					break;
				}
			}

			// dispatch an incapacitate event
			EventDispatcher.DispatchEvent(AchievementConditionDestroyComplete.EVENT_NAME);
		}
		
		// reset timer
		currentSpawnDelay = Random.Range(0.0f, spawnDelayWindow);
	}
	
	/// <summary>
	/// Spawn an entity at specific spawn location and direction
	/// </summary>
	public void SpawnEntity ( Vector3 spawnLocation, Vector3 spawnDirection, int entityIndex )
	{
		// check that entity index is within range
		if ( entityIndex < 0 || entityIndex >= itemsToDrop.Length )
			error("Invalid entity index supplied to SpawnEntity");
			
		// entityIndex picks the item directly and skips the probability roll. The caller's
		// location and direction are used instead of a spawn point.
		DropItem item = itemsToDrop[entityIndex];
		
		// check that the associated entity prefab is valid
		if ( item.entity == null )
			error("Associated entity in DropItem for index " + entityIndex + " is null");
			
		// spawn the entity
		Entity entity;
		
		// Follows the same fresh-instance-or-clone rule as the timed spawn.
		if ( item.instantiateEntity || item.entityInstance == null )
		{
			// check associated item hasn't been instantiated already
			if ( item.instantiateEntity && item.entityInstance != null )
				item.entityInstance = null;
			
			GameObject entityObject = InstantiateUtility.Instantiate(item.entity.gameObject) as GameObject;
			entity = entityObject.GetComponent<Entity>();
			
			// check for instantiate on access and register owner if needed
			if ( item.instantiateEntity )
			{
				// register handler for when dropped item is destroyed
				if ( entity.gameObject.HasComponent<StateMachine>() )
				{
					StateMachine dropStateMachine = entity.gameObject.GetComponent<StateMachine>();
					dropStateMachine.RegisterEvent(StateMachine.Event.EntityDestroyed, OnDropItemEntityRemoved);
				}
			}
			else
			{
				// hang onto a reference for later cloning
				item.entityInstance = entity;
			}
		}
		else
		{
			// clone the existing instance
			GameObject entityObject = InstantiateUtility.Clone(item.entityInstance.gameObject) as GameObject;
			entity = entityObject.GetComponent<Entity>();
		}
		
		LaunchAirDrop(spawnLocation, spawnDirection, entity, false);
	}
	
	/// <summary>
	/// Launches a drop
	/// </summary>
	public void LaunchDrop ( int dropIndex )
	{
		// dropIndex is a 0-based position in recentAirDrops; an index past the end does nothing.
		// Because of pendingLaunch, a repeated request for the same drop activates its state
		// machine only once.
		int index = 0;
		foreach ( RecentAirDrop drop in recentAirDrops )
		{
			if ( index == dropIndex )
			{
				if ( !drop.pendingLaunch )
				{
					drop.pendingLaunch = true;
					drop.stateMachine.SetActive(true);
				}
				
				break;
			}
			
			++index;
		}
	}
	
	/// <summary>
	/// Called when a dropped item entity is destroyed.
	/// </summary>
	protected void OnDropItemEntityRemoved ( GameObject entityOwner )
	{
		// Removes this handler from each destroyed item's state machine, so it runs once per item.
		if ( entityOwner != null )
		{
			StateMachine dropItemStateMachine = entityOwner.GetComponent<StateMachine>();
			dropItemStateMachine.UnregisterEvent(StateMachine.Event.EntityDestroyed, OnDropItemEntityRemoved);
		}
	}
}
