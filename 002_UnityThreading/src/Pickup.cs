/*
 * Runs a collectable pickup. Each frame it advances a lifetime timer, marks the last three seconds
 * for flashing, and tests for the player by briefly swapping its collider's layer mask to the
 * stored player layer. A hit reaches OnSimpleCollision, which marks the pickup collected,
 * dispatches itemCollect, lets the actor take the payload and destroys the entity, as expiry does.
 * Destruction goes through OnCollectionOrExpiration, which fires CollectedEvent and sets the
 * collider mask to 0, and then removes the pickup. A multiplayerExclusive pickup is tested only
 * during a multiplayer game.
 */
using UnityEngine;

/// <summary>
/// Generic pickup class for weapon / power ups.
/// </summary>
[AddComponentMenu("Scripts/Environment/Pickup")]
public class Pickup : Entity
{
	/// <summary>
	/// Enumerates state variables used by this class.
	/// </summary>
	protected enum PickupStateVariables
	{
		Collected = Entity.StateVariables.VariableCount, // bool - "was the item collected?"
		VariableCount // keep as last item in enum
	}
	
	/// <summary>
	/// Payload handed off to player on collection.
	/// </summary>
	public GameObject payload;
	
	/// <summary>
	/// Height offset range for collectable.
	/// </summary>
	public float heightOffset;
	
	/// <summary>
	/// Lifetime of this pickup object - 0 for infinite lifetime.
	/// </summary>
	public float lifeTime;
	
	/// <summary>
	/// Idle particle FX overlay.
	/// </summary>
	public ParticleSystem idleEffect;
	
	/// <summary>
	/// Flash time for visual alpha on destruction.
	/// </summary>
	public float flashTime;
	
	/// <summary>
	/// Flash flicker rate.
	/// </summary>
	public float flashFlickerRate;
	
	/// <summary>
	/// Collected audio.
	/// </summary>
	public AudioObject collectionAudio;
	
	/// <summary>
	/// Delegate for OnCollected event.
	/// </summary>
	public delegate void OnPickupCollected ( GameObject pickupOwner );
	
	/// <summary>
	/// The multiplayer exclusive bit. This is set to true when received
	/// via a network message during a multiplayer game.
	/// </summary>
	[HideInInspector]
	public bool multiplayerExclusive = false;

	/// <summary>
	/// simple collider trigger - this is the collider on the player that will collide with the pick up object. It will 
	/// cause the player to "pick up" the object.
	/// </summary>
	private SimpleColliderBehavior colliderBehaviour;
	
	/// <summary>
	/// player layer - there may be multiple players in multiplayer
	/// </summary>
	private int layerPlayer;
	
	/// <summary>
	/// lifetime timer of the pickup object - runs forever if lifetime is zero
	/// </summary>
	private float lifeTimer;

	/// <summary>
	/// timer of the flash time - speed of the flickering, etc.
	/// </summary>
	private float flashTimer;

	/// <summary>
	/// was this item collected?
	/// </summary>
	private bool collected;
	
	/// <summary>
	/// Network
	/// </summary>
	private Multiplayer multiplayer;
	
	/// <summary>
	/// Effect target controller
	/// </summary>
	protected RendererManager rendererManager;

	/// <summary>
	/// Pickup collected delegate instance.
	/// </summary>
	private OnPickupCollected collectedHandler;

	/// <summary>
	/// Pickup collected event
	/// </summary>
	public event OnPickupCollected CollectedEvent
	{
		add 
		{
			// Adding and removing handlers under a lock on this instance keeps concurrent
			// subscribers from overwriting each other's handlers.
			lock (this)
				collectedHandler += value;
		}
		
		remove 
		{
			lock (this)
				collectedHandler -= value;
        }
	}

	/// <summary>
	/// Sets whether was collected or not
	/// </summary>
	/// <value></value>
	public bool Collected
	{
		set
		{
			collected = value;
		}
	}
	
	/// <summary>
	/// Life timer for pickup.
	/// </summary>
	public float LifeTimeTimer
	{
		set
		{
			// PickupsActive sets this to -1, which delays both expiry and the final flash window
			// by one second.
			lifeTimer = value;
		}
	}

	private void Awake()
	{
		// client-server
		Instantiate();
	}
	
	/// <summary>
	/// Called on instance creation
	/// </summary>
	private void Start()
	{
		colliderBehaviour = gameObject.GetComponent<SimpleColliderBehavior>();
		rendererManager = new RendererManager();
		rendererManager.AddRendererObject(gameObject, true, false);
		
		if ( colliderBehaviour != null )
		{
			// A mask of 1 selects only layer 0. It is moved into layerPlayer and the collider's
			// own mask is cleared, so the collider is tested against that layer only during
			// Update's swap.
			if ( colliderBehaviour.collisionLayerObject == 1 ) // hard hack for gun -> first layermask is the only player layer.
			{
				layerPlayer = colliderBehaviour.collisionLayerObject;
				colliderBehaviour.collisionLayerObject = 0;
			}
		}
	}
	
	/// <summary>
	/// Called when disabled
	/// </summary>
	private void OnDisable()
	{
		flashTimer = 0.0f;
	}
	
	/// <summary>
	/// Called for each rendered frame.
	/// </summary>
	private void Update()
	{
		// only objects that have colliders
		if ( colliderBehaviour != null && collected == false )
		{
			// init timer
			lifeTimer += Time.deltaTime;
			
			// A lifeTime of 0 never expires. Expiry is checked before the collision test, so an
			// expired pickup cannot be collected on the same frame.
			if (lifeTimer >= lifeTime && lifeTime > 0)
			{
				DestroyEntity();
				return;
			}
			
			// add idle flashes for clarity before pickup expires
			if (lifeTime - lifeTimer <= 3.0f)
				flashTimer = Time.time * flashFlickerRate;
			
			// The current mask is saved so it can be restored after the player layer has been
			// tested.
			int layer = colliderBehaviour.collisionLayerObject;
			
			// test collisions
			colliderBehaviour.collisionLayerObject = layerPlayer;
			
			// if pickup is multiplayer, only pick up when multiplayer
			if (
					( multiplayerExclusive && Multiplayer.IsMultiplayerGame() ) ||
					!multiplayerExclusive
			   )
			{
				// When multiplayerExclusive is false the condition always holds. When it is true,
				// the test runs only in a multiplayer game.
				colliderBehaviour.TestCollision();
			}
			colliderBehaviour.collisionLayerObject = layer;
		}
	}
	
	/// <summary>
	/// Called when destroyed
	/// </summary>
	protected override void OnEntityDestroyed()
	{
		// Destruction fires CollectedEvent and clears the collider mask before the base Entity
		// teardown runs.
		OnCollectionOrExpiration();
		base.OnEntityDestroyed();
		StartDestroyFade();
	}
	
	/// <summary>
	/// Collision callback
	/// </summary>
	public void OnSimpleCollision ( SimpleCollision.CollisionInfo info )
	{
		// set flag
		collected = true;
		
		// dispatch event
		EventDispatcher.DispatchEvent("itemCollect");
		
		// The payload is offered only to an Actor on the contacted object.
		if ( payload != null && info.gameObject != null )
		{
			// give item to player
			Actor actor = info.gameObject.GetComponent<Actor>();
			if ( actor != null )
				ActorCollide( actor );
		}
		
		// destroy - will enter "fade to nothingness" mode
		DestroyEntity();
	}
	
	/// <summary>
	/// Actor collision callback
	/// </summary>
	public void ActorCollide ( Actor actor )
	{
		// payload must be set, or this line throws. A payload without a Collectable is ignored.
		Collectable collectable = payload.GetComponent<Collectable>();
		
		// if payload is a collectable...
		if ( collectable != null )
		{
		    collectable.OnCollect( actor );
		}
	}
	
	/// <summary>
	/// Sets the pickup color
	/// </summary>
	public void SetColor(Color color)
	{
		if (rendererManager != null)
			rendererManager.SetColor(color);
	}
	
	/// <summary>
	/// Sets the layer for the pickup and all its children
	/// </summary>
	public void SetLayer(int layer)
	{
		// Only the children that TransformUtils.GetInspectorVisibleChildren returns get the new
		// layer.
		gameObject.layer = layer;
		
		foreach (Transform child in TransformUtils.GetInspectorVisibleChildren(this.transform))
			child.gameObject.layer = layer;
	}
	
	/// <summary>
	/// Call this when the object is picked up or the timer expires.
	/// </summary>
	protected void OnCollectionOrExpiration()
	{
		if (collectedHandler != null)
		    collectedHandler(this.gameObject);

		// disable further collisions
		if (colliderBehaviour != null)
			colliderBehaviour.collisionLayerObject = 0;
	}
}
