using UnityEngine;

public class Actor:Entity
{
	/// <summary>
	/// Declared const, so they can serve as switch case labels. Their values are copied into every
	/// place that uses them.
	/// </summary>
	public const int EventId_KillAllEnemies = 2033048419;
	public const int EventId_KillAllActors = 634092609;

	public float speedMaxAngular;
	public int multiplayerIndex;
	public int multiplayerHashId;

	// Cache off how big we are the world (for movement prediction)
	public OffMeshLinkBehavior.OffMeshLinkSizeCatgeory offMeshLinkSizeCatgeory;

	public float healthMax;

	public SimpleColliderBehavior damageCollider;

	public float XP;
	public float softCurrency;
	public float score;
	
	public float flashTime;
	public float flashFlickerRate;
	protected float flashTimer;	// Temp used...till Stuns make more sense...

	public float stunTimer;		// Temp used...till Stuns make more sense...

	public ParticleSystem criticalHitEffect;
	
	public EntityStatModifiers maxStatValues;

	protected MeleeAttackBehavior[] meleeDamageBehaviors;
	
	protected BulletFireBehavior[] bulletDamageBehaviors;
	
	protected SplashDamageBehavior[] splashDamageBehaviors;

	public float invincibilityDuration;
	protected float invincibilityTimer;

	public bool Invincible { set {} }

	protected bool invincible;

	public override float Health { get { return health; } set { health = value; } }
	public override float HealthNormalized { set {} }

	protected float health;

	public override bool Destructable { set { base.Destructable = value; } }

	public override Vector3 FacingActual { set {} }

	protected DamagePayload damageReceived;

	// Pathfinding Agents
	protected NavMeshAgent agent;
	protected bool handlingOffMeshLink;				// Indicates whether have already started executing the OffMesh link or not
	protected bool ignoringOffMeshLink;				// Indicates whether we are currently ignoring the OffMesh link (bypassing it)
	protected float offMeshLinkDuration;			// The estimated time of how long it will take for each goblin to cross over an offmeshlink
	protected float offMeshLinkTimer;				// Cached off so we have a nice timer since agent doesnt have a good way to report (not sure of it anyways)
	protected OffMeshLinkBehavior offMeshLinkBehavior;	// Cached off so we have a reference to when we are complete
	/// <summary>
	/// Signature of the completion callback that ExecuteOffMeshLink takes and stores in
	/// offMeshLinkComplete.
	/// </summary>
	public delegate void OnOffMeshLinkComplete(Actor actorOwner);
	protected OnOffMeshLinkComplete offMeshLinkComplete;

	protected EnvironmentManager.TerrainType walkableTerrainType;
	public EnvironmentManager.TerrainType WalkableTerrainType { set {} }
	public int WalkableLayer { set {} }

	public override float Speed { set {} }

	protected bool isEnemy;	

	protected bool isInTurret;

	protected Actor parent;
	protected Transform prevParentTransform;

	protected bool onFire;

	protected enum ActorStateVariables
	{
		/// <summary>
		/// Numbering continues after Entity's own variables so the two sets never share an index.
		/// If Entity's VariableCount is 5, OnOffMeshLink is 5, GameEventTypeId is 13 and
		/// VariableCount is 14.
		/// </summary>
		OnOffMeshLink = Entity.StateVariables.VariableCount,
		DamageReceived,
		DeathTypeGib,
		KnockBack,
		KnockBackVelocity,
		Stunned,
		HasParent,
		Respawned,
		GameEventTypeId,
		/// <summary>
		/// Must stay last. A subclass adding its own variables should start at this value, in the
		/// same way this enum starts at Entity's count.
		/// </summary>
		VariableCount
	}

	protected bool respawned;
	protected bool pendingDestroy;
	protected int lastEventType;

	public float knockBackSpeed;
	protected static readonly float KnockBackDeceleration = 0;// If we want deceleration we need to friggin clamp the velocity.  
	public float knockBackDamping;

	virtual public void Awake()
	{
		agent = GetComponent<NavMeshAgent>();
	}

	/// <summary>
	/// Start, OnDisable and LateUpdate are Unity messages. Unity finds them by name, so they also
	/// run on subclasses such as AIPlayer; a subclass declaring its own Start or LateUpdate
	/// overrides it and calls base. Hits on the damage collider reach OnDamageSimpleCollision.
	/// </summary>
	virtual protected void Start()
	{
		if (damageCollider != null)
			damageCollider.CollisionEvent += OnDamageSimpleCollision;
	}

	void OnDisable()
	{
	}
	
	/// <summary>
	/// Virtual, so a subclass override replaces this as Unity's per-frame call and decides whether
	/// base runs.
	/// </summary>
	virtual public void Update()
	{
	}

	virtual protected void LateUpdate()
	{
	}

	virtual protected void UpdateNavAgent(Vector3 move)
	{
	}


	void UpdateHitTimer()
	{
	}

	void UpdateInvincibilityTimer()
	{
	}

	protected void HandleOffMeshLink()
	{
	}

	virtual public void ExecuteOffMeshLink(Vector3 destination, float speedFixed, float speedMultiplier, OnOffMeshLinkComplete completeDel)
	{
	}

	public void TriggerManualOffMeshLink(OffMeshLinkBehavior linkBehavior, Vector3 destination)
	{
	}


	virtual public void OnDamageSimpleCollision(SimpleCollision.CollisionInfo info)
	{
	}


	protected PerformanceModificationAggregator performanceMods;
	


	/// <summary>
	/// The hit's damage comes off health; health run out is the actor's death.
	/// </summary>
	public override void HandleDamage(DamagePayload damage, Actor owner)
	{
		health -= damage.damage;
		if (health <= 0.0f)
			OnHealthDepleted();
	}

	virtual public void ApplyKnockBack(DamagePayload damageInfo)
	{
	}

	public void ApplyStun(DamagePayload damageInfo)
	{
	}

	protected void DisableEffect(Transform effect)
	{
	}

	// For modifying the materials of our game mesh
	protected RendererManager rendererManager;

	virtual protected void CacheRenderers()
	{
	}

	virtual public void SetVisibility(bool vis)
	{
	}

	virtual protected void SetColor(Color color)
	{
	}

	virtual public void SetLayer(int layer)
	{
	}

	public override void Init()
	{
	}

	public override void Reset()
	{
	}
	
	public override void StopMovement()
	{
	}
	
	public override void RemoveEntity()
	{
	}
	
	public override void DestroyEntity()
	{
		base.DestroyEntity();
		StartDestroyFade();
	}	
	
	override protected void OnEntityDestroyed()
	{
	}

	virtual public void RegisterWithHUD()
	{
	}

	virtual public void UnRegisterWithHUD()
	{
	}

	public void EnterTurret(TurretController turret)
	{
	}

	public void ExitTurret()
	{
	}

	virtual protected void OnDeathCompleteListener()
	{
	}
	
	/// <summary>
	/// The XP parameter hides the XP field inside this method, so the field has to be reached as
	/// this.XP. SC is an int, while softCurrency is a float.
	/// </summary>
	virtual public void KilledActor(Actor actor, int XP, int SC)
	{
	}	
	
	virtual protected void DestroyActor()
	{
	}
	
	virtual public void ParentToActor(Actor newParent, bool visibility)
	{
	}

	/// <summary>
	/// Has the signature of TargetingBehaviorInterface.OnTargetChanged, so it can be attached to
	/// TargetChangedEvent.
	/// </summary>
	protected void OnParentRemoved(GameObject entityOwner)
	{
	}

	virtual public void RemoveParent()
	{		
	}

	public void SetDamageOwner(Actor owner)
	{
	}

	public override void OnGameEvent(GameEvent e)
	{
	}

	public void ApplyStatModifier(EntityStatModifiers stat)
	{
	}

	virtual protected void OnHealthDepleted()
	{
	}

	protected void SetShieldColliderActive(bool val)
	{
	}

	protected ShieldRing shieldRing;
	public void SwitchState(string stateName)
	{
	}

	/// <summary>
	/// What kind of unit this actor is.
	/// </summary>
	public enum Type
	{
		ENEMY,
		PLAYER
	}

	/// <summary>
	/// How the actor is moving across the ground.
	/// </summary>
	public enum MovementState
	{
		Idle,
		Entering,
		Onboard,
		Exiting
	}

	/// <summary>
	/// The actor's motion settings and state.
	/// </summary>
	public class Motion
	{
		public float deceleration;
		public bool HighSpeedMoving;
	}

	/// <summary>
	/// Effects the actor carries, such as the wind behind a turret it mans.
	/// </summary>
	public class CharacterEffects
	{
		public ParticleSystem WindFX;
	}

	public Type type;
	public Actor owner;
	public bool isPuppet;
	public bool harmless;
	public bool repairable;
	public bool structureSpawnerDisabled;
	public Alignment AttackAlignment = Alignment.Enemy;
	public int ShooterIndex;
	public SpecialOwner SpecialOwnerType;
	public int personalPossessionType;
	public Vector3 knockBackDirection;
	public Motion motion = new Motion();
	public CharacterEffects characterEffects;
	public PlayerSendMultiplayerStats gunStat;
	public TargetingBehaviorInterface TargetingBehavior;
	public GunManager WeaponManager;
	public InventoryManager Gear;
	public GameObject healthBarHUD;

	public int team;
	public Team.Enum allegiance;
	public float moveSpeed;
	public float moveSpeedMax;
	public float movePower = 1.0f;
	public bool collectable;
	public int scoreValue;
	public bool operableByOperator;
	public bool operableByPlayer;
	public bool containList;
	public AttackBehaviorInterface[] weapons = new AttackBehaviorInterface[0];
	public int UID;
	public int netID;
	public bool isRemote;
	public bool gameOverWaitingForRep;

	protected MovementState movementState;
	protected MeshRenderer[] meshRenderers = new MeshRenderer[0];
	protected SkinnedMeshRenderer[] skinnedMeshRenderers = new SkinnedMeshRenderer[0];
	protected System.Collections.Generic.List<Material> materialList = new System.Collections.Generic.List<Material>();
	protected Material material;

	public bool isAlive
	{
		get { return health > 0.0f; }
	}

	public bool IsVisible { get; set; } = true;

	public bool IsMultiplayer
	{
		get { return Multiplayer.IsMultiplayerGame(); }
	}

	public bool IsRemote
	{
		get { return isRemote; }
	}

	public NavMeshAgent myAgent
	{
		get { return agent; }
	}

	/// <summary>
	/// The Stunned state variable.
	/// </summary>
	public bool stunned
	{
		get { return (bool)GetStateVariable((int)ActorStateVariables.Stunned, typeof(bool)); }
		set { SetStateVariable((int)ActorStateVariables.Stunned, value); }
	}

	/// <summary>
	/// Plays the sound of the actor's child of that name through the SoundManager.
	/// </summary>
	public void PlayAudio(string audioName)
	{
		Transform audio = transform.Find(audioName);
		if (audio != null)
			SoundManager.Instance.Play(audio.GetComponent<AudioObject>(), gameObject);
	}

	/// <summary>
	/// The actor's own targeting takes the target of the totem's targeting (none without one).
	/// </summary>
	public void SetTotemTarget(TargetingBehaviorInterface targeting)
	{
		GameObject target = targeting == null ? null : targeting.GetTargetObject();
		TargetingBehavior.SetTarget(target == null ? null : target.GetComponent<Entity>());
	}

	public void Kill()
	{
		KillEntity();
	}

	public void KillEntity()
	{
		health = 0.0f;
		OnHealthDepleted();
	}

	/// <summary>
	/// The push becomes the actor's knock-back: the KnockBack and KnockBackVelocity state
	/// variables.
	/// </summary>
	public void ApplyPhysics(PhysicsCall physicsCall)
	{
		SetStateVariable((int)ActorStateVariables.KnockBack, true);
		SetStateVariable((int)ActorStateVariables.KnockBackVelocity, physicsCall.velocity);
	}

	/// <summary>
	/// Boards the vehicle; the callback runs once the actor is on.
	/// </summary>
	public void EntryEmbark(Vehicle vehicle, OnOffMeshLinkComplete onComplete)
	{
		movementState = MovementState.Onboard;
		if (onComplete != null)
			onComplete(this);
	}

	protected void EntryIdle()
	{
		movementState = MovementState.Idle;
	}

	/// <summary>
	/// The actor is on board with its operator, and shows again.
	/// </summary>
	protected void OnboardStart()
	{
		movementState = MovementState.Onboard;
		SetVisibility(true);
	}

	protected bool CanDamage(Actor other)
	{
		return other != null && other != this;
	}

	protected bool CheckMultiplayerDamageHandling(Actor attacker, DamagePayload damage)
	{
		return false;
	}

	protected void RPCSend(string method, params object[] args)
	{
	}

	public void OnButtonDown(int button)
	{
		GunManager guns = GetComponent<GunManager>();
		if (guns != null)
			guns.OnButtonDown(button);
	}

	public void OnButtonUp(int button)
	{
		GunManager guns = GetComponent<GunManager>();
		if (guns != null)
			guns.OnButtonUp(button);
	}

	void OnDrawGizmos()
	{
	}
}
