/*
 * Fires bullets from a muzzle controller while StartAttacking is called once per frame, and tracks
 * heat that builds while shooting. StartAttacking adds heat and restarts the muzzle cycle on the
 * first frame of an attack. FireBullet then asks the muzzle controller whether a muzzle is ready
 * and spawns one bullet, either through the entity spawn manager or through the spawn pool. heat,
 * overHeatStage and overHeated are shared between AddHeat, which climbs stages and overheats past
 * the last limit, and CoolDown, which LateUpdate and InactiveUpdate run to drain it. StopAttacking
 * resets the muzzles and sets waitingForMuzzles, so LateUpdate plays fireAudio the next time the
 * muzzles report ready.
 */
using UnityEngine;
using System;

[AddComponentMenu("Scripts/Combat/BulletFireBehavior")]
public class BulletFireBehavior : AttackBehaviorInterface
{
    public MuzzleController muzzleController;
    public EntitySpawnManager bulletManager;
    public AttackBehaviorInterface alternateAttackInterface;
    public TargetingBehaviorInterface targetingInterface;
    public Transform firingDirectionNode;
    public float angleAdjustmentMax;
    public bool restrictAngleAdjustToYAxis;
    public bool resetFireDelayOnAttackStop;

	public MultiAudioObject fireAudio;
    public float bulletSpeed;
    public float overHeatUnitsPerSecond;
    /// <summary>
    /// Heat thresholds, one per stage, indexed by overHeatStage; they must hold at least one entry
    /// whenever overHeatUnitsPerSecond is above zero.
    /// </summary>
    public float[] overHeatStageLimits;
    /// <summary>
    /// Cooling rate per stage, indexed by overHeatStage; a stage with no entry here does not cool
    /// at all.
    /// </summary>
    public float[] coolDownUnitsPerSecond;
	public Material overHeatMaterial;
    public MultiAudioObject overHeatFireAudioClip;

    /// <summary>
    /// Index into both overHeatStageLimits and coolDownUnitsPerSecond; it only ever moves by one
    /// step per call.
    /// </summary>
    int overHeatStage = 0;
    float heat = 0;
    bool shooting = false;
    /// <summary>
    /// Set when an attack stops; LateUpdate clears it and plays the fire audio on the first frame
    /// the muzzle controller reports ready.
    /// </summary>
    bool waitingForMuzzles = false;
    bool overHeated = false;
    
    public override TargetingBehaviorInterface TargetingInterface
    {
        set { targetingInterface = value; }
    }

    void Start()
    {
    }
    
    void LateUpdate()
    {
        // Get gun to stop firing
        if (overHeated)
        {
            // A gun still marked as shooting when it overheats is stopped without waiting on fire
            // rate, so its muzzles restart from their initial delays.
            if (shooting)
            {
                OnStopAttacking(false);
            }
            CoolDown();
        }

        // Finished shooting? Check Muzzle
        if ( waitingForMuzzles && muzzleController.IsReadyToFire())
        {
            waitingForMuzzles = false;
            if ( fireAudio != null )
            {
                SoundManager.Instance.Play( fireAudio, gameObject );
            }
        }
    }

    void OnDestroy()
    {
        
        if( overHeatFireAudioClip != null )
        {
            SoundManager.Instance.Stop( overHeatFireAudioClip );
            overHeatFireAudioClip = null;
        }
        
        if ( fireAudio != null )
        {
            SoundManager.Instance.Stop( fireAudio );
            fireAudio = null;
        }
    }


    void AddHeat()
    {
        if (overHeatUnitsPerSecond > 0)
        {
            // Heat rises by rate times frame time on each call. Example: 10 units per second at 60
            // frames per second adds about 0.167 per call.
            heat += overHeatUnitsPerSecond * Time.deltaTime;

            // Passing the current stage's limit raises the stage by one, and passing the last
            // limit overheats the gun. Example: with limits {5, 10}, heat above 5 moves to stage
            // 1, and heat above 10 while at stage 1 sets overHeated.
            if (heat > overHeatStageLimits[overHeatStage])
            {
                if (overHeatStage < overHeatStageLimits.Length-1)
                {
                    overHeatStage++;
                }
                else
                {
                    overHeated = true;
                    overHeat = true;
                }
            }          
        } 
    }



    /// <summary>
    /// Only reached while overheated, from LateUpdate and InactiveUpdate, so heat gathered below
    /// the last limit stays until the gun overheats.
    /// </summary>
    void CoolDown()
    {
        if (heat > 0 && coolDownUnitsPerSecond.Length > overHeatStage)
        {
            heat -= coolDownUnitsPerSecond[overHeatStage] * Time.deltaTime;

            // Steps back one stage once heat falls to the previous stage's limit. Example: with
            // limits {5, 10} at stage 1, heat reaching 5 returns to stage 0 and its cooling rate.
            if (overHeatStage > 0 && heat <= overHeatStageLimits[overHeatStage-1])
                overHeatStage--;

            // The lock lifts only when heat is fully drained, not when it drops below a limit.
            // Heat is not clamped, so it can end slightly below zero, and later heating starts
            // from there.
            if (heat <= 0)
            {
                overHeated = false;
                overHeat = false ;
            }
        }
    }

    #region ManualOperation

    /// <summary>
    /// Heat is added per call, so it only builds while this is called every frame. An overheated
    /// gun ignores the call. Each call is one frame of shooting: a bullet goes when the muzzles are
    /// ready.
    /// </summary>
    public override void StartAttacking()
    {
        // Checked before AddHeat so an overheated gun gains no heat while it is being asked to
        // shoot.
        if (overHeated) return;
        AddHeat();

        // Sequential or single-muzzle guns with a bullet manager restart their muzzle cycle when
        // an attack starts.
        if (!shooting && bulletManager && (muzzleController.sequentialFire || muzzleController.muzzles.Length == 1))
        {
            muzzleController.Reset();
        }

        // Set after the reset check, so the muzzle cycle restarts only on the first frame of an
        // attack.
        shooting = true;
        
        // Requested on every shooting frame; OnStopAttacking stops the clip.
        if (overHeatFireAudioClip != null)
            SoundManager.Instance.Play( overHeatFireAudioClip, gameObject );

        FireBullet();
    }

    public override void StopAttacking()
    {
        OnStopAttacking(true);
    }

    void OnStopAttacking(bool waitForFireRate)
    {
        // True waits each muzzle's fireRate before its next shot; false, the overheat path,
        // restarts the muzzles from initialFireDelay.
        muzzleController.ResetMuzzles(waitForFireRate);
        shooting = false;
        waitingForMuzzles = true;
        
        if (overHeatFireAudioClip != null)
        {
            SoundManager.Instance.Stop( overHeatFireAudioClip );
        }
    }


    void FireBullet()
    {
        if (muzzleController == null)
        {
            // Hmmmm, no muzzles...
            Debug.LogError("Shooting without muzzles on " + gameObject.name);
            return;
        }

        // UpdateShooting must run first, because it counts the timers down and decides readiness
        // for this frame.
        muzzleController.UpdateShooting();
        if (!muzzleController.IsReadyToFire()) return;

        // firingDirectionNode, when set, overrides the first muzzle's node, so bullets leave from
        // one node however many muzzles there are.
        Transform fireNode = firingDirectionNode == null ? muzzleController.muzzles[0].muzzleNode : firingDirectionNode;

        FireBullet(fireNode.position, fireNode.forward);
        // This overload flashes every muzzle, not only the one that became ready.
        muzzleController.DoMuzzleFlash();
    }

    void FireBullet(Vector3 position, Vector3 direction)
    {
        // Checked again here because AddHeat may have overheated the gun on this same call.
        if (overHeated) return;

        if (owner == null)
        {
            Debug.Log("shooting with no owner on " + gameObject.name);
            return;
        }

        Vector3 adjAim = direction;

        // The random offset is added to the direction's components and is not an angle. Example:
        // forward (0,0,1) plus an offset of (0.1,0) normalizes to about (0.0995,0,0.995), roughly
        // 5.7 degrees off.
        Vector3 adjustment = UnityEngine.Random.insideUnitCircle * UnityEngine.Random.Range(0.0f,angleAdjustmentMax);

        // When restricted, only x takes the offset, and the next step flattens y, so the shot
        // stays horizontal.
        if (restrictAngleAdjustToYAxis)
        {
            adjAim.x += adjustment.x;
        }
        else
        {
            adjAim.x += adjustment.x;
            adjAim.y += adjustment.y;
        }
        adjAim.y = restrictAngleAdjustToYAxis ? 0f : adjAim.y;
        
        // Normalized after the offset so that the aim stays a unit vector.
        adjAim = adjAim.normalized;

        Actor miniOwner = owner.GetComponent<Actor>();

        // The owner's up axis is used as up, so the bullet's roll follows the owner.
        Quaternion muzzleRot = Quaternion.LookRotation(adjAim, owner.transform.up);

        if (bulletManager != null)
        {
            // The spawn manager receives the rotation as Euler angles; the bullet fields below are
            // filled from that same rotation.
            GameObject projObj = bulletManager.CreateEntityAtLocationDirection(position,muzzleRot.eulerAngles) as GameObject;
            Bullet projectile = projObj.GetComponent<Bullet>();

            projectile.owner = owner;
            projectile.speed = bulletSpeed;
            projectile.specialOwner = SpecialOwner.NONE;
            // Recomputed from the rotation, which gives the normalized adjusted aim.
            projectile.direction = muzzleRot * Vector3.forward;
            projectile.damageModifiers = modAggregator.GetDamageModifiers();
            projectile.damageKnockBack = Vector3.zero;
            projectile.oneHit = true;

            // Only an owner with an Actor passes on its shooter index and special owner type.
            if (miniOwner != null)
            {
                projectile.DataSet = miniOwner.ShooterIndex;
                projectile.specialOwner = miniOwner.SpecialOwnerType;

				// Turret and cracker box possessions fire totem bullets.
				if ( miniOwner.personalPossessionType == (int)PersonalPossessionIndex.Possessed_Turret ||
					 miniOwner.personalPossessionType == (int)PersonalPossessionIndex.Possessed_CrackerBox )
				{
					projectile.specialOwner = SpecialOwner.TOTEM;
				}
            } 
        }
        else
        {
            // Without a bullet manager, bullets come from the spawn pool: a forced spawn while an
            // FTUEManager instance exists, otherwise an attempt that may return null and skip the
            // shot.
            GameObject projObj = FTUEManager.Instance == null ? 
			                     SpawnPoolManager.Instance.AttemptSpawn( projPrefab, position, muzzleRot.eulerAngles ) :
			                     SpawnPoolManager.Instance.SpawnFirstForced( projPrefab, position, muzzleRot.eulerAngles );
			
            if(projObj == null)
            {
                return;
            }
			
			// Position and rotation are set again on the spawned object, whatever the pool
			// applied.
			projObj.transform.position = position;
			projObj.transform.rotation = muzzleRot;

            Bullet projectile = projObj.GetComponent<Bullet>();

            projectile.owner = owner;
            projectile.speed = bulletSpeed;
            projectile.specialOwner = SpecialOwner.NONE;
            projectile.direction = muzzleRot * Vector3.forward;
			projectile.damageModifiers = modAggregator.GetDamageModifiers();
			projectile.damageKnockBack = Vector3.zero;
            projectile.oneHit = true;

            // Unlike the spawn manager path, this path has no totem override for possessed owners.
            if (miniOwner != null)
            {
                projectile.DataSet = miniOwner.ShooterIndex;
                projectile.specialOwner = miniOwner.SpecialOwnerType;
            }
        }
		
    }
    #endregion

    #region AIOperation

    /// <summary>
    /// Lets an inactive gun keep cooling while overheated.
    /// </summary>
    public override void InactiveUpdate()
    {
        if (overHeated)
        {
            CoolDown();
        }
    }
    #endregion
};
