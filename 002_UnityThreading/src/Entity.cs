using UnityEngine;

/// <summary>
/// Base of everything that lives in the game world: actors, props, pickups, drops and waypoints.
/// </summary>
public class Entity : CombatEntity, EntityDataLink
{
	/// <summary>
	/// An entity's variables are the machine's; subclass enums start at VariableCount.
	/// </summary>
	public enum StateVariables
	{
		VariableCount = StateMachineStateVaribles.DropPosition + 1
	}

	private float health;

	public virtual float Health
	{
		get { return health; }
		set { health = value; }
	}

	public float currentHealth
	{
		get { return Health; }
	}

	public EntityData entityData = new EntityData();

	public virtual float HealthNormalized { get; set; }

	public virtual bool Destructable { get; set; }

	/// <summary>
	/// The direction the entity faces.
	/// </summary>
	public virtual Vector3 FacingActual
	{
		get { return transform.forward; }
		set { transform.forward = value; }
	}

	public virtual float Speed { get; set; }

	public virtual float SpeedAngular { get; set; }

	public virtual float SpeedAngularNormalized { get; set; }

	/// <summary>
	/// The state machine's time as of the previous frame; setting it sets the clock.
	/// </summary>
	protected float prevStateMachineTime
	{
		get { return Mathf.Max(0.0f, GetStateMachineTime() - Time.deltaTime); }
		set { SetStateMachineTime(value); }
	}

	/// <summary>
	/// How long the entity lives: the MaxLifeTime state variable.
	/// </summary>
	public float maxLifeTime
	{
		get { return (float)GetStateVariable((int)StateMachineStateVaribles.MaxLifeTime, typeof(float)); }
		set { SetStateVariable((int)StateMachineStateVaribles.MaxLifeTime, value); }
	}

	/// <summary>
	/// Reports the attacks that reach this entity.
	/// </summary>
	public class DamageReporter
	{
		private Entity entity;

		public DamageReporter(Entity entity)
		{
			this.entity = entity;
		}

		/// <summary>
		/// The entity takes the hit; true when it landed.
		/// </summary>
		public bool attackReported(DirectDamageSource damage)
		{
			entity.HandleDamage(damage, null);
			return true;
		}
	}

	public DamageReporter EntityDamage
	{
		get { return new DamageReporter(this); }
	}

	public Recolorer Recolorer
	{
		get { return GetComponent<Recolorer>(); }
	}

	/// <summary>
	/// Friendly when both are on the same layer.
	/// </summary>
	public static Alignment GetRelationship(Entity entity, CombatEntity other, bool includeNeutral)
	{
		return entity != null && other != null && entity.gameObject.layer == other.gameObject.layer ? Alignment.Friendly : Alignment.Enemy;
	}

	/// <summary>
	/// The transform that deals this entity's melee hits.
	/// </summary>
	protected Transform meleeDamageSource;

	public void SetMeleeDamageSetting(Transform damageSource)
	{
		meleeDamageSource = damageSource;
	}

	public void RestoreDefaultDamageSetting()
	{
		meleeDamageSource = null;
	}

	/// <summary>
	/// How the entity's off-screen indicator shows: 0 normal, 1 flickering.
	/// </summary>
	public int indicatorDisplayType;

	public void SetIndicatorDisplayType(int displayType)
	{
		indicatorDisplayType = displayType;
	}

	public Vector3 GetPosition()
	{
		return transform.position;
	}

	/// <summary>
	/// Places the entity at position, facing along direction.
	/// </summary>
	public static void SetPositionDirection(Entity entity, Vector3 position, Vector3 direction)
	{
		entity.transform.position = position;
		if (direction != Vector3.zero)
			entity.transform.rotation = Quaternion.LookRotation(direction);
	}

	/// <summary>
	/// Brings the entity into play on this peer (client-server): it is initialised.
	/// </summary>
	public void Instantiate()
	{
		Init();
	}

	public virtual void Init()
	{
	}

	public virtual void Reset()
	{
	}

	public virtual void StopMovement()
	{
	}

	public virtual void HandleDamage(DamagePayload damage, Actor owner)
	{
	}

	public virtual void OnGameEvent(GameEvent e)
	{
	}

	/// <summary>
	/// Takes the entity out of the world.
	/// </summary>
	public virtual void RemoveEntity()
	{
		Destroy(gameObject);
	}

	public virtual void DestroyEntity()
	{
		OnEntityDestroyed();
	}

	/// <summary>
	/// Tells the entity's listeners that it is destroyed.
	/// </summary>
	protected virtual void OnEntityDestroyed()
	{
		RaiseEvent(Event.EntityDestroyed);
	}

	/// <summary>
	/// Fades the entity out of the world: it is gone at the end of the frame.
	/// </summary>
	protected void StartDestroyFade()
	{
		Destroy(gameObject);
	}
}
