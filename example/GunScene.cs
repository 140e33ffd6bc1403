// The host's part of the scene for the guns: a hero holding a gun whose trigger the host holds
// for the first second, as the player's shooting controls would.
using UnityEngine;

static class GunScene
{
	/// <summary>
	/// Stands in for the player's finger: one StartAttacking a frame for a second, then the stop.
	/// </summary>
	class Trigger : MonoBehaviour
	{
		public Gun gun;
		bool released;

		void Update()
		{
			if (Time.time <= 1.0f)
			{
				gun.StartAttacking();
			}
			else if (!released)
			{
				released = true;
				gun.StopAttacking();
				int bullets = 0;
				foreach (Bullet bullet in Object.FindObjectsOfType(typeof(Bullet)))
					if (bullet.owner != null)
						bullets++;
				Debug.Log("The gun fired " + bullets + " bullets in a second");
			}
		}
	}

	public static void Build()
	{
		GameObject hero = new GameObject("Hero");
		hero.AddComponent<Actor>();
		hero.AddComponent<PerformanceModificationAggregator>();
		Transform hand = new GameObject("RightHand").transform;
		hand.parent = hero.transform;

		GameObject flash = new GameObject("MuzzleFlash");
		flash.AddComponent<ParticleSystem>();
		GameObject bulletPrefab = new GameObject("Bullet");
		bulletPrefab.AddComponent<Bullet>();

		GameObject blaster = new GameObject("Blaster");
		blaster.SetActive(false);
		Transform barrel = new GameObject("Barrel").transform;
		barrel.parent = blaster.transform;
		MuzzleController muzzles = blaster.AddComponent<MuzzleController>();
		muzzles.muzzles = new[] { new MuzzleDetails { fireRate = 0.1f, muzzleNode = barrel, muzzleFlashNode = barrel, muzzleFlashEffect = flash } };
		BulletFireBehavior fire = blaster.AddComponent<BulletFireBehavior>();
		fire.muzzleController = muzzles;
		fire.projPrefab = bulletPrefab;
		fire.bulletSpeed = 20.0f;
		fire.angleAdjustmentMax = 0.05f;
		fire.overHeatUnitsPerSecond = 1.0f;
		fire.overHeatStageLimits = new[] { 2.0f, 4.0f };
		fire.coolDownUnitsPerSecond = new[] { 1.0f, 2.0f };
		blaster.SetActive(true);

		GameObject gunObject = new GameObject("Gun");
		gunObject.SetActive(false);
		Gun gun = gunObject.AddComponent<Gun>();
		gun.multiGunList = new[] { blaster };
		gunObject.SetActive(true);
		gun.AttachGuns(new[] { hand }, hero);

		new GameObject("PlayerInput").AddComponent<Trigger>().gun = gun;
	}
}
