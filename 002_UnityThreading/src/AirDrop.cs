/*
 * Moves a falling drop straight down toward a drop zone stored in the state machine, then hands
 * off to a spawned entity. Update reads the position, drop zone, direction and target velocity
 * from state variables, scales the vertical speed by the speedScale curve at the current distance,
 * and writes the distance and velocity back. LateUpdate then applies that velocity to the
 * transform. When the drop's y reaches the zone's y, it stops at the zone, sets ReachedDropZone,
 * creates or reuses the entity, places it and registers for its destruction, then destroys itself
 * with a fade.
 */
using UnityEngine;

/// <summary>
/// Air drops are parachutes that fall from the sky down to a drop zone, spawning
/// a new entity when it reaches the drop zone.
/// </summary>
[AddComponentMenu("Scripts/Environment/AirDrop")]
public class AirDrop : Entity
{
	/// <summary>
	/// Speed scaling curve - based on distance to drop zone.
	/// </summary>
	public AnimationCurve speedScale;
	
	/// <summary>
	/// Starting altitude for air drop.
	/// </summary>
	public float startingAltitude;
	
	/// <summary>
	/// Particle system FX for the ground drop zone.
	/// </summary>
	public ParticleSystem groundEffect;
	
	/// <summary>
	/// Entity to spawn when the drop has reached its destination.
	/// </summary>
	public Entity entityToSpawn;
	
	/// <summary>
	/// The serialized value of entityToSpawn's InstantiateOnAccess field,
	/// to be applied when spawning the entity.
	/// </summary>
	[HideInInspector]
	public bool instantiateEntityToSpawn;
	
	/// <summary>
	/// The singular instance of entityToSpawn when/if it is created.
	/// </summary>
	protected Entity spawnedEntity = null;

	/// <summary>
	/// Enumerates state variables used by this class.
	/// </summary>
	protected enum AirDropStateVariables
	{
		/// <summary>
		/// These indices share one state variable table with StateMachineStateVaribles, so their
		/// values must not collide with that enum's entries.
		/// </summary>
		DistanceToDropZone = Entity.StateVariables.VariableCount, // float
		ReachedDropZone, // bool
		VariableCount // keep as last item in enum
	}
	
	/// <summary>
	/// Per frame update
	/// </summary>
	private void Update ()
	{
		// Once the timer reaches maxLifeTime, Update stops recomputing velocity and spawning.
		// LateUpdate keeps applying the last stored velocity.
		if ( prevStateMachineTime >= maxLifeTime )
			return;
			
		// get info from state machine
		Vector3 dropPos = GetPosition();
		Vector3 dropZone = (Vector3)GetStateVariable((int)StateMachineStateVaribles.DropZone, typeof(Vector3));
		Vector3 dropDirection = (Vector3)GetStateVariable((int)StateMachineStateVaribles.Direction, typeof(Vector3));
		Vector3 targetVelocity = (Vector3)GetStateVariable((int)StateMachineStateVaribles.Velocity, typeof(Vector3));
		float distanceToDropZone = (float)GetStateVariable((int)AirDropStateVariables.DistanceToDropZone, typeof(float));
		bool reachedDropZone = (bool)GetStateVariable((int)AirDropStateVariables.ReachedDropZone, typeof(bool));
		
		// Only y is ever assigned, so x and z stay zero and the drop falls vertically even though
		// a Direction is stored.
		Vector3 velocity = Vector3.zero;
		
		// reached drop zone?
		if ( dropPos.y <= dropZone.y && !reachedDropZone )
		{
			// finish drop: it stays at the zone
			dropPos.y = dropZone.y;
			transform.position = dropPos;
			
			// Setting ReachedDropZone before spawning keeps a later frame from spawning a second
			// entity for this drop.
			SetStateVariable((int)StateMachineStateVaribles.DropPosition, dropPos);
			SetStateVariable((int)StateMachineStateVaribles.Velocity, velocity);
			SetStateVariable((int)AirDropStateVariables.ReachedDropZone, true);
			
			// spawn entity
			if ( entityToSpawn != null )
			{
				// The flag is cleared after one instance is made, so a drop creates at most one
				// instance and never moves the prefab itself.
				if ( instantiateEntityToSpawn )
				{
					// entityToSpawn represents the prefab representation of the object spawned.
					// need to create an instance out of it and destroy the prefab.
					GameObject entityObj = InstantiateUtility.Instantiate(entityToSpawn.gameObject) as GameObject;
					spawnedEntity = entityObj.GetComponent<Entity>();
					
					// dont want to destroy the prefab itself.
					instantiateEntityToSpawn = false;
				}
				else
				{
					// the serialized entityToSpawn value represents a single entity.
					// no more prefab representations are used.
					spawnedEntity = entityToSpawn;
				}
				
				// spawn at drop zone in the direction of the air drop
				SetPositionDirection(spawnedEntity, dropPos, dropDirection);
				
				// if this air launch entity has an associated state machine,
				// register for the destroyed event to clear the reference when it is destroyed
				StateMachine sm = spawnedEntity.gameObject.GetComponent<StateMachine>();
				// The registration lets OnSpawnedEntityRemoved clear spawnedEntity when that
				// entity is destroyed, so no reference to a dead object is kept.
				if ( sm != null )
					sm.RegisterEvent(StateMachine.Event.EntityDestroyed, OnSpawnedEntityRemoved);
			}
			
			// destroy myself
			DestroyEntity();
			return;
		}
		
		// update air drop position
		// air drops move straight down
		distanceToDropZone = (dropZone - dropPos).magnitude;
		
		// scale velocity amount
		velocity.y = targetVelocity.y * speedScale.Evaluate(distanceToDropZone);
		
		// Example: a targetVelocity.y of -20 and a curve value of 0.5 at the current distance give
		// a velocity.y of -10. The sign comes from targetVelocity.y, so it has to be negative for
		// a drop that starts above the zone.
		SetStateVariable((int)AirDropStateVariables.DistanceToDropZone, distanceToDropZone);
		SetStateVariable((int)StateMachineStateVaribles.Velocity, velocity);
	}

	/// <summary>
	/// Updates the position prior to rendering
	/// </summary>
	private void LateUpdate ()
	{
		// Movement runs in LateUpdate so it uses the velocity that Update stored this frame.
		UpdatePosition();
	}

	/// <summary>
	/// Called when the object is re-enabled
	/// </summary>
	private void OnEnable ()
	{
		// Resetting the timer lets a re-enabled drop pass the lifetime check in Update again.
		prevStateMachineTime = 0.0f;
	}

	/// <summary>
	/// Removes the entity
	/// </summary>
	public override void RemoveEntity ()
	{
		// Removal goes through DestroyEntity, so a removed drop fades out the same way as one that
		// landed.
		DestroyEntity();
	}

	/// <summary>
	/// Destroy the entity
	/// </summary>
	public override void DestroyEntity ()
	{
		// Base teardown runs before the fade starts.
		base.DestroyEntity();
		
		// fade out
		StartDestroyFade();
	}
	
	/// <summary>
	/// Updates the entity's position
	/// </summary>
	protected void UpdatePosition ()
	{
		// get state data
		Vector3 velocity = (Vector3)GetStateVariable((int)StateMachineStateVaribles.Velocity, typeof(Vector3));
		
		// Example: at 60 frames per second a velocity of (0, -10, 0) lowers the position by about
		// 0.17 units per frame.
		Vector3 dropPos = GetPosition();
		
		// blend positions based on velocity
		dropPos += (velocity * Time.deltaTime);
		
		// finally set entity's position
		transform.position = dropPos;
	}

	/// <summary>
	/// Called when spawned entity is removed
	/// </summary>
	protected void OnSpawnedEntityRemoved ( GameObject entityOwner )
	{
		// The owner check ignores events from any other entity. The handler unregisters itself
		// before it drops the reference.
		if ( spawnedEntity != null && entityOwner == spawnedEntity.gameObject )
		{
			StateMachine sm = spawnedEntity.gameObject.GetComponent<StateMachine>();
			if ( sm != null )
				sm.UnregisterEvent(StateMachine.Event.EntityDestroyed, OnSpawnedEntityRemoved);
		
			spawnedEntity = null;
		}
	}
}
