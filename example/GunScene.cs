// The host's part of the scene for the guns: a hero whose GunManager loads a main gun and a multi
// gun from their bundles, and whose main gun's trigger the host holds for the first second, as the
// player's shooting controls would.
using System.Collections.Generic;
using UnityEngine;

static class GunScene
{
	/// <summary>
	/// Stands in for the player's finger: one StartAttacking a frame for a second once the guns are
	/// in the hero's hand, then the stop.
	/// </summary>
	class Trigger : MonoBehaviour
	{
		public GunManager guns;
		bool released;

		void Update()
		{
			if (guns.Guns[0] == null)
			{
				return;
			}
			if (Time.time <= 1.0f)
			{
				guns.StartAttacking();
			}
			else if (!released)
			{
				released = true;
				guns.StopAttacking();
				int bullets = 0;
				foreach (Bullet bullet in Object.FindObjectsOfType(typeof(Bullet)))
					if (bullet.owner != null)
						bullets++;
				Debug.Log("The " + guns.Guns[0].name + " fired " + bullets + " bullets in a second");
			}
		}
	}

	/// <summary>
	/// A gun of one firing object, in the shop's data and registered as the host's asset in the
	/// bundle that the shop's data names.
	/// </summary>
	static void ShopGun(string itemId, string name, float fireRate)
	{
		ItemData data = new GameObject(name).AddComponent<ItemData>();
		data.itemId = itemId;
		data.itemDetails.assetName = name.ToLowerInvariant();

		GameObject flash = new GameObject("MuzzleFlash");
		flash.AddComponent<ParticleSystem>();
		GameObject bulletPrefab = new GameObject("Bullet");
		bulletPrefab.AddComponent<Bullet>();

		GameObject gunObject = new GameObject(name);
		gunObject.SetActive(false);
		GameObject blaster = new GameObject("Blaster");
		blaster.transform.parent = gunObject.transform;
		Transform barrel = new GameObject("Barrel").transform;
		barrel.parent = blaster.transform;
		MuzzleController muzzles = blaster.AddComponent<MuzzleController>();
		muzzles.muzzles = new[] { new MuzzleDetails { fireRate = fireRate, muzzleNode = barrel, muzzleFlashNode = barrel, muzzleFlashEffect = flash } };
		BulletFireBehavior fire = blaster.AddComponent<BulletFireBehavior>();
		fire.muzzleController = muzzles;
		fire.projPrefab = bulletPrefab;
		fire.bulletSpeed = 20.0f;
		fire.angleAdjustmentMax = 0.05f;
		fire.overHeatUnitsPerSecond = 1.0f;
		fire.overHeatStageLimits = new[] { 2.0f, 4.0f };
		fire.coolDownUnitsPerSecond = new[] { 1.0f, 2.0f };
		Gun gun = gunObject.AddComponent<Gun>();
		gun.multiGunList = new[] { blaster };
		for (int i = 0; i < gun.attachmentsRefs.Length; i++)
			gun.attachmentsRefs[i] = new Gun.Attachment();
		gunObject.SetActive(true);
		EngineHost.RegisterAsset(data.FullBundleName(Loader.BundleType.Gun) + "/" + name, gunObject);
	}

	public static void Build()
	{
		new GameObject("Loader").AddComponent<Loader>();
		ShopGun("10001", "Rifle", 0.1f);
		ShopGun("10002", "Spreader", 0.3f);

		GameObject hero = new GameObject("Hero");
		hero.SetActive(false);
		hero.AddComponent<Actor>();
		hero.AddComponent<PerformanceModificationAggregator>();
		Transform hand = new GameObject("RightHand").transform;
		hand.parent = hero.transform;
		hero.AddComponent<EquipSettings>().WeaponNodes = new[] { hand };
		GunManager guns = hero.AddComponent<GunManager>();
		guns.owner = hero;
		guns.gunAttachmentNode = new Transform[GunManager.NumGuns];
		guns.editorGunBundleDetails = new Gun.LoadingConfiguration[GunManager.NumGuns];
		for (int i = 0; i < GunManager.NumGuns; i++)
		{
			guns.gunAttachmentNode[i] = new GameObject("GunNode" + i).transform;
			guns.gunAttachmentNode[i].parent = hero.transform;
			guns.editorGunBundleDetails[i] = new Gun.LoadingConfiguration { gunBundleDetails = new Loader.BundleDetails() };
		}
		hero.SetActive(true);

		InventoryItem main = new InventoryItem(null, 0, "10001", 1);
		InventoryItem multi = new InventoryItem(null, 1, "10002", 1);
		multi.type = ItemType.MULTI_GUN;
		guns.Configure(new InventoryManager(null), new List<InventoryItem> { main, multi });

		new GameObject("PlayerInput").AddComponent<Trigger>().guns = guns;
	}
}
