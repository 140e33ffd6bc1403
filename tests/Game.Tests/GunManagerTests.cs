/*
 * Xunit tests for GunManager, gun attachments, GunManagerController and the asset Loader, driven
 * through EngineHost with assets registered under bundle paths. Shop data, gun prefabs and a hero
 * are built by the helpers. Configure then names each slot's bundle from the inventory, and a few
 * frames of loading put the guns in place before the asserts. The constructor adds a fresh Loader
 * after each reset, because gun and attachment loading goes through it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GunManagerTests
{
	/// <summary>
	/// Each simulated frame lasts 0.125 s, and loading tests advance by whole frames.
	/// </summary>
	const float Frame = 0.125f;

	public GunManagerTests()
	{
		EngineHost.Reset();
		new GameObject("Loader").AddComponent<Loader>();
	}

	static Transform Node(string name, Transform parent)
	{
		Transform node = new GameObject(name).transform;
		node.parent = parent;
		return node;
	}

	/// <summary>
	/// A gun of one firing object with two attachment slots, in the shop's data under its id and
	/// registered in its bundle as the host's asset.
	/// </summary>
	static void ShopGun(string itemId, string bundle, string name)
	{
		// The item data object is named like the prefab, and that name is what Configure uses as
		// the prefab asset name.
		ItemData data = new GameObject(name).AddComponent<ItemData>();
		data.itemId = itemId;
		data.itemDetails.assetName = bundle;

		GameObject prefab = new GameObject(name);
		prefab.SetActive(false);
		GameObject barrel = new GameObject("Barrel");
		barrel.transform.parent = prefab.transform;
		MuzzleController muzzles = barrel.AddComponent<MuzzleController>();
		Transform muzzle = Node("Muzzle", barrel.transform);
		GameObject flash = new GameObject("Flash");
		flash.AddComponent<ParticleSystem>();
		muzzles.muzzles = new[] { new MuzzleDetails { fireRate = 0.25f, muzzleNode = muzzle, muzzleFlashNode = muzzle, muzzleFlashEffect = flash } };
		BulletFireBehavior fire = barrel.AddComponent<BulletFireBehavior>();
		fire.muzzleController = muzzles;
		fire.projPrefab = new GameObject("Bullet").AddComponent<Bullet>().gameObject;
		fire.bulletSpeed = 10.0f;
		fire.overHeatStageLimits = new[] { 20.0f };
		fire.coolDownUnitsPerSecond = new[] { 1.0f };
		Gun gun = prefab.AddComponent<Gun>();
		gun.multiGunList = new[] { barrel };
		for (int i = 0; i < gun.attachmentsRefs.Length; i++)
			gun.attachmentsRefs[i] = new Gun.Attachment { attachmentBundleDetails = new Loader.BundleDetails() };
		gun.attachmentsRefs[0].attachmentTransform = Node("Scope", prefab.transform);
		gun.attachmentsRefs[1].attachmentTransform = Node("Grip", prefab.transform);
		prefab.SetActive(true);
		// Registered as "gun/<bundle>/<name>", which is where the loader finds it.
		EngineHost.RegisterAsset("gun/" + bundle + "/" + name, prefab);
	}

	static InventoryItem Item(string itemId, string name, ItemType type)
	{
		InventoryItem item = new InventoryItem(null, 0, itemId, 1);
		item.name = name;
		item.type = type;
		return item;
	}

	/// <summary>
	/// A hero holding a GunManager as the scene gives it: two gun nodes, one hand, and a state
	/// controller with the hide and show weapon states; the editor's gun slots set.
	/// </summary>
	static GunManager Hero(bool loadOnAwake)
	{
		GameObject hero = new GameObject("Hero");
		hero.SetActive(false);
		hero.AddComponent<Actor>();
		hero.AddComponent<PerformanceModificationAggregator>();
		hero.AddComponent<EquipSettings>().WeaponNodes = new[] { Node("RightHand", hero.transform) };
		hero.AddComponent<StateController>().states = new[]
		{
			new StateDetails { stateName = "HideWeapon" },
			new StateDetails { stateName = "ShowWeapon", stateTimeOut = 0.25f }
		};
		GunManager manager = hero.AddComponent<GunManager>();
		manager.owner = hero;
		manager.loadOnAwake = loadOnAwake;
		manager.gunAttachmentNode = new[] { Node("MainGun", hero.transform), Node("MultiGun", hero.transform) };
		manager.hideWeaponStateName = "HideWeapon";
		manager.showWeaponStateName = "ShowWeapon";
		manager.editorGunBundleDetails = new[]
		{
			new Gun.LoadingConfiguration { gunBundleDetails = new Loader.BundleDetails() },
			new Gun.LoadingConfiguration { gunBundleDetails = new Loader.BundleDetails() }
		};
		hero.SetActive(true);
		return manager;
	}

	/// <summary>
	/// A hero configured with a blaster and a multi gun, both loaded.
	/// </summary>
	static GunManager Armed(System.Action<GunManager> beforeLoad = null)
	{
		ShopGun("10001", "blaster", "Blaster");
		ShopGun("10002", "spreader", "Spreader");
		GunManager manager = Hero(true);
		manager.Configure(new InventoryManager(null), new List<InventoryItem> { Item("10001", "blaster", ItemType.GUN), Item("10002", "spreader", ItemType.MULTI_GUN) });
		// beforeLoad runs after Configure but before the four frames of loading, so its settings
		// take effect while the guns load.
		if (beforeLoad != null)
			beforeLoad(manager);
		EngineHost.Run(4 * Frame, Frame);
		return manager;
	}

	static Transform Hand(GunManager manager)
	{
		return manager.GetComponent<EquipSettings>().WeaponNodes[0];
	}

	// ---- GunManager ----

	[Fact]
	public void ConfigureNamesEachSlotsBundleAndPrefabFromTheShopData()
	{
		ShopGun("10001", "blaster", "Blaster");
		ShopGun("10002", "spreader", "Spreader");
		GunManager manager = Hero(false);

		manager.Configure(new InventoryManager(null), new List<InventoryItem> { Item("10002", "spreader", ItemType.MULTI_GUN), Item("10001", "blaster", ItemType.GUN) });

		Loader.BundleDetails[] details = manager.editorGunBundleDetails.Select(c => c.gunBundleDetails).ToArray();
		// Slots follow the inventory list order: the multi gun listed first fills slot 0. Bundle
		// names are "gun/" plus the shop asset name.
		Assert.Equal(new[] { "gun/spreader", "gun/blaster" }, details.Select(d => d.unityBundleName));
		Assert.Equal(new[] { "Spreader", "Blaster" }, details.Select(d => d.prefabAssetName));
	}

	[Fact]
	public void EquipLoadsBothGunsAttachesThemToTheOwnersHandAndHandsThemOver()
	{
		TargetingBehaviorInterface targeting = new GameObject("Targeting").AddComponent<TargetingBehaviorInterface>();
		PlayerSendMultiplayerStats stats = new GameObject("Stats").AddComponent<PlayerSendMultiplayerStats>();
		GunManager manager = Armed(m =>
		{
			m.targetingInterface = targeting;
			m.gunStatsComponent = stats;
		});

		Gun[] guns = manager.Guns;
		// Guns are instantiated clones, so their names end in "(Clone)".
		Assert.Equal(new[] { "Blaster(Clone)", "Spreader(Clone)" }, guns.Select(g => g.name));
		for (int i = 0; i < 2; i++)
		{
			Assert.Same(manager.gunAttachmentNode[i], guns[i].transform.parent);
			BulletFireBehavior fire = guns[i].multiGunList[0].GetComponent<BulletFireBehavior>();
			// Each gun stays under its attachment node, but its firing object is moved to the
			// owner's hand.
			Assert.Same(Hand(manager), fire.transform.parent);
			Assert.Same(manager.gameObject, fire.owner);
			Assert.Same(manager.gameObject, guns[i].owner);
			Assert.Same(targeting, Scene.Field(guns[i], "targetingInterface"));
			Assert.Same(stats, guns[i].gunStatsComponent);
		}
		Gun.Attachment scope = guns[1].attachmentsRefs[0];
		Assert.Equal("gun/spreader", scope.attachmentBundleDetails.unityBundleName);
		// Attachment bundles reuse the gun's bundle, and the prefab name is the slot's node name
		// plus a level, 0 by default.
		Assert.Equal("Scope_0", scope.attachmentBundleDetails.prefabAssetName);
	}

	[Fact]
	public void AttachmentsTakeTheStoredLevelsOfTheGunsTagUnlessTheOwnerIsAPuppet()
	{
		Dictionary<string, object> stored = (Dictionary<string, object>)Scene.Field(StorageManager.Instance, "data");
		// Level 2 stored under the multi gun's type tag. StorageManager keeps this data across
		// EngineHost.Reset, so the finally block removes it.
		stored["MULTI_GUN"] = new LevelSelectionData { levels = { 2 } };
		try
		{
			foreach (bool puppet in new[] { false, true })
			{
				EngineHost.Reset();
				new GameObject("Loader").AddComponent<Loader>();
				GunManager manager = Armed(m => m.GetComponent<Actor>().isPuppet = puppet);

				IEnumerable<string> names = manager.Guns.SelectMany(g => g.attachmentsRefs.Take(2)).Select(a => a.attachmentBundleDetails.prefabAssetName);
				// Only the multi gun's scope of a non-puppet owner takes the stored level, giving
				// Scope_2. A puppet owner gets level 0 throughout.
				Assert.Equal(new[] { "Scope_0", "Grip_0", puppet ? "Scope_0" : "Scope_2", "Grip_0" }, names);
			}
		}
		finally
		{
			stored.Remove("MULTI_GUN");
		}
	}

	[Fact]
	public void StartAndStopAttackingReachTheCurrentGun()
	{
		GunManager manager = Armed();
		Gun[] guns = manager.Guns;

		manager.StartAttacking();
		EngineHost.Step(Frame);
		Assert.True(guns[0].GetBool(0));
		Assert.False(guns[1].GetBool(0));
		// Only the current gun, index 0, has its attack flag set, and one frame of fire yields
		// exactly one bullet owned by the hero.
		Assert.Single(Object.FindObjectsOfType(typeof(Bullet)).Cast<Bullet>(), b => b.owner == manager.gameObject);

		manager.StopAttacking();
		Assert.False(guns[0].GetBool(0));
	}

	[Fact]
	public void TheShowWeaponStateCompletesTheSwitchToTheRequestedGun()
	{
		GunManager manager = Armed();
		Gun[] guns = manager.Guns;
		StateController states = manager.GetComponent<StateController>();
		List<Gun> shown = new List<Gun>();
		manager.GunChangedEvent += shown.Add;
		GameObject[] muzzles = guns.Select(g => g.multiGunList[0].transform.GetChild(0).gameObject).ToArray();

		// Index -1 wraps to the last gun, index 1. Attacking while the switch is pending sets the
		// manager's flag, which stays until the switch completes.
		manager.SetCurrentGunIndex(-1);
		manager.StartAttacking();
		manager.StopAttacking();
		Assert.True(manager.GetBool(0));
		states.SetState("ShowWeapon");
		Assert.False(muzzles[0].activeSelf);
		EngineHost.Run(2 * Frame, Frame);
		Assert.Equal(new[] { guns[1] }, shown);
		Assert.True(muzzles[1].activeSelf);
		// Completing ShowWeapon raises GunChangedEvent with the new gun, activates its muzzle and
		// clears the pending attack flag.
		Assert.False(manager.GetBool(0));

		// Index 2 wraps back to gun 0, which shows only the first gun's muzzle.
		manager.SetCurrentGunIndex(2);
		manager.StartAttacking();
		states.SetState("ShowWeapon");
		EngineHost.Run(2 * Frame, Frame);
		Assert.Equal(new[] { guns[1], guns[0] }, shown);
		Assert.True(muzzles[0].activeSelf);
		Assert.False(muzzles[1].activeSelf);
	}

	[Fact]
	public void AnEnableBeforeTheGunsLoadAddsTheSwitchHandlersOnceAndHarmlessReachesGunsLoadedLater()
	{
		GunManager manager = Armed(m =>
		{
			m.SetHarmless(true);
			m.enabled = false;
			m.enabled = true;
		});

		// Disabling and re-enabling before the guns load still registers only one completion
		// handler on the ShowWeapon state.
		Assert.Single(manager.GetComponent<StateController>().states[1].stateCompleteListeners.GetInvocationList());
		// SetHarmless was called before loading, and both guns loaded afterwards still come out
		// harmless.
		Assert.All(manager.Guns, g => Assert.True(g.multiGunList[0].GetComponent<BulletFireBehavior>().harmless));
	}

	// ---- Gun attachments ----

	[Fact]
	public void EachAttachmentLoadsUnderItsSlotAndGetsTheGunOwnersActor()
	{
		ShopGun("10001", "blaster", "Blaster");
		GameObject owner = new GameObject("Hero");
		Actor actor = owner.AddComponent<Actor>();
		Gun gun = ((GameObject)Object.Instantiate(Resources.Load("gun/blaster/Blaster", typeof(GameObject)))).GetComponent<Gun>();
		gun.owner = owner;
		foreach (string name in new[] { "Scope_2", "Grip_1" })
		{
			GameObject attachment = new GameObject(name);
			attachment.AddComponent<GunAttachment>();
			EngineHost.RegisterAsset("attachment/blaster/" + name, attachment);
		}
		gun.attachmentsRefs[0].attachmentBundleDetails = new Loader.BundleDetails { unityBundleName = "attachment/blaster", prefabAssetName = "Scope_2" };
		gun.attachmentsRefs[1].attachmentBundleDetails = new Loader.BundleDetails { unityBundleName = "attachment/blaster", prefabAssetName = "Grip_1" };

		// Only slot 0 is loaded here. The grip slot stays empty although its asset is registered.
		gun.LoadAttachments(new InventoryItem[1]);
		EngineHost.Run(4 * Frame, Frame);

		GunAttachment loaded = gun.attachmentsRefs[0].attachmentTransform.GetComponentInChildren<GunAttachment>();
		Assert.Equal("Scope_2(Clone)", loaded.name);
		// The attachment receives the Actor from the gun's owner object.
		Assert.Same(actor, Scene.Field(loaded, "owner"));
		Assert.Null(gun.attachmentsRefs[1].attachmentTransform.GetComponentInChildren<GunAttachment>());
	}

	// ---- GunManagerController ----

	[Fact]
	public void AControllerSwitchesToTheFirstGunOrActivatesItsAttachmentWhenEnabled()
	{
		GunManager manager = Hero(false);
		GunAttachment[] attachments = { Node("Scope", manager.transform).gameObject.AddComponent<GunAttachment>(), Node("Grip", manager.transform).gameObject.AddComponent<GunAttachment>() };
		manager.SetCurrentGunIndex(1);

		// Each controller state is added inactive and then activated, so its action runs on
		// enable.
		foreach (GunManagerController.GunManagerAction action in new[] { GunManagerController.GunManagerAction.SwitchToFirstGun, GunManagerController.GunManagerAction.ActivateAttachment1, GunManagerController.GunManagerAction.ActivateAttachment3 })
		{
			GameObject state = new GameObject(action.ToString());
			state.SetActive(false);
			state.transform.parent = manager.transform;
			state.AddComponent<GunManagerController>().actionOnEnable = action;
			state.SetActive(true);
		}

		Assert.Equal(0, Scene.Field(manager, "currentGunIndex"));
		// SwitchToFirstGun sets index 0. ActivateAttachment1 activates the second attachment, and
		// ActivateAttachment3 has none to act on.
		Assert.Equal(new[] { false, true }, attachments.Select(a => a.playerActivated));
	}

	// ---- Loader ----

	[Fact]
	public void ALoadedAssetIsCachedUntilTheCacheIsCleared()
	{
		List<string> loaded = new List<string>();
		Loader.DownloadObjectCompleteDelegate done = (instance, info) => loaded.Add(instance.name);
		Loader.LoadAssetInfo request = new Loader.LoadAssetInfo { bundleToLoad = "gun/blaster", assetToLoad = "Blaster" };
		EngineHost.RegisterAsset("gun/blaster/Blaster", new GameObject("Old"));
		Loader.Instance.StartLoad(request, done);
		EngineHost.Run(2 * Frame, Frame);

		// Registering a new asset under the same path does not replace the cached copy. Only
		// ClearCache makes the third load return "New".
		EngineHost.RegisterAsset("gun/blaster/Blaster", new GameObject("New"));
		Loader.Instance.StartLoad(request, done);
		EngineHost.Run(2 * Frame, Frame);
		Loader.ClearCache();
		Loader.Instance.StartLoad(request, done);
		EngineHost.Run(2 * Frame, Frame);

		Assert.Equal(new[] { "Old(Clone)", "Old(Clone)", "New(Clone)" }, loaded);
	}
}
