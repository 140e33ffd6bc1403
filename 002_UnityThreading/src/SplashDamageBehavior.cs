/*
 * Deals area damage around a node or the owner. ApplyDamage gathers colliders in a sphere on
 * layerObject and skips non-combat, friendly and out-of-cone targets. It scales the payload by
 * damageFallOff at each target's distance and reports it, and passes damage modifiers to
 * shield-ring structures that have no Entity. An attack is immediate when attackRate is 0;
 * otherwise damageTimer runs it from Update every attackRate until StopAttacking, or once when
 * duration is 0. The static CreateSplashDamage borrows an existing SplashDamageBehavior on the
 * owner or its controller for a one-off, full-circle blast.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Combat/SplashDamageBehavior")]
public class SplashDamageBehavior : AttackBehaviorInterface
{
    [HideInInspector]
    public float radius;                         // radius of effect
    [HideInInspector]
    public float radiusStart;                    // radius at which the effect begins
    [HideInInspector]
    public bool drawCollisionSphere;
    [HideInInspector]
    public float damageCone;                   // full angle of splash segment that does damage    
    [HideInInspector]
    public float duration;
    [HideInInspector]
    public Transform node;                       // location to start effect

    public AnimationCurve damageFallOff;           // a curve that describes how damage falls off over area of effect
    public LayerMask layerObject;
    public bool attackOnEnable;
    public GameObject entityEffect;
    public MultiAudioObject attackAudio;

    /// <summary>
    /// Positive while a hit is pending; 0 means idle.
    /// </summary>
    protected float damageTimer;
    protected bool sfxPlayed;
    
    protected DamagePayload damage;
    
    void Awake()
    {
        // The hit this splash deals sits beside it.
        damage = GetComponent<DamagePayload>();
    }
    
    void Start()
    {
        if (attackOnEnable)
            StartAttacking();
    }
    
    void OnEnable()
    {
        // Re-enabling arms the timer, so a hit follows after attackRate.
        if (attackOnEnable)
            damageTimer = attackRate;
    }
    
    void OnDisable()
    {
		SoundManager.Instance.Stop( attackAudio, gameObject );
    }
    
    void Update()
    {
        // Counts down only while positive. Example: attackRate 0.5 and duration 2 give a first hit
        // after 2.5 seconds, then a hit every 0.5 seconds until StopAttacking; with duration 0,
        // the first hit also stops it.
        if (damageTimer > 0 && (damageTimer -= Time.deltaTime) <= 0)
        {
            ApplyDamage();
            damageTimer = attackRate;

            if (duration == 0)
                StopAttacking();
        }
    }

    #region AttackManually

    public override void StartAttacking()
    {
        // attackRate 0 hits at once; otherwise the first hit waits duration plus attackRate.
        if (attackRate == 0)
            AttackImmediate();
        else
            damageTimer = duration + attackRate;

        sfxPlayed = false;
    }

    public override void StopAttacking()
    {
		damageTimer = 0;
    }

    public virtual void AttackImmediate()
    {
        // With no node, the damage centers on the owner, and the entity effect spawns at the
        // owner.
        if (node == null)
        {
            ApplyDamage();

            if (entityEffect != null)
                SpawnPoolManager.Instance.AttemptSpawn(entityEffect, owner.transform.position, Quaternion.identity);
        }
        else
        {
            // A node with its own splash deals the damage itself; a node without one is hit from
            // here, at the node's position.
            SplashDamageBehavior splash = node.gameObject.GetComponent<SplashDamageBehavior>();
            if (splash != null)
            {
                splash.AttackImmediate();
                splash.sfxPlayed = false;      // let the parent play its own sound
            }
            else
            {
                ApplyDamage();
            }
        }

		// The sound plays once per attack, until StartAttacking clears sfxPlayed.
		if ( attackAudio != null && !sfxPlayed ) {
            sfxPlayed = true;
            SoundManager.Instance.Play( attackAudio );
        }
    }

    protected virtual void ApplyDamage()
    {
        // Origin and aim come from the node when set, otherwise from the owner.
        Vector3 location = node == null ? owner.gameObject.transform.position : node.position;
        Vector3 direction = node == null ? owner.gameObject.transform.forward : node.forward;
        ApplyDamage(location, direction, radius, damageCone, damage, layerObject, owner.GetComponent<Actor>(), damageFallOff, entityEffect);
    }


    protected static void ApplyDamage(Vector3 loc, Vector3 dir, float rad, float cone, DamagePayload damage,
												                LayerMask layers, Actor owner, AnimationCurve fallOff, GameObject vfx)
    {
        // The overlap tests collider bounds, but distance is measured to each transform, so a
        // collider can overlap while its center lies beyond rad and then be skipped below.
        Collider[] cols = Physics.OverlapSphere(loc, rad, layers);
        if (cols != null)
        {
            foreach (Collider col in cols)
            {
                if (col.GetComponent<CombatEntity>() == null)
                    continue;
                if (owner != null)
                {
                    CombatEntity combatEntity = col.GetComponent<CombatEntity>();
                    Entity ownerEntity = owner.GetComponent<Entity>();
                    // Targets friendly to the owner's Entity are skipped; without an owner,
                    // nothing is filtered.
                    if (ownerEntity != null && combatEntity != null)
                    {
                        if (Entity.GetRelationship(ownerEntity, combatEntity, false) == Alignment.Friendly)
                            continue;
                    }
                }
                Vector3 dst = col.transform.position - loc;
                float currentRadius = dst.magnitude;
                // Points from the target back toward the center, flattened to horizontal.
                Vector3 impulse = (loc - col.transform.position).normalized;
                impulse.y = 0;

                // The cone is a full angle. Example: 90 keeps targets within 45 degrees of dir,
                // and 360 keeps every target.
                if (Vector3.Angle(dir, dst.normalized) > cone / 2)
                    continue;
                if (currentRadius > rad)
                    continue;


                // Spawned before the building check, so a skipped building still shows the effect.
                if (vfx != null)
                    SpawnPoolManager.Instance.AttemptSpawn(vfx, col.transform.position, Quaternion.identity);

                if (col.GetComponentInChildren<DestroyableBuilding>() != null)
                {
                    // Buildings are spared while DestroyableBuilding reports the area as critical.
                    if(DestroyableBuilding.IsAreaCritical())
                        continue;  
                }
                
                Entity otherEntity =  col.gameObject.FindOwningComponent<Entity>();
             
                if (otherEntity != null)
                {
					// fallOff is evaluated at the raw distance, not a fraction. For a payload of 100
					// with the curve at 0.5 for distance 3, the target takes 50.
					float adjustedDamage = damage.damage * fallOff.Evaluate( currentRadius );

					DirectDamageSource newDamage = (DirectDamageSource)damage.DuplicateWithNewDamage( adjustedDamage );

					// 1 at the center, 0 at the edge. Example: rad 4 at distance 3 gives 0.25.
					newDamage.damageVolume = 1 - currentRadius / rad;
                    // Keeps the payload's impulse strength but replaces its direction with the
                    // per-target one.
                    newDamage.impulse = newDamage.impulse.magnitude * impulse;
					
					bool attackLanded = otherEntity.EntityDamage.attackReported( newDamage );

                    // Stats come from the owner, or else from its aggregator's sendStats.
                    PlayerSendMultiplayerStats stats = owner == null ? null : owner.GetComponent<PlayerSendMultiplayerStats>();

                    if (stats == null && owner != null)
                    {
                        PerformanceModificationAggregator performanceAggregator = owner.GetComponent<PerformanceModificationAggregator>();
                        stats = performanceAggregator == null ? null : performanceAggregator.sendStats;
                    }

                    if (stats != null && attackLanded)
                    {
                        stats.DamageStat.IncrementShotHit();
                    }
                }
                else
                {
                    LayerMask shieldRingLayers = (1 << Layers.BuildingRing) | (1 << Layers.BaseRing) | (1 << Layers.PowerupRing) | (1 << Layers.AreaDamageRing) | (1 << Layers.BarrierRing);
                    // True only when the collider's layer bit is already in the mask, because
                    // OR-ing it in then leaves the mask unchanged.
                    if (shieldRingLayers == (shieldRingLayers | (1 << col.gameObject.layer)))
                    {
                        OnDamageStruct onDamage = col.GetComponent<OnDamageStruct>();
                        if (onDamage != null)
                        {
                            onDamage.OnDamage(damage.damageModifiers);
                        }
                    }
                }
            }
        }
    }



    #endregion
    
    #region WhoDunnit
    
    public override void FindOwner()
    {
        base.FindOwner();
        
        // The aggregator is taken from the owner, so owner must be set first.
        modAggregator = owner.GetComponent<PerformanceModificationAggregator>();
    }
    
    #endregion

    #region CallRightAways
    /// <summary>
    /// Needs a SplashDamageBehavior under the owner or under the actor controlling it, or nothing
    /// happens. Its damage, radius and layer are overwritten and keep those values afterwards.
    /// </summary>
    public static void CreateSplashDamage(Vector3 position, float hitPoints, bool canGib, float knockBackVelocity, LayerMask layerObject, float radius, ShieldRingLayerType barrierType, Actor owner)
	{
        Transform ownerTransform = owner.gameObject.transform;
		
		SplashDamageBehavior splash = ownerTransform.GetChildComponent<SplashDamageBehavior>();
		
        if (splash == null)
		{
			// Steal values from controlling entity.
			splash = owner.owner == null ? null : owner.owner.transform.GetChildComponent<SplashDamageBehavior>();
		} 
		
        if (splash != null)
		{
			// Overwrites the borrowed component's owner, which is kept afterwards.
			splash.owner = owner.gameObject;
						
	        splash.gunStatsComponent = owner.gunStat;
	
	        splash.damage.damage = hitPoints;
	        splash.damage.causesGib = canGib;
	        splash.damage.shotableBarrierType = barrierType;
            splash.layerObject = layerObject;
            splash.radius = radius;
            // Points from the blast toward the owner; ApplyDamage keeps only its length,
            // knockBackVelocity, and replaces the direction for each target.
            splash.damage.impulse = (owner.gameObject.transform.position - position).normalized * knockBackVelocity;

	        // A 360-degree cone makes the forward direction irrelevant, and the flat curve of 1
	        // deals full damage at any distance; no effect is spawned.
	        ApplyDamage(position, Vector3.forward,
	                        splash.radius, 360.0f,
	                        splash.damage, splash.layerObject, splash.owner.GetComponent<Actor>(), AnimationCurve.Linear(0, 1, 1, 1), null);
        }
    } 
    #endregion
};
