using UnityEngine;

/// <summary>
/// Base of everything that lives in the game world: actors, props, pickups, drops and waypoints.
/// </summary>
public class Entity : StateMachine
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
