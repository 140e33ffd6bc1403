/*
 * Runs a mountable, destructible gun turret through a local TURRETSTATE and a StateController
 * whose states are looked up by name. Start resets health to healthMax and resolves each state
 * name to an index. Update plays the enter, exit or cooldown animation for the current state and
 * adds damage effects as health drops. A player touching the trigger becomes the owner and raises
 * the turret-use event. EnterTurret and ExitTurret switch states, the state callbacks switch the
 * camera and start or stop bullets, wind FX and the fire sound, and ExitTurretFinal restores the
 * camera and the trigger. Bullet hits lower health until the turret explodes.
 */
using UnityEngine;

/// <summary>
/// Turret Controller
/// </summary>
[AddComponentMenu("Scripts/Environment/TurretController")]
public class TurretController : Entity
{
	/// <summary>
	/// Bullet behavior handling firing.
	/// </summary>
	public BulletFireBehavior bulletBehavior;
	
	/// <summary>
	/// Text and turret-related properties
	/// </summary>
	public int textWidth;
	public int textHeight;
	public int textMarginX;
	public int textMarginY;
	
	/// <summary>
	/// Ship movement
	/// </summary>
	public float shipY;
	public float speedY;
	
	/// <summary>
	/// Transform for position player when on the turret.
	/// </summary>
	public Transform brotherSeatPos;
	public Transform shipStartPos;
	public Transform ship;
	
	/// <summary>
	/// Transform position for camera when it is idle or firing turret.
	/// </summary>
	public Transform camLocationIdle;
	public Transform camLocationFiring;
	
	/// <summary>
	/// Animation used for turret.
	/// </summary>
	protected Animation turretAnim;

    /// <summary>
    /// Gameplay camera used in game play scene.
    /// </summary>
    private GameplayCamera gameplayCamera;

    /// <summary>
    /// Script holding the turret camera
    /// </summary>
    private TurretCamera turretCameraScript;

    /// <summary>
    /// Where the camera looks from while the turret is manned.
    /// </summary>
    public Transform cameraTarget;

	/// <summary>
	/// Turret destructable parameters.
	/// </summary>
	public float healthMax;
	/// <summary>
	/// damagePercentages, damagePfx and damageNodes are parallel arrays read at the same index, so
	/// they need equal lengths.
	/// </summary>
	public int[] damagePercentages;
	public GameObject[] damagePfx;
	public Transform[] damageNodes;
	
	/// <summary>
	/// Turret ammo and sounds.
	/// </summary>
	public int ammoCount;
	public AudioObject fireAudio;
	public AudioObject equipAudio;
	public AudioObject stopFiringAudio;
	
	/// <summary>
	/// Time for turret to overheat.
	/// </summary>
	public float overheatTime;
	
	/// <summary>
	/// Time to cool down.
	/// </summary>
	public float cooldownTime;
	
	/// <summary>
	/// Current tmp of the turret barrel.
	/// </summary>
	public float currentTemp;
	
	/// <summary>
	/// Simple collider for player interaction.
	/// </summary>
	public SimpleColliderBehavior triggerCollider;

	/// <summary>
	/// Simple collider for bullet to damage the turret
	/// </summary>
	public SimpleColliderBehavior damageCollider;

	/// <summary>
	/// State machine
	/// </summary>
	public string idleStateName;
	public string enteringStateName;
	public string readyStateName;
	public string shootingStateName;
	public string exitingStateName;
	public string coolDownStateName;
	public string explodingStateName;
	public string destroyedStateName;
	public string ownerEnterStateName;
	public string ownerExitStateName;
	
	/// <summary>
	/// State controller
	/// </summary>
	private StateController stateController;

	/// <summary>
	/// Turret layer for trigger
	/// </summary>
	private int layerPlayer;

	/// <summary>
	/// Turret owner
	/// </summary>
	private Actor owner;

	/// <summary>
	/// Transform for getting back to turret
	/// </summary>
	private Transform turretStart;
	
	/// <summary>
	/// Fire audio instance
	/// </summary>
	private GameObject fireSfxClone;

	/// <summary>
	/// Health of turret
	/// </summary>
	protected float health;
	
	/// <summary>
	/// Occupied flag
	/// </summary>
	private bool isManned;
	
	/// <summary>
	/// State index.
	/// </summary>
	private int idleStateIndex;
	private int enteringStateIndex;
	private int readyStateIndex;
	private int shootingStateIndex;
	private int exitingStateIndex;
	private int coolDownStateIndex;
	private int destroyedStateIndex;
	private int explodingStateIndex;

	/// <summary>
	/// Turret State
	/// </summary>		
	private enum TURRETSTATE
	{
		/// <summary>
		/// The local state drives Update's animations and StopShooting's choice of next state.
		/// EnterTurret, ExitTurret and HandleDamage set the StateController index alongside it.
		/// </summary>
		IDLE,
		ENTERING,
		READY,
		SHOOTING,
		EXITING,
		COOLDOWN,
		EXPLODING,
		DESTROYED
	}
	
	private TURRETSTATE state;
	
	/// <summary>
	/// Dynamic damage.
	/// </summary>
	private GameObject[] damagePfxClones;
	
	/// <summary>
	/// Health
	/// </summary>
	public override float Health
	{
		set
		{
			// Only health is set; UpdateDamagePfx measures it against healthMax.
			health = value;
		}
	}
	
	/// <summary>
	/// Sets whether the turret is occupied
	/// </summary>
	public bool IsManned
	{
		set
		{
			isManned = value;
		}
	}
	
	/// <summary>
	/// Starup
	/// </summary>
	private void Start()
	{
		// init
		// The turret's states run on its own StateController; the trigger answers the player layer.
		stateController = GetComponentInChildren<StateController>();
		layerPlayer = Layers.PlayerOne;
		turretAnim = GetComponent<Animation>();
		state = TURRETSTATE.IDLE;
		// Health starts at healthMax, and damage percentages are measured from that value.
		health = healthMax;
		// Each state name is resolved to an index once, so later transitions assign indices rather
		// than names.
		idleStateIndex = stateController.StateIndex(idleStateName);
		enteringStateIndex = stateController.StateIndex(enteringStateName);
		readyStateIndex = stateController.StateIndex(readyStateName);
		shootingStateIndex = stateController.StateIndex(shootingStateName);
		exitingStateIndex = stateController.StateIndex(exitingStateName);
		coolDownStateIndex = stateController.StateIndex(coolDownStateName);
		destroyedStateIndex = stateController.StateIndex(destroyedStateName);
		explodingStateIndex = stateController.StateIndex(explodingStateName);

        gameplayCamera = GameplayCamera.Instance;

        // A child named ref_turret_camera with a TurretCamera component must exist, or this line
        // throws.
        turretCameraScript = transform.Find("ref_turret_camera").GetComponent<TurretCamera>();
	}
	
	/// <summary>
	/// Called for each rendered frame.
	/// </summary>
	private void Update()
	{
		// play animation based on state
		switch ( state )
		{
		
		// IDLE, SHOOTING and any state not listed here play no animation.
		case TURRETSTATE.IDLE:
			break;
			
		case TURRETSTATE.ENTERING:
            // Play is called every frame while in this state; a clip that is already playing is
            // not rewound.
            turretAnim.Play("turret_enter");
			break;
			
		case TURRETSTATE.SHOOTING:
			break;
			
		case TURRETSTATE.EXITING:
            turretAnim.Play("turret_exit");
			break;
			
		case TURRETSTATE.COOLDOWN:
            turretAnim.Play("turret_cooldown");
			break;
		}
		
		// update damage FX
		UpdateDamagePfx();
	}
	
	/// <summary>
	/// Update dynamic damage particle.
	/// </summary>
	private void UpdateDamagePfx ()
	{
		// With no damage effects configured there is nothing to do.
		if ( damagePfx == null || damagePfx.Length <= 0 )
			return;
			
		// The clone array is sized to match damagePfx on the first call.
		if ( damagePfxClones == null || damagePfxClones.Length <= 0 )
		{
			damagePfxClones = new GameObject[damagePfx.Length];
		}
		
		// enable visible FX
		for ( int index = 0; index < damagePfx.Length; ++index )
		{
			// if the FX at this index has already been cloned, skip
			if ( damagePfxClones[index] != null )
				continue;
			
			// only enable per damage percent
			int targetAmount = damagePercentages[index];
			// damageStep is the truncated percentage of health lost. Example: healthMax 200 and
			// health 150 give (1 - 0.75) × 100 = 25.
			int damageStep = (int)((1.0f - health / healthMax) * 100.0f);
			
			// A single effect shows at any damage. Otherwise index 0 shows while damage is at or
			// below its percentage, and later indices show once damage exceeds theirs. Example:
			// with percentages {20, 50}, full health shows index 0 at once and index 1 appears
			// past 50. A cloned effect is skipped, so shown effects stay.
			if ( (damagePfx.Length == 1) || (index == 0 && damageStep <= targetAmount) || (index > 0 && damageStep > targetAmount) )
			{
				// clone the effects prefab and parent it to the node
				GameObject prefabObject	= InstantiateUtility.Instantiate(damagePfx[index]) as GameObject;
				Transform damageFx		= prefabObject.GetComponent<Transform>();
			
				// Parenting the clone to its node and copying the node's position and rotation
				// makes the effect follow that node.
				damageFx.parent			= damageNodes[index];
				damageFx.position		= damageNodes[index].position;
				damageFx.rotation		= damageNodes[index].rotation;
				
				// also store the instantiated gameobject so that it can be cleanly destroyed
				damagePfxClones[index] = prefabObject;
			}
		}
	}
	
	/// <summary>
	/// Call when this turret should start taking player commands.
	/// </summary>
	public void EnterTurret()
	{
		// set state machine to enter
		stateController.CurrentStateIndex	= enteringStateIndex;
		// ENTERING makes Update play turret_enter; OnEnteringStateComplete later moves the turret
		// to READY.
		state = TURRETSTATE.ENTERING;
	}
	
	/// <summary>
	/// Call when this turret should stop taking player commands.
	/// </summary>
	public void ExitTurret()
	{	
		// go to exiting state
		if ( stateController != null )
		{
			stateController.CurrentStateIndex	= exitingStateIndex;
		}
		
		// EXITING plays turret_exit and also keeps StopShooting from switching to COOLDOWN.
		state = TURRETSTATE.EXITING;
	}
	
	/// <summary>
	/// FInish exiting the turret.
	/// </summary>
	private void ExitTurretFinal()
	{
        // disable and reset turret camera pan speed
        gameplayCamera.GetComponent<GameplayCameraController>().IsTurretView             = false;
        // A factor of 1 restores the default pan scale after the turret view.
        gameplayCamera.GetComponent<GameplayCameraController>().TurretPanScaleFactor     = 1f;

		// IDLE lets the trigger accept a new owner. The trigger's mask is then rebuilt as 2 to the
		// power layerPlayer, so layer 8 gives 256.
		state = TURRETSTATE.IDLE;

		// re-enable collider
		if ( triggerCollider != null )
		{
			// layer for player
			triggerCollider.collisionLayerObject = (int)Mathf.Pow(2, layerPlayer);
		}
		
		owner = null;
	}
	
	/// <summary>
	/// Callback when player collides with this turret collider
	/// </summary>
	public void OnSimpleCollisionEnter(GameObject triggerObject)
	{
		// only trigger if state is idle
		if ( state == TURRETSTATE.IDLE )
		{
			// Only an IDLE turret takes an owner; the use event carries this turret's GameObject
			// through piTurretUse.
			owner = triggerObject.GetComponent<Actor>();
			
			// dispatch event
			piTurretUse.SetItem(this.gameObject);
			EventDispatcher.DispatchEvent(piTurretUse.EVENT_NAME);
		}
	}
	
	/// <summary>
	/// Callback when player moves beyond the range of this turret collider
	/// </summary>
	public void OnSimpleCollisionExit(GameObject triggerObject)
	{
		// only activate while not manned, in the idle state and player has exited collider
		if ( ! isManned )
		{
			// StopShooting runs before owner is cleared, so it can still reach the owner's wind
			// FX, and before IDLE, so its COOLDOWN does not keep the next player out.
			
			// kill any FX fired by the previous occupant
			StopShooting();
			
			state = TURRETSTATE.IDLE;
			
			owner = null;
		}
	}

	/// <summary>
	/// Called when destroyed by player bullets
	/// </summary>
	public void OnSimpleCollision ( SimpleCollision.CollisionInfo info )
	{
		// disable when destroyed
		if ( health <= 0.0f )
		{
			// A turret at or below zero health ignores further hits.
			return;
		}
		
		// player cannot shoot while on turret
		if ( info.gameObject.layer == layerPlayer && isManned )
		{
			// layerPlayer is a layer index here, compared with the contact's layer; hits from it
			// are ignored while the turret is manned.
			return;
		}
		
		// handle damage accordingly
		DamagePayload damage = info.gameObject.GetComponent<DamagePayload>();
		
		// The component's implicit bool conversion means only a contact carrying a DamagePayload
		// deals damage.
		if ( damage )
		{
			HandleDamage(damage.damage);
		}
	}
	
	/// <summary>
	/// Stops the shooting.
	/// </summary>
	public void StopShooting()
	{
		if ( bulletBehavior != null )
		{
			bulletBehavior.StopAttacking();
		}
			
		// shut off player fire FX
		if ( owner != null && owner.characterEffects != null )
		{
			// shut off player's wind FX
			owner.characterEffects.WindFX.emissionRate = 0.0f;

		}
		
		// turn off SFX
		if ( fireSfxClone != null )
		{
			Destroy(fireSfxClone);
			fireSfxClone = null;
		}
		
		if ( stopFiringAudio != null )
		{
			stopFiringAudio.PlayFromEmitter(transform, stopFiringAudio.defaultTriggerId);
		}
		
		// Stopping normally moves to COOLDOWN, whose animation Update plays; during EXITING the
		// exit animation is kept.
		if (state != TURRETSTATE.EXITING)
			state = TURRETSTATE.COOLDOWN;
	}

	/// <summary>
	/// Handles turret damage
	/// </summary>
	public void HandleDamage ( float damage )
	{
		// Example: health 30 and damage 45 leave -15, which sets DESTROYED locally and the
		// exploding index on the state controller.
		health -= damage;

		if ( health <= 0.0f )
		{
			state = TURRETSTATE.DESTROYED;
			
            stateController.CurrentStateIndex    = explodingStateIndex;
		}
	}
	
	/// <summary>
	/// Called when turret leave idle state.
	/// </summary>
	private void OnEnteringStateComplete()
	{
		// switch (abruptly) to turret camera view
		gameplayCamera.GetComponent<GameplayCameraController>().ConfigureTurretView(cameraTarget);
		// The camera is switched and snapped in one step instead of blending toward the turret
		// view.
		gameplayCamera.GetComponent<GameplayCameraController>().SnapToCameraTargetConfig();

        // have the turret camera glue-on to the tutret when rotating
		turretCameraScript.NormalViewRefPoint = transform;

		// READY is reached only through this callback.
		state = TURRETSTATE.READY;
	}
	
	/// <summary>
	/// Called when turret generates projectiles
	/// </summary>
	private void OnShootingStateStart()
	{
		state = TURRETSTATE.SHOOTING;

		if ( bulletBehavior != null )
		{
			bulletBehavior.StartAttacking();
		}

		// turn on player fire damage FX
		if ( owner != null && owner.characterEffects != null )
		{
			// turn on player's wind FX
			owner.characterEffects.WindFX.emissionRate = 12.0f;
			
		}
		
		// turn on SFX
		if ( CheckState(shootingStateName) && stateController != null && fireAudio != null )
		{
			// fireSfxClone keeps the playing sound so StopShooting can destroy it. The sound
			// starts only when the shootingStateName check passes.
			fireSfxClone = fireAudio.PlayFromEmitter(transform, fireAudio.defaultTriggerId);
		}
	}
	
	/// <summary>
	/// Called when turret is done shooting.
	/// </summary>
	private void OnShootingStateComplete()
	{
		// Ending the shooting state uses the same StopShooting as trigger exits.
		StopShooting();
	}
}
