/*
 * An attack behavior that triggers a performance modification instead of firing. Start looks up
 * the owner's equipped gun item, renames this object to its definition, and registers a weapon
 * modification with the owner's aggregator, built from the item's level and stat modifiers. It
 * then activates the modification object. StartAttacking uses the power-up once per press, and
 * only when the owner Actor is not harmless. OnDisable zeroes the modification's duration and
 * timer.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Combat/PowerUpFireBehavior")]
public class PowerUpFireBehavior : AttackBehaviorInterface
{
	public ApplyPerformanceModificationBehavior performanceModification;
	
	bool shooting = false;
    public MultiAudioObject fireAudio;
	
	void Start()
	{
		// The owner Actor needs its InventoryManager (Gear), and this object is renamed to the item
		// definition.
		InventoryItem gunItem = ShopInventoryCommon.Instance.GetItemWithKey( owner.GetComponent<Actor>().Gear.equipedGun );
		name = gunItem.itemDefinition;
		ItemData data = ShopInventoryCommon.Instance.GetDataForID(name);
		PerformanceModificationAggregator agg = owner.GetComponentInChildren<PerformanceModificationAggregator>();
		performanceModification.performanceModification = agg.AddNewWeaponModification(data.Level, data.statModifiers);
		performanceModification.gameObject.SetActive(true);
	}
	
    void OnDisable()
    {
        performanceModification.performanceModification.DurationSecs = 0;
        performanceModification.performanceModification.DurationTimer = 0;
    }
    
    public override void FindOwner()
    {
        base.FindOwner();
        
        PerformanceModificationAggregator gunModificationAggregator = owner.GetComponent<PerformanceModificationAggregator>();
        
        if (gunModificationAggregator != null)
        {
            // Registers an empty modification with an aggregator found on the owner object itself.
            gunModificationAggregator.AddNewWeaponModification(new PerformanceModification());
        }
    }

    public override void StartAttacking()
    {
		if (!shooting)
		{         
            UsePowerUp();
		}
		
		shooting = true;
    }
    
    public override void StopAttacking()
    {
		shooting = false;
    }

	void UsePowerUp()
	{
        if (owner.GetComponent<Actor>().harmless == false)
		  performanceModification.ActivatePowerUp();
	}
};
