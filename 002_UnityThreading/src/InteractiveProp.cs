/*
 * Gives a prop health, a red hit flash and a pause of its attack behaviors while it is hit.
 * HandleDamage subtracts the damage, starts the flash timer and records the payload in a field and
 * a state variable. Update then tints the prop red and disables attacks unless the state is
 * Exploding. UpdateHitTimer flickers between white and red until the timer runs out, then restores
 * white and re-enables attacks. A destructable prop hit through a trigger is destroyed at once: it
 * sends destroyEvent, stops its attacks and raises the destruction effect's emission rate.
 */
using UnityEngine;

/// <summary>
/// Interactive prop.
/// </summary>
[AddComponentMenu("Scripts/Environment/InteractiveProp")]
public class InteractiveProp : Prop
{
	/// <summary>
	/// If this bool is set to true, object can be destroyed by shooting.
	/// </summary>
	public bool destructable;
	
	/// <summary>
	/// The destuction effect.
	/// </summary>
	public ParticleSystem destuctionEffect;
	
	/// <summary>
	/// Health of object
	/// </summary>
	public float health;
	
	/// <summary>
	/// object flash when it take damage.
	/// </summary>
	public float flashTime;
	
	/// <summary>
	/// object flash speed when it take damage.
	/// </summary>
	public float flashFlickerRate;
	
	/// <summary>
	/// object flash timer
	/// </summary>
	protected float hitTimer;
	
	/// <summary>
	/// Attack behavior handling
	/// </summary>
	protected AttackBehaviorInterface[] attackBehaviors;
	
	/// <summary>
	/// Renderer handling the object is acuiring
	/// </summary>
	protected RendererManager rendererManager;
	
	/// <summary>
	/// Damage payload received by collision
	/// </summary>
	protected DamagePayload damageReceived;
	
	/// <summary>
	/// Radius of object
	/// </summary>
	protected float radius;
	
	/// <summary>
	/// Enumerates state variables used by this class
	/// </summary>
	protected enum InteractivePropStateVariables
	{
		/// <summary>
		/// Shares one state variable table with the base class's variables; DamageReceived holds
		/// the last DamagePayload.
		/// </summary>
		DamageReceived = Entity.StateVariables.VariableCount,
		VariableCount // keep as last item in enum
	}
	
	/// <summary>
	/// Health
	/// </summary>
	public override float Health
	{
		set
		{
			// Only a setter exists. SaveableInteractiveProp uses it to restore health and reads
			// the public field to save it.
			health = value;
		}
	}
	
	/// <summary>
	/// Component initialization
	/// </summary>
	private void Start()
	{
		attackBehaviors = gameObject.GetComponents<AttackBehaviorInterface>();

		rendererManager = new RendererManager();
		rendererManager.AddRendererObject(gameObject, true, false);
	
		// A SphereCollider must be on the same object, or this line throws.
		radius = gameObject.GetComponent<SphereCollider>().radius;
	}

	/// <summary>
	/// Per frame update.
	/// </summary>
	private void Update()
	{
		// The red tint and pause here run before UpdateHitTimer, whose flicker color overwrites
		// the tint in the same frame while the timer is running.
		if ( damageReceived != null )
		{
			// only flash color/ disable attack beh if not exploding
			if ( GetState().id != (int)Enemy.BaseState.Exploding )
			{
				SetColor(Color.red);
				
				// pause attacks
				if (attackBehaviors != null)
				{
					foreach (AttackBehaviorInterface ab in attackBehaviors)
					{
						ab.enabled = false;
					}
				}
			}
			damageReceived = null;
		}
		
		// update hit animations
		UpdateHitTimer();
	}

	/// <summary>
	/// Disable this instance
	/// </summary>
	private void OnDisable()
	{
		// Resets the tint and the timer so a re-enabled prop does not resume mid-flash.
		SetColor(Color.white);
		hitTimer = 0.0f;
	}
	
	/// <summary>
	/// Prop Collision
	/// </summary>
	public override void OnSimpleCollision(SimpleCollision.CollisionInfo info)
	{
		// get contact actor
		Actor contactActor = info.gameObject.GetComponent<Actor>();
		
		// pause attacks
		if (attackBehaviors != null)
		{
			// Any simple collision pauses attacks. They come back only when UpdateHitTimer counts
			// a running hit timer down to zero.
			foreach (AttackBehaviorInterface ab in attackBehaviors)
			{
				ab.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Handles lasers that hit the enemy.
	/// </summary>
	public override void HandleDamage ( DamagePayload damage, Actor owner )
	{
		// Example: health 50 and damage 20 leave 30 and restart the flash at flashTime. A second
		// hit of 40 takes it to -10 and calls OnDeath.
		health -= damage.damage;
		hitTimer = flashTime;

		if (health <= 0)		
		{
			OnDeath();
		}

		// always die if collided with player
		if ( destructable && damage.actionType == DamagePayload.ActionType.EnteredTrigger )
		{
			// EnteredTrigger damage on a destructable prop destroys it whatever health remains.
			OnEntityDestroyed();
		}
			
		// The payload is stored after the health checks, and Update acts on it from the next
		// frame.
		damageReceived = damage;
		// set state
		SetStateVariable((int)InteractivePropStateVariables.DamageReceived, damageReceived);
	}
	
	/// <summary>
	/// OnDestroy
	/// </summary>
	protected override void OnEntityDestroyed()
	{
		// A destructable prop with a state machine plays its own destruction through destroyEvent.
		// Every other prop falls back to the base Entity behavior.
		if ( destructable && gameObject.HasComponent<StateMachine>() )
		{
			StateMachine sm = GetComponent<StateMachine>();
			SendEvent("destroyEvent");
			
			// pause attacks
			if (attackBehaviors != null)
			{
				foreach (AttackBehaviorInterface ab in attackBehaviors)
				{
					ab.StopAttacking();
					ab.enabled = false;
				}
			}
			
			// cue destruction effect
			if ( destuctionEffect != null )
			{
				// Sets the destruction effect to emit 500 particles per second.
				destuctionEffect.emissionRate = 500;
			}
		}
		else
		{
			base.OnEntityDestroyed();
		}
	}
	
	/// <summary>
	/// OnDeath
	/// </summary>
	private void OnDeath()
	{
	}
	
	/// <summary>
	/// Sets the color
	/// </summary>
	protected void SetColor(Color color)
	{
		if (rendererManager != null)
			rendererManager.SetColor(color);
	}
	
	/// <summary>
	/// Updates enemy hit timer
	/// </summary>
	private void UpdateHitTimer ()
	{
		if ( hitTimer > 0.0f )
		{
			hitTimer -= Time.deltaTime;
			
			// flashing effect
			float flicker = Mathf.Sin(Time.time * flashFlickerRate) * 0.5f + 0.5f;
			// flicker = sin(time × flashFlickerRate) × 0.5 + 0.5 stays within 0 to 1. With a rate
			// of 20, it cycles about 3.2 times a second (20 / 2π).
			Color color = Color.Lerp(Color.white, Color.red, flicker);
			
			SetColor(color);
			
			// resume attacks
			if ( hitTimer <= 0.01f )
			{
				// The 0.01 threshold ends the flash a little early. Snapping the timer to 0 then
				// stops the outer check from running again.
				hitTimer = 0.0f;
				
				if (attackBehaviors != null)
				{
					foreach (AttackBehaviorInterface ab in attackBehaviors)
					{
						ab.enabled = true;
					}
				}
				
				SetColor(Color.white);
			}
		}
	}
		
	/// <summary>
	/// Draws only while the mouse is over the object. It reads the SphereCollider and
	/// destuctionEffect directly, so both must be assigned.
	/// </summary>
	private void OnDrawGizmos()
	{
		// only active on mouseover
		if ( !GizmoHelper.IsMouseOverObject( gameObject, true ) )
			return;
	
		// draw collision sphere
		Vector3 center = transform.position;
		float radius = gameObject.GetComponent<SphereCollider>().radius;
		
		GizmoHelper.FlashGizmo("Collision volume", Color.white, Color.cyan, 5.0f);
		GizmoHelper.DrawSphere( center, radius, true, 8 );
		
		// draw particle effect position
		GizmoHelper.FlashGizmo("Destruction effect", Color.white, Color.yellow, 5.0f);
		GizmoHelper.DrawSphere( destuctionEffect.transform.position, 2.0f, false, 8 );
	}
}
