/*
 * A melee hit volume that is switched on for an attack and off again. StartAttacking activates
 * this object, turns it toward the target when asked, and sets the owner's melee damage setting.
 * Update ends the attack when attackTimer runs out, and StopAttacking deactivates the object and
 * restores the default damage setting. Hits arrive through OnSimpleCollision: on the melee ring
 * layer they only simulate damage, elsewhere they deal real damage, and a landed player hit queues
 * a state transition.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Combat/MeleeAttackBehavior")]
public class MeleeAttackBehavior : AttackBehaviorInterface
{
	protected enum MeleeAttackStateVariables
	{
		AttackSucceeded = VariableIndex,

		VariableCount
	}
	
    public SimpleColliderBehavior meleeCollider;
    public bool attackOnEnable;

    public TargetingBehaviorInterface targetingInterface;
    public bool faceTarget;

    bool attacking;
    bool attackSucceeded;
    Entity ownerEntity;
	
    void Start()
    {
        // ownerEntity is only found when facing the target, so the damage-setting calls below only
        // happen then.
        if (faceTarget)
        {
	        ownerEntity =  Utils.FindComponentInSelfOrParent<Entity>(transform);
        }
    }

    void Update()
    {
        // Update attack rate
        if (attackRate > 0)
        {
            attackTimer -= Time.deltaTime;

            if (attackTimer <= 0)
            {
                StopAttacking();
            }
        }
    }

    void OnEnable()
	{
		if ( attackOnEnable ) 
		{
			StartAttacking();
		}
	}
	
	void OnDisable()
	{
        StopAttacking();
	}
	
    #region MeleeAttack
    public override void StartAttacking()
    {
        // Guards against restarting an attack already in progress.
        if (attacking == false)
        {
	        gameObject.SetActive(true);
	
	        attacking = true;
        
	        attackTimer = attackRate;

            // attacking and the timer are already set when a missing owner returns here.
            if (owner == null)
            {
                Debug.Log("shooting with no owner on " + gameObject.name);
                return;
            }
		
            // Determine proper attack direction.
            if (targetingInterface != null && targetingInterface.HasValidTarget && faceTarget)
            {
                Vector3 aim = targetingInterface.AimDirection;
		
                Quaternion rot = Quaternion.LookRotation(aim, owner.transform.up);
                transform.rotation = rot;
            }

			if ( ownerEntity != null ) {
            	ownerEntity.SetMeleeDamageSetting( transform );
			}
		}
    }

    public override void StopAttacking()
    {
        attacking = false;
        gameObject.SetActive(false);
        
		if ( ownerEntity != null ) {
        	ownerEntity.RestoreDefaultDamageSetting();
        }
    }

    public void OnSimpleCollision(SimpleCollision.CollisionInfo info)
    {
        // On the melee ring layer, hits only simulate damage and return without applying it.
        if (gameObject.layer == Layers.MeleeRing)
        {
            // A mask of the five shield ring layers.
            LayerMask ringLayers = (1 << Layers.BuildingRing) | (1 << Layers.BaseRing) | (1 << Layers.PowerupRing) | (1 << Layers.AreaDamageRing) | (1 << Layers.BarrierRing);
            
            // A ring layer with a ShieldRingBehavior simulates damage; a ring without one does
            // nothing; any non-ring layer simulates damage.
            if ((ringLayers & (1 << info.gameObject.layer)) > 0)
            {
                ShieldRingBehavior srb = info.gameObject.GetComponent<ShieldRingBehavior>();
                if (srb != null)
                {
                    SimulateDamage();
                }
            }
            else if ((ringLayers & (1 << info.gameObject.layer)) == 0)
            {
                SimulateDamage();
            }

            return;
        }

        bool attackLanded = ApplyDamage(info.otherTransform.gameObject.FindOwningComponent<Entity>(), info.contactPoint);

        // The success flag is only set when a stats component is present.
        if (gunStatsComponent != null && attackLanded)
        {
			SetBool((int)MeleeAttackStateVariables.AttackSucceeded, true);
        }

		// If attack has satisified a dependency, transition states.
		if ( owner != null && owner.gameObject.layer == Layers.PlayerOne && GetBool((int)MeleeAttackStateVariables.AttackSucceeded) ) {
			// The success flag is cleared only when a WhoaController is found, so otherwise it
			// stays set for later hits.
			gunStatsComponent.DamageStat.IncrementAttackSucceeded();

            WhoaController controller = owner.transform.root.GetComponentInChildren<WhoaController>();
			
			if ( controller != null ) {
				controller.QueueTransition();
				SetBool((int)MeleeAttackStateVariables.AttackSucceeded, false);

			}
		}
    }
    #endregion
}
