using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// A Vehicle is a type of Actor that can be embarked to give the player units control over the Vehicle.
/// </summary>
public class Vehicle : Actor
{
	/// <summary>
	/// Linear acceleration rate in meters/sec/sec.
	/// </summary>
	public float acceleration;

	/// <summary>
	/// Linear deceleration rate in meters/sec/sec.
	/// </summary>
	public float deceleration;

	/// <summary>
	/// Random OnBoard pitch to apply per pickup.
	/// </summary>
	public float speedPitch;

	public DamagePayload movementDamage;

	/// <summary>
	/// Collider to test for interactions along the entry vector.
	/// </summary>
	public SimpleColliderBehavior entryCollider;

	/// <summary>
	/// Designates where to place the operator actor when entering the vehicle
	/// </summary>
	public Transform entryPoint;

	/// <summary>
	/// Whether or not the operator should be oriented to their starting facing direction
	/// </summary>
	public bool orientOperatorToFacing;

	/// <summary>
	/// Simple enumeration of things the operator of the vehicle can do.
	/// It's basically an index into a fixed list of custom actions you can associate with an input.
	/// </summary>
	public enum AuxiliaryAction
	{
		InvalidAction = -1,

		AuxiliaryAction0 = 0,
		AuxiliaryAction1 = 1,
		AuxiliaryAction2 = 2,
		AuxiliaryAction3 = 3,

		/// <summary>
		/// ActionCount equals the number of valid actions (0 to 3). InvalidAction sits outside that
		/// range at -1.
		/// </summary>
		ActionCount = 4,
	}

	[System.Serializable]
	public class AuxiliaryActionTrigger
	{
		public StickInput.InputEvent inputEvent;
		public AuxiliaryAction auxAction;
		public float coolDown;
		public float exclusive;
	}

	public AuxiliaryActionTrigger[] auxActionTriggers;

	/// <summary>
	/// The music that plays when activating the vehicle
	/// </summary>
	public AudioClip musicClip;

	/// <summary>
	/// Previous music clip stored for updating the MusicManager's base music clip
	/// when exiting the vehicle
	/// </summary>
	private AudioClip prevMusicClip;

	/// <summary>
	/// Cached layer for cleanup.
	/// </summary>
	protected int originalLayer;

	/// <summary>
	/// Linear speed of the vehicle.
	/// </summary>
	protected float speedAngular;	

	/// <summary>
	/// Cached payload that's applied when the Operator strikes something.
	/// </summary>
	protected DamagePayload movementDamageActual;

	/// <summary>
	/// Cached reference to the actor currently controlling this vehicle.
	/// </summary>
	protected Actor actorOperator;

	/// <summary>
	/// Current AuxilliaryAction being executed
	/// </summary>
	protected AuxiliaryAction activeAction;

	/// <summary>
	/// Reference to the vehicle's GunManager component
	/// </summary>
	protected GunManager gunManager;

	protected enum VehicleStateVariables
	{
		/// <summary>
		/// Numbering continues after Actor's own variables, as Actor's continues after Entity's.
		/// </summary>
		HasOperatorActor = ActorStateVariables.VariableCount,

		OperatorOnboard,

		AuxiliaryAction,

		VariableCount,
	}

	public override float SpeedAngular
	{
		set
		{
			speedAngular = value;
		}
	}

	public override float SpeedAngularNormalized
	{
		set
		{
			// The normalized value is scaled by moveSpeedMax. For example, 0.5 with a max of 8
			// gives 4.
			speedAngular = moveSpeedMax * value;
		}
	}

	public override float Speed
	{
		set
		{
			agent.speed = value;
		}
	}

	private float currentSpeedMod;

	public FollowTargetMovementController followTargetMovementController;

	/// <summary>
	/// Lifetime duration before destroying this Vehicle (in seconds). Takes negative values as never expiring.
	/// </summary>
	public float lifetimeDuration;

	/// <summary>
	/// We are tracking the lifetime of this Vehicle with a timer. This is the elapsed counter.
	/// </summary>
	private float lifetimeTimer;

	///////////////////////////////////////////////////////////////////////
	///////////////////// Public Unity Interface //////////////////////////
	///////////////////////////////////////////////////////////////////////

	public override void Awake()
	{
		base.Awake();
		// DeactivateTimed starts with a negative time, so it stays idle until someone sets
		// DeactivateTimeSec.
		gameObject.AddComponent<DeactivateTimed>();
		collectable = true;
		scoreValue = 0;
	}

	protected override void Start()
	{
		base.Start();
		entryCollider.CollisionEvent += OnEntrySimpleCollision;
		operableByOperator = true;
		operableByPlayer = true;
		// weapons must not be null here, because Linq Any throws on a null source.
		if(!weapons.Any())
		{
			DebugUtils.LogWarning(this, "No weapons assigned to vehicle");
		}
		containList = false;

		// The timer is only seeded for a positive duration. Zero or negative never expires, since
		// LateUpdate checks the same condition.
		if(lifetimeDuration > 0)
			lifetimeTimer = lifetimeDuration;
	}

	protected override void LateUpdate()
	{
		base.LateUpdate();
        if(isAlive)
        {
            if(followTargetMovementController != null)
            {
                followTargetMovementController.LateUpdate();
            }
            if(lifetimeDuration > 0)
            {
            	lifetimeTimer -= Time.deltaTime;
            	bool expired = (lifetimeTimer <= 0);
            	bool busy = (movementState == MovementState.Onboard || movementState == MovementState.Exiting);
            	// Expiry waits while someone rides or is getting off. The vehicle is then
            	// destroyed on the first LateUpdate after that, because the timer stays at or
            	// below zero.
            	if(expired && !busy)
            	{
	                // Destroy vehicle
	                DestroyEntity();
	                // Notify
	                GameManager.Instance.NotifyActorVehicleDestroyed(this, true);
				}
			}
        }
	}

	/// <summary>
	/// In multiplayer, neutral vehicles start at zero health. Every other case starts at maxHealth.
	/// </summary>
	public override void Init()
	{
		base.Init();
		// bandage code to prevent full health wreckers
		if(Team.GetTeamEnum(this.team) != Team.Enum.Neutral || !Game.MultiplayerActive)
		{
			health = healthMax;
		}
		else
		{
			health = 0;
		}
		movementDamageActual = movementDamage;
		originalLayer = gameObject.layer;

		// Default state to idle
		EntryIdle();

		gunManager = GetComponent<GunManager>();
	}

	public override void RemoveEntity()
	{
		base.RemoveEntity();
	}

	public override void DestroyEntity()
	{
		base.DestroyEntity();
	}

	///////////////////////////////////////////////////////////////////////
	///////////////////////// Public Interface ////////////////////////////
	///////////////////////////////////////////////////////////////////////
	protected override void CacheRenderers()
	{
		foreach( Renderer r in meshRenderers )
		{
			foreach(Material m in r.materials)
			{
				materialList.Add(m);
			}
		}
		foreach( Renderer r in skinnedMeshRenderers )
		{
			foreach(Material m in r.materials)
			{
				materialList.Add(m);
			}
		}
	}

	public override void SetVisibility( bool vis )
	{
		gameObject.SetActiveRecursively( vis );
		
		if (vis && material)
		{
			if (material.HasProperty("_OutlineColor"))
				material.SetColor("_OutlineColor", GameManager.Instance.TeamManager.GetUnitColor(allegiance));
		}
	}

	protected override void SetColor( Color color )
	{
		foreach (Material m in materialList)
		{
			if (m.HasProperty("_OutlineColor"))
				m.SetColor("_OutlineColor", color);
		}
	}

	public override void SetLayer(int layer)
	{
		gameObject.layer = layer;
	}

	public override void RegisterWithHUD()
	{
		PlayerManager.Instance.SetEntityHUD(this);
	}

	public override void UnRegisterWithHUD()
	{
		PlayerManager.Instance.SetEntityHUD(null);
	}

	protected override void UpdateNavAgent( Vector3 move )
	{
		agent.speed = moveSpeed;
		agent.desiredVelocity = move;
	}

	public override void ExecuteOffMeshLink(
		Vector3 destination,
		float speedFixed,
		float speedMultiplier = 1f, 
		OnOffMeshLinkComplete completeDel = null )
	{
	}
	
	public override void ApplyKnockBack( DamagePayload damageInfo )
	{
	}

	/// <summary>
	/// Handle collision event.
	/// </summary>
	public override void OnDamageSimpleCollision(SimpleCollision.CollisionInfo info)
	{
		// Without an operator the vehicle answers FALL_THRU, so the collision passes through it.
		if ( !isAlive )
			return;

		/// If this vehicle doesn't have an operator, it is PASSIVE
		if(actorOperator == null)
		{
			// Send answer back to caller.
			info.response = SimpleCollision.Response.FALL_THRU;
		}
		else
		{
			// The cached payload is reset from the serialized one on every hit.
			movementDamageActual = movementDamage;

			// Am I colliding with the target?
			Actor other = info.actor;

			// Determine if we should attack
			if (CanDamage(other))
			{
				// The payload is copied so that scaling by currentSpeedMod leaves
				// movementDamageActual untouched. The mod is the share of top speed the vehicle is
				// driven at: 10 damage at half speed deals 5.
				DamagePayload payload = new DamagePayload(movementDamageActual);
				currentSpeedMod = speedAngular / moveSpeedMax;
				payload.damage *= currentSpeedMod;
				// Lookup damage based on speed.
				other.HandleDamage(payload, actorOperator);
			}

			// Bounce
			Vector3 bounce = transform.position - info.position;
			// Flattening before normalizing keeps the bounce horizontal, so knockback never lifts
			// the operator.
			bounce.y = 0;
			bounce.Normalize();

			// Guess the forward velocity.
			Vector3 currentVelocity = (transform.rotation * Vector3.forward) * speedAngular * movePower;
			// Construct and apply physics calls on the Operator
			PhysicsCall knockback = new PhysicsCall(900, 2, bounce);
			knockback.IntegrateForces();
			// The knockback is a quarter of the integrated push, divided by movePower, plus the
			// guessed forward velocity.
			knockback.velocity = 0.25f * (knockback.velocity/movePower + currentVelocity );
			knockback.acceleration = -motion.deceleration * bounce;
			knockback.deltaVelocity = (currentVelocity/movePower).magnitude/2;
			
			// Only an operator with PlayerInput has its knockback passed through
			// KnockBackModifier.
			if(actorOperator.GetComponent<PlayerInput>() != null)
			{
				knockback = KnockBackModifier.Instance.ModifyPhysicsCall(knockback, gameObject);
			}
			
			// Send wreck action with the knockback to the actor.
			actorOperator.ApplyPhysics( knockback );

			// Send answer back to caller.
			info.response = SimpleCollision.Response.STOP;
		}
	}

	public void OnEntrySimpleCollision(SimpleCollision.CollisionInfo info) 
	{
		// Only the CONTINUE stage acts. START and END are ignored.
		switch ( info.stage )
		{
			case SimpleCollision.Stage.START:
				break;
			case SimpleCollision.Stage.CONTINUE:
				// Only care about player collision.
				Actor player = info.actor;
			
				// Skip any collisions if the player is dead or the Vehicle is occupied already
				if(player.myAgent == null || player.motion.HighSpeedMoving 
					|| (actorOperator != null && actorOperator != player)
					|| player != PlayerManager.Instance.FirstValidPlayerActor)
					break;

				// Is the operator not me?
				if (actorOperator != player)
				{
					if(player.repairable)
					{
						// Only the local multiplayer player broadcasts the collision. Remote
						// copies apply ActorCollide without sending it again.
						if (player.IsMultiplayer && !player.IsRemote)
							RPCSend("ActorCollide", player.UID);

						ActorCollide( player );
					
						info.response = SimpleCollision.Response.STOP;
					}
				}
				break;
			case SimpleCollision.Stage.END:
				break;
			default:
				break;
		}
	}

	public void SetAllowedCrosshairMovement( bool allowed )
	{
		allowedCrosshairMovement = allowed;
	}

	private bool allowedCrosshairMovement = true;

	/// It's wreckage might be a Wrecker, which should be 
	///  spawned and ridden immediately upon collision.
	public void ActorCollide( Actor actor )
	{
		// Disable this vehicle
		this.gameObject.SetActiveRecursively(false);
		
		// Set the actor as the new operator
		actorOperator = actor;

		// Embark on the Vehicle of this remote player's Actor
		actor.EntryEmbark( this, OnActorOperatorEntryComplete );
	}

	public override void HandleDamage( DamagePayload damage, Actor owner )
	{
		// Check to see if we receive damage from a player unit (we are friendlies)
		Actor attacker = owner;
		// Damage from a player-type attacker may be consumed by CheckMultiplayerDamageHandling. In
		// that case no damage is applied and no notification is sent.
		if (attacker != null)
			if (attacker.type == Type.PLAYER && CheckMultiplayerDamageHandling(attacker, damage))
				return;

		base.HandleDamage( damage, owner );
		GameManager.Instance.NotifyActorTakeDamage(this);
	}

	protected void OnActorOperatorEntryComplete(Actor vehicleOperator)
	{
		// Set the onboard state
		actorOperator = vehicleOperator;
		OnboardStart();
	} 

	/// <summary>
	/// With an operator aboard, the operator is killed instead. The base cleanup and destroyed
	/// notification only run when nobody is riding.
	/// </summary>
	protected override void OnHealthDepleted()
	{
		// Conditionally cleanup based on actorOperator.
		// Call the base if no operator.
		if ( actorOperator == null )
		{
			base.OnHealthDepleted();

			GameManager.Instance.NotifyActorVehicleDestroyed(this, true);
		}
		else
		{
			actorOperator.KillEntity();
		}
	}

	/// Simple input command handler.
	public void OnInputEvent( StickInput.InputEvent eventType, bool isPressed, StickInput input )
	{
		if (!PlayerManager.Instance.InputEnabled || gameOverWaitingForRep)
			return;

		// A remote copy applies the received input directly. The local instance with netID 0
		// applies it only after the server submission reports a valid packet.
		if (isRemote)
		{
			// Only apply state if healthy.
			if (!this.isAlive)
				return;

			switch (eventType)
			{
				// Press
				case StickInput.InputEvent.PRESS:
					OnButtonDown(input.actionButton1);
					break;

				// Release
				case StickInput.InputEvent.RELEASE:
					OnButtonUp(input.actionButton1);
					break;

				default:
					break;
			}
		}
		else if (netID == 0)
		{
			// The event type and button index are sent as single bytes.
			bool packetValid = RPCMultiplayer.Instance.SubmitStateToServer((byte)eventType, (byte)input.actionButton1, isPressed, UID);
			if (packetValid)
			{
				// Only apply state if healthy.
				if (!this.isAlive)
					return;

				switch (eventType)
				{
					// Press
					case StickInput.InputEvent.PRESS:
						OnButtonDown(input.actionButton1);
						break;

					// Release
					case StickInput.InputEvent.RELEASE:
						OnButtonUp(input.actionButton1);
						break;

					default:
						break;
				}
			}
		}
	}

	/// <summary>
	/// AuxiliaryAction1 to 3 press gun buttons 0 to 2. AuxiliaryAction0 falls to the default
	/// branch, which releases all three.
	/// </summary>
	public void SetActiveAction(AuxiliaryAction action)
	{
		activeAction = action;
		switch (action)
		{
			case AuxiliaryAction.AuxiliaryAction1:
				gunManager.OnButtonDown(0);
				break;
			case AuxiliaryAction.AuxiliaryAction2:
				gunManager.OnButtonDown(1);
				break;
			case AuxiliaryAction.AuxiliaryAction3:
				gunManager.OnButtonDown(2);
				break;
			case AuxiliaryAction.InvalidAction:
			case AuxiliaryAction.ActionCount:
			default:
				gunManager.OnButtonUp(0);
				gunManager.OnButtonUp(1);
				gunManager.OnButtonUp(2);
				break;
		}
	}
};
