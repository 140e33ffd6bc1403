/*
 * Keeps a fixed pair of gun slots (NumGuns is 2) and sends attacks to the current one. Bundle
 * details are copied from the editor configuration on Awake and may be overwritten by Configure
 * from inventory. Load then requests every slot asynchronously, and LoadComplete files each loaded
 * Gun into slot 0 or 1 by its item type, attaches it to the owner's weapon nodes and resolves
 * attachment bundles from stored levels. Switching is split: SetCurrentGunIndex only records the
 * new index, and the show-weapon state's begin and complete handlers hide the previous gun and
 * show the current one. GunChangedEvent fires when a gun is shown.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Scripts/Combat/GunManager")]
public class GunManager : AttackBehaviorInterface
{
    public delegate void OnGunChanged(Gun currentGun);
    public event OnGunChanged GunChangedEvent;

    public static readonly int NumGuns = 2;

    /// <summary>
    /// ApplyEditorConfig copies these references into gunBundleDetails, so Configure's writes
    /// change these same objects.
    /// </summary>
    [HideInInspector]
    public Gun.LoadingConfiguration[] editorGunBundleDetails = new Gun.LoadingConfiguration[NumGuns];
    
	public Transform[] gunAttachmentNode = new Transform[NumGuns];
    public TargetingBehaviorInterface targetingInterface;
	
    public string showWeaponStateName;
    public string hideWeaponStateName;
	
    public bool loadOnAwake = true;
    public bool toggleVisibilityOnEnabled = false;

    Gun.LoadingConfiguration[] gunBundleDetails = new Gun.LoadingConfiguration[NumGuns];
    Gun[] gun = new Gun[NumGuns];
    InventoryItem[] gunInventoryItem = new InventoryItem[NumGuns];
    
    int currentGunIndex = 0;
    int previousGunIndex = 0;
	
	/// <summary>
	/// -1 means not yet looked up; OnEnable treats a negative show index as "handlers not
	/// registered".
	/// </summary>
	int stateIndexHideWeapon = -1;
	int stateIndexShowWeapon = -1;
	
    // state variables
    bool switchingGun = false;
    bool attachmentActivated = false;

    PerformanceModification gunPlayerSpeedModification;
    

    int[] gunLevel = new int[NumGuns];
    /// <summary>
    /// One row per slot, sized in LoadComplete to that gun's attachment count.
    /// </summary>
    int[][] attachmentLevel = new int[NumGuns][];
	
	PerformanceModificationAggregator modAggregator;
	
	/// <summary>
	/// Numbered on from the base VariableIndex, for SetBool and GetBool.
	/// </summary>
	protected enum GunManagerStateVariables
	{
		SwitchGuns = VariableIndex,
		AttachmentActive,
		OverHeated,
		IdleWhenOverHeated,
		
		VariableCount
	}

    void Awake()
    {
        // Only logged; loading goes on regardless.
        if (gunAttachmentNode.Length < gun.Length)
            Debug.LogError(string.Format("Expected {0} Gun Attachment Nodes, only {1} specified", gun.Length, gunAttachmentNode.Length));

        ApplyEditorConfig();
    }

    
    void Start()
    {
        
        for (int i = 0; i < gun.Length; ++i)
        {
            // Stops at the first null entry, so only the first missing slot is reported.
            if (gunBundleDetails[i] == null)
            {
                Debug.LogError(string.Format("NULL gunBundleDetails[{0}] ", i));
                break;
            }
        }

        // Despite the name, loading starts in Start, after every Awake has run.
        if (loadOnAwake)
        {
            Equip();
        }
    }

    void LateUpdate()
    {
    }

    /// <summary>
    /// State indices are looked up by name, and the show-weapon handlers are added on the first
    /// enable only.
    /// </summary>
    void OnEnable()
    {
        SetGunVisibility(true);
        SetGunsActive(true);
		
		// Runs on the first enable that has a state controller; later enables skip registration,
		// so the handlers are added only once.
		if (stateController != null && stateIndexShowWeapon < 0)
		{
			stateIndexHideWeapon = stateController.StateIndex(hideWeaponStateName);
			stateIndexShowWeapon = stateController.StateIndex(showWeaponStateName);
	
			stateController.AddOnBeginHandler(StateController.TransitionTypes.Current, stateIndexShowWeapon, OnShowGunBeginListener);
			stateController.AddOnCompleteHandler(StateController.TransitionTypes.Current, stateIndexShowWeapon, OnShowGunCompleteListener);
		}
    }
	
    void OnDisable()
    {
    }

    void OnDestroy()
    {
       UnEquip(false);
    }
    
    #region Operation
    public override void StartAttacking()
    {
        gun[currentGunIndex].StartAttacking();
		
		// Only switch guns when stopped attacking.
		if ( currentGunIndex != previousGunIndex ) 
		{
			// Flags a switch when the index changed since the last show-weapon begin.
			switchingGun = true;
			SetBool((int)GunManagerStateVariables.SwitchGuns, true);
		}
    }
    
    public override void StopAttacking()
    {
        gun[currentGunIndex].StopAttacking();
    }

    public void UnEquip(bool onlyPiecesThatDifferFromConfig)
    {
        // Every slot's firing objects are destroyed, but the slots keep their Gun references.
        for (int i = 0; i < gun.Length; ++i)
        {
            UnEquipGun(i);
        }
    }

    void UnEquipGun(int index)
    {
        if (gun[index] != null)
            gun[index].DestroyGuns();
	}

	#endregion

	#region Editor
    /// <summary>
    /// This allow the units properties to be isolated in derived components. 
    /// These properties are available in the editor (i.e., they are serialized).
    /// </summary>
    public void ApplyEditorConfig()
    {
		// Min guards against an editor array shorter than the slot count.
		for ( int i = 0; i < Mathf.Min(gun.Length,editorGunBundleDetails.Length); ++i ) 
		{
		    gunBundleDetails[i] = editorGunBundleDetails[i];		
		}
	}
    #endregion

    #region Configuration
    /// <summary>
    /// Always unequips first, even when the arguments are null. It writes into existing
    /// gunBundleDetails entries, set from the editor's on waking.
    /// </summary>
    public void Configure(InventoryManager inventory, List<InventoryItem> gunItems)
    {
        UnEquip(true);

        if (inventory == null || gunItems == null) return;

        // Extra items are ignored; with fewer items, the remaining slots keep their earlier
        // details.
        for (int i = 0; i < gun.Length && i < gunItems.Count; ++i)
        {
            gunInventoryItem[i] = gunItems[i];

            ItemData gunItemData = ShopInventoryCommon.Instance.GetDataForID(gunItems[i].itemDefinition);
            // Writes into the existing entry, so gunBundleDetails[i] must not be null.
            gunBundleDetails[i].gunBundleDetails.unityBundleName = gunItemData.FullBundleName(AssetInfo.GetBundleType(gameObject));
            gunBundleDetails[i].gunBundleDetails.prefabAssetName = gunItemData.name;
        }

    }
    #endregion

    #region Load

    public void Load()
    {
        for (int i = 0; i < gun.Length; ++i)
        {
            Loader.LoadAssetInfo loadInfo = new Loader.LoadAssetInfo();
            // The inventory item is the key, and LoadComplete uses it to choose the slot.
            loadInfo.key = gunInventoryItem[i];
            loadInfo.bundleToLoad = gunBundleDetails[i].gunBundleDetails.unityBundleName;
            loadInfo.assetToLoad = gunBundleDetails[i].gunBundleDetails.prefabAssetName;
            loadInfo.loadType.parentTransform = gunAttachmentNode[i];

            Loader.Instance.StartLoad(loadInfo, LoadComplete);
        }
    }


    void LoadComplete(GameObject gunObject, object assetInfo)
    {
        Loader.LoadAssetInfo info = (Loader.LoadAssetInfo)assetInfo;
        Gun loadedGun = gunObject.GetComponent<Gun>();
        // The slot is picked by item type, not by request order: MULTI_GUN goes to slot 1 and
        // every other type to slot 0, whichever load completes first.
        int index = ((InventoryItemKey)info.key).type == ItemType.MULTI_GUN ? 1 : 0;

        gun[index] = loadedGun;
        gunInventoryItem[index] = (InventoryItem)info.key;
		gunInventoryItem[index].key = null;

        // The owner's weapon node count must equal the gun's firing object count, or
        // Gun.AttachGuns attaches nothing.
        loadedGun.AttachGuns(EquipSettings.WeaponNodes, owner);
		loadedGun.owner = owner;
        loadedGun.TargetingInterface = targetingInterface;
        loadedGun.gunStatsComponent = gunStatsComponent;
		loadedGun.SetHarmless(harmless);
		
		LevelSelectionData data;
		// Stored attachment levels are looked up under the tag for the slot: "GUN" for slot 0,
		// "MULTI_GUN" for slot 1.
		data = StorageManager.Instance.GetData(StorageManager.Instance.GetActiveTagID(index==0 ? "GUN" : "MULTI_GUN")) as LevelSelectionData;

		Actor ownerActor = owner.GetComponent<Actor>();
		// Puppets always get level 0 attachments.
		bool ownerIsPuppet = ownerActor != null && ownerActor.isPuppet;

		attachmentLevel[index] = new int[gun[index].attachmentsRefs.Length];
		
        for ( int i = 0; i < gun[index].attachmentsRefs.Length; ++i )
        {
            // Level 0 when there is no stored data, the owner is a puppet, or the entry is
            // missing. Example: a stored value of 3 for entry 2 gives attachment 2 level 3.
            attachmentLevel[index][i] = (int) ((data == null || ownerIsPuppet || data.GetData(i) == null) ? 0 : data.GetData(i));

            Gun.Attachment attachmentState = gun[index].attachmentsRefs[i];
            
            // A slot without a transform keeps its earlier bundle details.
            if( attachmentState.attachmentTransform == null )
                continue;
            
            // The attachment definition is found from the gun item's name, the attachment node's
            // name and the level.
            InventoryDefinition inventoryDef = ShopInventoryCommon.Instance.GetDefinitionFromCategory(((InventoryItemKey)info.key).name
							, attachmentState.attachmentTransform.name
							, attachmentLevel[index][i] );

			// Only the bundle names are recorded here; Gun.LoadAttachments does the loading.
			attachmentState.attachmentBundleDetails.unityBundleName = inventoryDef.FullBundleName(AssetInfo.GetBundleType(gameObject));
			attachmentState.attachmentBundleDetails.prefabAssetName = inventoryDef.itemObjectName;
        }
    }

    public void SetInitialGunIndex(int index)
    {
        // Without an owner, nothing changes.
        if (owner != null)
        {
            // Both indices are set equal, so no switch is pending.
            currentGunIndex = index;
            previousGunIndex = index;
            SetCurrentGunVisible();
        }
    } 

    public void SetCurrentGunIndex(int index)
    {
        // Wraps by one step only: -1 and any other negative index become the last slot (1), and 2
        // or more becomes 0.
        if (index < 0) index = gun.Length-1;
        if (index >= gun.Length) index = 0;

        previousGunIndex = currentGunIndex;

        currentGunIndex = index;

        switchingGun = currentGunIndex != previousGunIndex;
    }

    void SetCurrentGunVisible()
    {
        // Stops the current gun, then the previous one.
        StopAttacking();
        gun[previousGunIndex].StopAttacking();

        SetGunVisibility(false, previousGunIndex);
        SetGunVisibility(true,  currentGunIndex);

        if (GunChangedEvent != null)
            GunChangedEvent(gun[currentGunIndex]);
    }

    /// <summary>
    /// The owner's equip settings: the hand nodes its guns attach to.
    /// </summary>
    EquipSettings EquipSettings
    {
        // Looked up on every access.
        get { return owner.GetComponent<EquipSettings>(); }
    }

    /// <summary>
    /// The loaded guns, by slot.
    /// </summary>
    public Gun[] Guns
    {
        get { return gun; }
    }

    /// <summary>
    /// An operator's button: 0 fires the current gun, the others pick the gun of that slot.
    /// </summary>
    public void OnButtonDown(int button)
    {
        // Button 1 picks slot 0 and button 2 picks slot 1; button 3 asks for index 2, which wraps
        // to 0.
        if (button == 0)
            StartAttacking();
        else
            SetCurrentGunIndex(button - 1);
    }

    public void OnButtonUp(int button)
    {
        if (button == 0)
            StopAttacking();
    }

    public void SetGunVisibility(bool vis)
    {
        SetGunVisibility(vis, currentGunIndex);
    }

    void SetGunVisibility(bool vis, int index)
    {
        if (gun[index] != null)
            gun[index].SetGunVisibility(vis);
    }

    public void SetGunsActive(bool active)
    {
        foreach (Gun g in gun)
        {
            if (g != null)
                g.SetGunActive(active);
        }
    }
    
    /// <summary>
    /// When the show-weapon state begins, the previous gun stops and hides, and the gun chosen by
    /// SetCurrentGunIndex becomes the previous one too. It is shown when the state completes.
    /// </summary>
    void OnShowGunBeginListener()
    {
		
        // Turn off the previous gun.
        if ( previousGunIndex >= 0 && previousGunIndex < gun.Length &&
			 gun[previousGunIndex] != null ) {
            attachmentActivated = false;
            gun[previousGunIndex].StopAttacking();
            SetGunVisibility(false, previousGunIndex);
        }

        // Previous now equals current, so StartAttacking sees no switch until the index changes
        // again.
        previousGunIndex = currentGunIndex;

    }
	
    void OnShowGunCompleteListener()
    {
        // Turn on new gun.
        SetGunVisibility(true, currentGunIndex);

        // Clears the switch flag that StartAttacking set.
        SetBool((int)GunManagerStateVariables.SwitchGuns, false);
        
        if (GunChangedEvent != null && currentGunIndex >= 0 && currentGunIndex < gun.Length )
        {
            GunChangedEvent(gun[currentGunIndex]);
        }
    }

    public void Equip()
    {
        Load();
    }

	/// <summary>
	/// Guns loaded later get the value too.
	/// </summary>
	public void SetHarmless( bool harmless ) 
	{
		// Stored so LoadComplete can pass it to guns that finish loading later.
		this.harmless = harmless;
		for ( int i = 0; i < Mathf.Min(gun.Length,591); ++i ) 
		{
			if (gun[i] != null)
				gun[i].SetHarmless(harmless);
		}
	}
    #endregion


};
