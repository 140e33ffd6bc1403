/*
 * Turns fire-stick input into attacks each frame on a StateBehavior. OnEnable finds the entity and
 * its stick input once. Update skips entities controlled by a remote player, works out the aim
 * from the stick, writes it back as the stick's GlobalAimDirection, and then starts or stops the
 * attack. While StickActive is set and the reorient timer runs, the aim blends from the stick
 * toward this object's forward. Friendly-aligned actors attack on every frame, and a
 * BulletFireBehavior under them has its bullet manager and muzzle controller references cleared.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Combat/StickInputShootController")]
public partial class StickInputShootController : StateBehavior
{
    Entity entity;
    StickInput stickInput;

	bool stickActive = false;
	
    public AttackBehaviorInterface shootingInterace;

    public bool forceFacing = false;        /// ignore the titl faceing the direction of travel
    public float facingReorientDelay = 0;   /// time since release from shooting and recalculation of the direction of travel

    float facingReorientTimer = 0;          /// counts accumulated time to delay reorientation of direction of travel

    protected enum ShootStickStateVariables
    {
        StickActive = VariableIndex,
        FacingDelayTimer,

        VariableCount
    }

    Multiplayer multiplayer;

    public bool nonPlayerDisable = false;
    void Start()
    {
    }
    
    void OnEnable()
    {
		// Activates this object's children along with it.
		gameObject.SetActiveRecursively(true);
		
		// The entity and stick are looked up once and kept across enables.
		if (stickInput == null) {
		
	        multiplayer = Multiplayer.GetInstance();
	        entity = InputSourceHelper.FindEntityForShootInput(gameObject);
	        stickInput = InputSourceHelper.FindFireInputForEntity(entity);
		}

		if ( entity != null )
		{
			Actor actorEntity = entity.gameObject.FindComponent<Actor>();
			if (actorEntity != null)
			{
				// Overwritten from the actor whenever one is found.
				nonPlayerDisable = actorEntity.structureSpawnerDisabled;
			}
		}
		
		if (nonPlayerDisable)
		{
			Debug.LogWarning("Structure Control Disabled");
		}
    }
    
    void OnDisable()
    {
		gameObject.SetActiveRecursively(false);
        StopAttacking();
    }
    
    void Update()
    {
        Vector3 dir;

        if (multiplayer != null)
        {
            // Does nothing when there is no entity or when it belongs to a non-local authorized
            // player.
            if (entity == null || multiplayer.IsPlayerNonLocalAuthorized(entity.gameObject.FindAncestor<Actor>()))
            {
                return;
            }
        }

        Alignment desiredAlignment = Alignment.Enemy;

        Actor actor = null;
        if (entity != null)
            actor = entity.gameObject.FindComponent<Actor>();
        // Without an actor, the alignment stays Enemy.
        if (actor)
            desiredAlignment = actor.AttackAlignment;

        if (Alignment.Friendly == desiredAlignment)
        {
            if (shootingInterace is BulletFireBehavior)
            {
                BulletFireBehavior bulletBeh = (BulletFireBehavior)shootingInterace;
                // Clears these references on every friendly frame.
                bulletBeh.bulletManager = null;
                bulletBeh.muzzleController = null;
            }
        }


        if (GetBool((int)ShootStickStateVariables.StickActive) == true)
        {
            // As time passes, start aligning with our movement 'facing'
            if (facingReorientDelay > 0 && facingReorientTimer > 0)
            {
                facingReorientTimer -= Time.deltaTime;
                // Example: delay 1 with 0.5 left gives SmoothStep(0.25, 1, 0.5) = 0.625 of the way
                // toward forward; forceFacing goes straight to 1.
                float t = forceFacing ? 1 : Mathf.SmoothStep(.25f, 1, 1 - facingReorientTimer / facingReorientDelay);

                dir = stickInput.GlobalAimDirection = Vector3.Lerp(stickInput.GlobalDirection, transform.forward, t);
            }
            else
            {
                dir = stickInput.GlobalAimDirection = stickInput.GlobalDirection;
            }
        }
        else
        {
            dir = stickInput.GlobalAimDirection = stickInput.GlobalDirection;
        }

        // used for the target direction
        bool overHeated = false;
        if (shootingInterace is BulletFireBehavior)
        {
            BulletFireBehavior bulletBeh = (BulletFireBehavior)shootingInterace;
            // Reads the overheat flag of the bullet behavior.
            overHeated = bulletBeh.overHeat;
        }

        GunManager manager = shootingInterace is GunManager ? (GunManager)shootingInterace : null;

        if (Alignment.Friendly == desiredAlignment)
        {
            StartAttacking(dir);
        }
        else
        {
            // A GunManager attacks while the stick is active, other behaviors while GoingTo is
            // set, and an overheated gun keeps receiving calls; otherwise the attack stops.
            if (manager != null && stickInput.active) StartAttacking(dir);
            else if (manager == null && stickInput.GoingTo) StartAttacking(dir);
            else if (overHeated) StartAttacking(dir);
            else
            {
                StopAttacking();
            }
        }
    }
}
