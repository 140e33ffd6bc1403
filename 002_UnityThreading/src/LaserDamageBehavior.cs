/*
 * An instant-hit beam. Each StartAttacking call points this object along the given direction and
 * raycasts up to DefaultLaserLength against collisionLayer. A hit Entity is damaged once through
 * this object's DamagePayload, and an impact effect is spawned at the hit. The child LineRenderer
 * is stretched from the origin to the hit, or to full length on a miss. A single persistent impact
 * effect spawned in Awake follows the object in Update and is shown only while the last ray hit.
 * StopAttacking clears the hit and hides the beam. Damage is dealt once per call, so steady damage
 * needs the caller to call StartAttacking every frame.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Combat/LaserDamageBehavior")]
public class LaserDamageBehavior : AttackBehaviorInterface
{
    /// <summary>
    /// How far the ray reaches, and the beam's length when it hits nothing: the engine's default
    /// camera far clip plane, so a beam reaches as far as the default camera draws.
    /// </summary>
    public static readonly float DefaultLaserLength = 1000f;

    [HideInInspector]
    public Transform node;   // bullets are instantiated from this node

    public GameObject impactEffect;

    public LayerMask collisionLayer;

    public bool attackOnEnable;

    LineRenderer lineRenderer;
    Material lineMaterial;
    MuzzleController muzzleController;

    GameObject impactEffectInstance;

    Ray laser;

    /// <summary>
    /// Set by ApplyDamage and read by Update to show or hide the persistent impact effect.
    /// </summary>
    bool hit = false;

    void Awake()
    {
        lineRenderer = transform.GetComponentInChildren<LineRenderer>();

        if (lineRenderer != null)
            lineMaterial = lineRenderer.material;

        muzzleController = transform.GetComponentInChildren<MuzzleController>();

        // Spawned once and reused for the object's whole life.
        if (impactEffect)
            impactEffectInstance = SpawnPoolManager.Instance.AttemptSpawn(impactEffect, transform.position, Quaternion.identity);
    }

    void Start()
    {

    }

    void OnEnable()
    {
        if (attackOnEnable)
            StartAttacking();
    }

    void OnDisable()
    {

    }

    void OnDestroy()
    {
        // Unparented before stopping; the persistent impact effect goes back to the pool.
        transform.parent = null;
        StopAttacking();

        if (impactEffectInstance != null)
        {
            impactEffectInstance.transform.parent = null;
            SpawnPool.Destroy(impactEffectInstance.transform);
        }
    }

    void Update()
    {
        if (impactEffectInstance)
        {
            // Follows this object's position every frame.
            impactEffectInstance.transform.position = transform.position;

            if (hit)
                impactEffectInstance.SetActive(true);
            else
                impactEffectInstance.SetActive(false);
        }
    }

    public override void StartAttacking()
    {
        // Uses the object's own forward, so the rotation below only re-rolls it to the owner's up
        // axis.
        StartAttacking(transform.forward);
    }

    public override void StartAttacking(Vector3 direction)
    {
        if (owner == null)
        {
            Debug.Log("shooting with no owner on " + gameObject.name);
            return;
        }
        FindOwner();

        // Resets the base attack timer on every call.
        attackTimer = attackRate;

        if (direction != null)
        {
            Quaternion laserRotation = Quaternion.LookRotation(direction, owner.transform.up);
            transform.rotation = laserRotation;
        }

        ApplyDamage(direction);
    }

    public override void StopAttacking()
    {
        hit = false;

        if (lineRenderer != null)
            lineRenderer.enabled = false;
    }

    void FindLineRenderer()
    {
        lineMaterial = lineRenderer.material;
    }

    public virtual void ApplyDamage(Vector3 direction)
    {

        laser = new Ray(transform.position, direction);
        RaycastHit laserRaycast;

        // Stored in the field so Update can show or hide the impact effect.
        hit = Physics.Raycast(laser, out laserRaycast, DefaultLaserLength, collisionLayer);

        if (hit)
        {
            if (impactEffectInstance)
            {
                // The impact is pulled 0.15 back along the ray; on a Bullet it sits exactly at the
                // hit point.
                float adjImpactDistance = 0.15f;
                if (laserRaycast.collider.gameObject.GetComponent<Bullet>())
                    adjImpactDistance = 0.0f;

                impactEffectInstance.transform.position = laserRaycast.point - laser.direction * adjImpactDistance;
            }

            // Determine if we actually hit the building or a transformer.
            CombatEntity combatEntity = laserRaycast.collider.gameObject.GetComponent<CombatEntity>();

            if (combatEntity != null)
            {
                // Layer test: for example, layer 8 needs bit 256 set in collisionLayer.
                if ((collisionLayer & 1 << combatEntity.gameObject.layer) > 0)
                {
                    // Only Entity instances take damage here; other combat entities are only hit
                    // visually.
                    if (combatEntity is Entity)
                    {
                        DirectDamageSource damageSource = new DirectDamageSource(GetComponent<DamagePayload>());
                        damageSource.DamageModifiers = modAggregator.GetDamageModifiers();

                        if (gunStatsComponent != null)
                        {
                            // A shot made is counted before the report, and a hit only when the
                            // report returns true.
                            gunStatsComponent.DamageStat.IncrementShotMade();
                        }

                        bool attackLanded = ((Entity)combatEntity).EntityDamage.attackReported(damageSource);

                        if (gunStatsComponent != null && attackLanded)
                        {
                            gunStatsComponent.DamageStat.IncrementShotHit();
                        }
                    }
                }
            }

	        Entity otherEntity = laserRaycast.collider.gameObject.FindOwningComponent<Entity>();

	        if (impactEffect != null)
	        {
				bool pulledFromPool = false;
	            // Spawned 0.02 off the surface along its normal; pulledFromPool reports whether
	            // the instance came from the pool.
	            GameObject spawnedObject = SpawnPoolManager.Instance.AttemptSpawn (impactEffect, laserRaycast.point + (laserRaycast.normal * 0.02f), Quaternion.identity, true, ref pulledFromPool);
				// Turns the effect's up axis onto the surface normal.
				spawnedObject.transform.rotation = Quaternion.FromToRotation (Vector3.up, laserRaycast.normal);

				// Only a newly made effect is parented to the hit transform.
				if (!pulledFromPool)
					spawnedObject.transform.parent = laserRaycast.transform; // Embed in whoever we damaged.

	            AudioController effectAudioController = spawnedObject.GetComponentInChildren<AudioController>();

	            if (effectAudioController != null)
	            {
	                SoundManager.Instance.Play(effectAudioController.audio, spawnedObject);
	            }

	            AdjustEffectOrientation effectOrientation = spawnedObject.GetComponentInChildren<AdjustEffectOrientation>();

	            if (effectOrientation != null)
	            {
	                effectOrientation.surfaceHit = laserRaycast.point;
	                effectOrientation.impactDirection = -direction;

	                if (otherEntity != null)
	                    otherEntity.Recolorer.ApplyColorization(spawnedObject);
	            }
	        }
        }

        if (lineRenderer != null)
        {
            lineRenderer.SetPosition(0, laser.origin);
            Vector3 laserEnd = Vector3.zero;

            if (hit)
            {
                // On a hit, the beam runs 5 units past the hit point along the direction.
                laserEnd = laserRaycast.point + direction * 5.0f;
            }
            else
            {
                // On a miss, the beam runs the full DefaultLaserLength.
                laserEnd = laser.origin + laser.direction * DefaultLaserLength;
            }

            lineRenderer.SetPosition(1, laserEnd);

            lineRenderer.enabled = true;
        }
    }


};
