/*
 * A gun built from one or more firing objects, each carrying a BulletFireBehavior and driven
 * together as one attack behavior. Awake collects one BulletFireBehavior for each entry in
 * multiGunList, or from the gun's own object when the list is empty. Start, stop, inactive update,
 * harmless and activation calls are all passed to each entry of that array. Overheating is read
 * back from the firing objects into a state variable; with idleWhenOverHeated set, the gun ignores
 * both StartAttacking and InactiveUpdate while overheated. AttachGuns parents each firing object
 * to a hand node and passes the owner, targeting and aim settings down, and attachments are loaded
 * asynchronously into the attachmentsRefs slots.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Combat/Gun")]
public class Gun : AttackBehaviorInterface
{

    [System.Serializable]
    public class LoadingConfiguration
    {
        public Loader.BundleDetails gunBundleDetails;
        public InventoryItem[] gunAttachmentBundleDetails;
    }

    [System.Serializable]
    public class Attachment
    {
        public Loader.BundleDetails attachmentBundleDetails;
        public Transform attachmentTransform;
    }

    /// <summary>
    /// Attachment_Max is 4 and sizes attachmentsRefs.
    /// </summary>
    public enum AttachmentIndexes
    {
        Attachment0 = 0,
        Attachment1,
        Attachment2,
        Attachment3,
        Attachment_Max
    }
	
	/// <summary>
	/// Numbered on from StateBehavior.VariableIndex, so VariableCount ends one past
	/// IdleWhenOverHeated.
	/// </summary>
	protected enum GunStateVariables
	{
		Shooting = StateBehavior.VariableIndex,
		OverHeated,
		IdleWhenOverHeated,
		
		VariableCount
	}


    public enum HANDEDNESS
    {
        RIGHT_HAND = 0,
        LEFT_HAND = 1,
        BOTH_HANDS = 2
    };

    public HANDEDNESS handedness;
    public GameObject[] multiGunList = null;                                // multi-gun components
    public bool restrictAngleAdjustToYAxis;
    public bool useOwnerDirectionForFiring;
    public float playerSpeedModifier;
    public float playerSpeedAttackModifier;

    public bool idleWhenOverHeated;
    
    /// <summary>
    /// Four slots, one per AttachmentIndexes value; LoadAttachments and UnEquipAttachments read
    /// each slot's bundle details and transform.
    /// </summary>
    [HideInInspector]
    public Attachment[] attachmentsRefs = new Attachment[(int)AttachmentIndexes.Attachment_Max];
    
    /// <summary>
    /// The attachment slot in use.
    /// </summary>
    [HideInInspector]
    public int AttachmentSlot;

    GunAttachment[] attachments;
    TargetingBehaviorInterface targetingInterface;
    
    BulletFireBehavior[] attackInterfaces;
    RendererManager rendererManager;

    public override TargetingBehaviorInterface TargetingInterface
    {
        set { targetingInterface = value; }
    }
    
    /// <summary>
    /// Passes the layer to each firing object's bullet manager and turns on layer placement; firing
    /// objects without a bullet manager only keep the field.
    /// </summary>
    public ShieldRingLayerType ShieldRingLayer
    {
		set
        {
			shieldRingLayer = value;
            
			if (attackInterfaces != null)
            {
                foreach (BulletFireBehavior bulletFire in attackInterfaces)
                {
                    if ( bulletFire.bulletManager != null )
                    {
                        bulletFire.bulletManager.shieldRingLayer = value;
                        bulletFire.bulletManager.placesEntitiesIntoCorrectLayers = true;

                    }
                }
            }
        }
    }
    
    void Awake()
    {
        // Runs before attackInterfaces exists, so here only the field is set.
        ShieldRingLayer = ShieldRingLayerType.None;

        if (multiGunList == null || multiGunList.Length == 0)
        {
            // With no list, or an empty one, the gun's own object is its only firing object.
            multiGunList = new GameObject[1] { this.gameObject };
        }
        
        attackInterfaces = new BulletFireBehavior[multiGunList.Length];

        for (int i = 0; i < multiGunList.Length; i++)
        {
            // GetComponent yields null for an object without the behavior, and that null stays in
            // the array.
            attackInterfaces[i] = multiGunList[i].GetComponent<BulletFireBehavior>();
        }
		
		// With the default arguments, GetComponentsInChildren finds attachments on active objects
		// only.
		attachments = GetComponentsInChildren<GunAttachment>();
    }
    
    void OnDestroy()
    {
        // Destroying the gun unparents and deactivates its firing objects instead of taking them
        // down with it.
        DetachGuns();
    }
    
    #region Operation
    public override void StartAttacking()
    {
		UpdateOverHeated();
		// With idleWhenOverHeated off, an overheated gun still passes the call on, and each
		// BulletFireBehavior then ignores it itself.
		if (GetBool((int)GunStateVariables.OverHeated) && idleWhenOverHeated) return;
		
		SetBool((int)GunStateVariables.Shooting, true);
        
        foreach (BulletFireBehavior bulletFire in attackInterfaces)
        {
            bulletFire.StartAttacking();
        }        
    }
    
    public override void StartAttacking(Vector3 direction)
    {
        // The direction is ignored; firing objects aim from their own nodes.
        StartAttacking();
    }
    
    public override void StopAttacking()
    {
        foreach (BulletFireBehavior bulletFire in attackInterfaces)
        {
            bulletFire.StopAttacking();
        }
		
		SetBool((int)GunStateVariables.Shooting, false);
    }

    public override void InactiveUpdate()
    {
		UpdateOverHeated();
		if (GetBool((int)GunStateVariables.OverHeated) && idleWhenOverHeated) return;
        
        foreach (BulletFireBehavior bulletFire in attackInterfaces)
        {
            // Inactive firing objects are not updated, so they do not cool.
            if (bulletFire.gameObject.activeInHierarchy)
                bulletFire.InactiveUpdate();
        }
    }

    /// <summary>
    /// The gun is overheated while any of its firing objects is.
    /// </summary>
    void UpdateOverHeated()
    {
        bool overHeated = false;
        foreach (BulletFireBehavior bulletFire in attackInterfaces)
        {
            // Overheated if any firing object is: the flags are OR-ed together.
            overHeated |= bulletFire.overHeat;
        }
        SetBool((int)GunStateVariables.OverHeated, overHeated);
    }
    #endregion

    #region Gun
    public void AttachGuns(Transform[] handNode, GameObject owner)
    {
        // Counts must match exactly, or nothing is attached. Example: two firing objects need two
        // hand nodes.
        if (multiGunList.Length == handNode.Length)
        {
            for (int i=0; i<multiGunList.Length;i++)
            {
                AttachGun(multiGunList[i],handNode[i],owner);
            }
        }
    }

    void AttachGun(GameObject gun, Transform node, GameObject owner)
    {
        // Local transform is reset so that the object sits exactly on the node at unit scale.
        gun.transform.parent = node;

        gun.transform.localPosition = Vector3.zero;
        gun.transform.localEulerAngles = Vector3.zero;
        gun.transform.localScale = Vector3.one;
        
        gun.SetActive(true);

        // When the flag is off, the world rotation is copied from the owner; when it is on, the
        // object keeps the node's rotation.
        if (!useOwnerDirectionForFiring) gun.transform.eulerAngles = owner.transform.eulerAngles;

        // Every firing object is set up on each AttachGun call, so with N firing objects this loop
        // runs N times in all.
        if (attackInterfaces != null)
        {
            foreach (BulletFireBehavior bulletFire in attackInterfaces)
            {
                bulletFire.TargetingInterface = targetingInterface;
                bulletFire.owner = owner;
                bulletFire.FindOwner();
                bulletFire.restrictAngleAdjustToYAxis = restrictAngleAdjustToYAxis;
            }
        }
    }

    public void DetachGuns()
    {
        foreach(BulletFireBehavior bulletFire in attackInterfaces)
        {
            // A firing object already destroyed, or one without the behavior, has nothing to detach.
            if (bulletFire == null)
                continue;
            Debug.Log("detaching Gun");
            GameObject firingObject = bulletFire.gameObject;
            // Unparented and deactivated, not destroyed; DestroyGuns does the destroying.
            firingObject.transform.parent = null;
            firingObject.SetActive(false);
        }
    }

    public void DestroyGuns()
    {
        foreach (BulletFireBehavior bulletFire in attackInterfaces)
        {
            if (bulletFire != null)
                Destroy(bulletFire.gameObject);
        }
    }
    #endregion

    #region Attachments
    public void LoadAttachments(InventoryItem[] attachmentItems)
    {
        // Only the length of attachmentItems matters here: it caps how many slots, counted from
        // slot 0, are loaded.
        for (int i = 0; i < attachmentsRefs.Length && i < attachmentItems.Length; i++)
        {
            Attachment attachmentState = attachmentsRefs[i];

            Loader.LoadAssetInfo loadInfo = new Loader.LoadAssetInfo();
            loadInfo.bundleToLoad = attachmentState.attachmentBundleDetails.unityBundleName;
            loadInfo.assetToLoad = attachmentState.attachmentBundleDetails.prefabAssetName;
            loadInfo.loadType.parentTransform = attachmentState.attachmentTransform;

            // Asynchronous; LoadComplete runs when the prefab is ready, under the slot's
            // transform.
            Loader.Instance.StartLoad(loadInfo, LoadComplete);
        }
    }
    
    void LoadComplete(GameObject attachmentObj, object assetInfo)
    {
		GunAttachment attach = attachmentObj.GetComponent<GunAttachment>();
        // Ties the attachment to the owner's Actor, so owner must be set by the time the load
        // completes.
        attach.Owner = owner.GetComponent<Actor>();
    }

    public void UnEquipAttachments()
    {
        foreach ( Attachment attachment in attachmentsRefs )
        {
            Destroy(attachment.attachmentTransform.gameObject);
        }
    }
    #endregion
	
	#region Hide/Show
    public void SetGunVisibility(bool vis)
    {
        if ( multiGunList != null )
        {
            foreach (GameObject gun in multiGunList)
            {
				// Shows or hides the children of each gun object.
				Utils.SetChildrenActive(gun, vis);
            }
        }
    }
	
    public void SetGunActive(bool active)
    {
        foreach (BulletFireBehavior fireBehavior in attackInterfaces)
        {
            // Unlike SetGunVisibility, this toggles the firing objects themselves.
            fireBehavior.gameObject.SetActive(active);
        }
    }
	#endregion
	
	#region HarmlessGun
	public void SetHarmless(bool isHarmless)
	{
		foreach ( BulletFireBehavior bulletFire in attackInterfaces ) 
		{
			bulletFire.harmless = isHarmless;
		}
	}
	#endregion
};
