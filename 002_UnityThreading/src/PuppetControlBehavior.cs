/*
 * Spawns or reactivates a puppet Actor when attacking and sets it up to act for the owner. The
 * puppet gets the owner, the targeting as its totem target, a held target, the puppet flag, and
 * the owner's equipped items as its weapon configuration. StopAttacking kills the puppet and
 * deactivates it, and OnDisable despawns it to the pool. The reference is kept, so later attacks
 * reactivate the same puppet.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Combat/PuppetControlBehavior")]
public class PuppetControlBehavior : AttackBehaviorInterface
{
    public MultiAudioObject fireAudio;

    public EntitySpawnManager puppetManager;
    protected Actor puppet;

    public TargetingBehaviorInterface targetingInterface;

    public override TargetingBehaviorInterface TargetingInterface
    {
        set { targetingInterface = value; } 
           
    }
    
    void Start()
    {
    }
    
    void OnDisable()
    {
        if (puppet != null)
        {
			SpawnPoolManager.Instance.Despawn( puppet.gameObject, true, false );
        }
    }
    
    public void OnDestroy()
    {
    }
    
    #region Operation
    public override void StartAttacking()
    {
        // A puppet is spawned when there is none; an inactive one is reactivated.
        if (targetingInterface == null || puppet == null || puppet.gameObject.activeInHierarchy == false)
        {
            // A new puppet is spawned only when none is held; a held one is reactivated instead.
            if (puppetManager != null && puppet == null)
            {
                GameObject spawnedObj = puppetManager.CreateEntityAtCurrentLocation() as GameObject;
                puppet = spawnedObj == null ? null : spawnedObj.GetComponent<Actor>();
            }
            else if (puppet != null)
            {
                puppet.gameObject.SetActive(true);
            }
        }

        if (owner != null && puppet != null)
        {
            // The setup runs again on every call, including the weapon configuration.
            puppet.owner = owner.GetComponent<Actor>();
            puppet.SetTotemTarget(targetingInterface);
            puppet.TargetingBehavior.HoldTarget = true;
            puppet.isPuppet = true;
            puppet.WeaponManager.Configure(puppet.Gear, owner.GetComponent<Actor>().Gear.equippedItems);

            // The fire audio plays on the owner on every call that has a puppet.
            SoundManager.Instance.Play( fireAudio, owner );
        }
    }
    
    public override void StopAttacking()
    {
        if (puppet != null)
            puppet.Kill();
	    OnStopAttacking();
    }

    void OnStopAttacking()
    {

        if (puppet != null)
        {
            puppet.gameObject.SetActive(false);
        }
        
    }
    #endregion
}
