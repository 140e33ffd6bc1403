/*
 * Checks muzzle timing, overheating, firing sounds, bullet spread and the multi-gun wrapper by
 * building firing objects, giving them an owner and stepping the engine in eighth-of-a-second
 * frames while the trigger is held. Firing builds the object graph and applies per-test overrides
 * last, Arm hands over the owner and runs the first frame, and Hold pairs one StartAttacking with
 * one step before counting. Fired counts only bullets whose owner is set. Private state such as
 * heat and overheat stage is read by field name through Scene.Field.
 */
using Action = System.Action<BulletFireBehavior>;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GunTests
{
	/// <summary>
	/// With 0.125 s steps, a fireRate of 0.25 spans two frames and 0.5 spans four; the expected
	/// count sequences below rest on that.
	/// </summary>
	const float Frame = 0.125f;

	public GunTests()
	{
		// xUnit builds a new instance for each test, so this reset runs before every test.
		EngineHost.Reset();
	}

	static GameObject Hero()
	{
		GameObject hero = new GameObject("Hero");
		// The turret test later expects this 3 to reappear as the bullet's DataSet.
		hero.AddComponent<Actor>().ShooterIndex = 3;
		hero.AddComponent<PerformanceModificationAggregator>();
		return hero;
	}

	/// <summary>
	/// A firing object whose muzzles take (initialFireDelay, fireRate) pairs; each has a flash.
	/// </summary>
	static BulletFireBehavior Firing(bool sequential, float[] delays, Action setFields = null)
	{
		return Scene.Place<BulletFireBehavior>("Firing", fire =>
		{
			MuzzleController controller = fire.gameObject.AddComponent<MuzzleController>();
			controller.sequentialFire = sequential;
			// Delays are read as consecutive (initialFireDelay, fireRate) pairs, so { 0, 0.5,
			// 0.25, 0.5 } makes two muzzles and an odd trailing value would be dropped by the
			// integer division.
			controller.muzzles = new MuzzleDetails[delays.Length / 2];
			for (int i = 0; i < controller.muzzles.Length; i++)
			{
				Transform node = new GameObject("Muzzle").transform;
				node.parent = fire.transform;
				GameObject flash = new GameObject("Flash");
				flash.AddComponent<ParticleSystem>();
				// The flash node is the muzzle node itself, so the sequential test can check that
				// the spawned flash is parented to it.
				controller.muzzles[i] = new MuzzleDetails { initialFireDelay = delays[2 * i], fireRate = delays[2 * i + 1], muzzleNode = node, muzzleFlashNode = node, muzzleFlashEffect = flash };
			}
			fire.muzzleController = controller;
			fire.projPrefab = new GameObject("Bullet").AddComponent<Bullet>().gameObject;
			fire.bulletSpeed = 10.0f;
			// Two overheat stages with limits 2 and 4 and matching cool-down speeds; the overheat
			// test depends on these defaults.
			fire.overHeatStageLimits = new float[] { 2.0f, 4.0f };
			fire.coolDownUnitsPerSecond = new float[] { 8.0f, 16.0f };
			// Overrides run after every default is set, so they can replace any of them.
			if (setFields != null)
				setFields(fire);
		});
	}

	/// <summary>
	/// Hands the owner over as Gun.AttachGuns does, then runs the first frame (Start).
	/// </summary>
	static void Arm(BulletFireBehavior fire, GameObject owner)
	{
		fire.owner = owner;
		fire.FindOwner();
		EngineHost.Step(Frame);
	}

	static List<Bullet> Fired()
	{
		// Filtering on owner keeps bullets that no weapon has handed an owner out of the count.
		return Object.FindObjectsOfType(typeof(Bullet)).Cast<Bullet>().Where(b => b.owner != null).ToList();
	}

	/// <summary>
	/// Holds the trigger as the shooting controls do, one StartAttacking(direction) a frame; the
	/// bullet count after each frame.
	/// </summary>
	static List<int> Hold(AttackBehaviorInterface weapon, int frames)
	{
		List<int> counts = new List<int>();
		for (int i = 0; i < frames; i++)
		{
			weapon.StartAttacking(Vector3.forward);
			EngineHost.Step(Frame);
			// The count is taken after the step, so it includes whatever fired during that frame.
			counts.Add(Fired().Count);
		}
		return counts;
	}

	static bool Plays(Component emitter, AudioObject audio)
	{
		AudioClip clip = audio.GetComponent<AudioSource>().clip;
		// Matches by clip over every AudioSource under the emitter, so it finds the sound
		// whichever child source plays it.
		return emitter.GetComponentsInChildren<AudioSource>().Any(s => s.clip == clip && s.isPlaying);
	}

	static MultiAudioObject Sound(string name)
	{
		MultiAudioObject audio = new GameObject(name).AddComponent<MultiAudioObject>();
		// Each sound gets its own clip so Plays can tell the shot from the loop.
		audio.GetComponent<AudioSource>().clip = new AudioClip();
		return audio;
	}

	// ---- MuzzleController ----

	[Fact]
	public void SequentialMuzzlesFireInTurnEachAtItsRateAndFlash()
	{
		BulletFireBehavior fire = Firing(true, new[] { 0.0f, 0.5f, 0.25f, 0.5f });
		Arm(fire, Hero());

		// Shots land on frames 1, 2, 5, 6, 9 and 10: two back to back, then two quiet frames, so
		// each muzzle repeats every four frames, which matches its 0.5 s rate.
		Assert.Equal(new[] { 1, 2, 2, 2, 3, 4, 4, 4, 5, 6 }, Hold(fire, 10));
		MuzzleDetails muzzle = fire.muzzleController.muzzles[1];
		Assert.Same(muzzle.muzzleFlashNode, muzzle.muzzleFlash.transform.parent);
		Assert.Equal(6 * 1000, muzzle.particleSystems[0].emittedCount);
	}

	[Fact]
	public void MuzzlesAllAtOnceFireWhenAnyIsReady()
	{
		BulletFireBehavior fire = Firing(false, new[] { 1.0f, 1.0f, 0.0f, 0.25f });
		Arm(fire, Hero());

		// One shot every other frame matches the 0.25 s muzzle; the extra shot at frame 8, about a
		// second in, matches the 1.0 s delay of the other muzzle.
		Assert.Equal(new[] { 1, 1, 2, 2, 3, 3, 4, 5 }, Hold(fire, 8));
	}

	[Fact]
	public void AnAttackWarmsUpOnceThenFiresAtTheRateThroughTheBulletManager()
	{
		GameObject hero = Hero();
		// The turret possession is what the assertions below expect to turn into the TOTEM special
		// owner.
		hero.GetComponent<Actor>().personalPossessionType = (int)PersonalPossessionIndex.Possessed_Turret;
		BulletFireBehavior fire = Firing(false, new[] { 0.0f, 0.25f }, f =>
		{
			f.muzzleController.warmUpDelay = 0.25f;
			f.bulletManager = Scene.Place<EntitySpawnManager>("Bullets", m => m.entityPrefab = f.projPrefab);
		});
		Arm(fire, hero);

		// The 0.25 s warm-up leaves the first frame without a shot; after that the 0.25 s rate
		// fires every second frame.
		Assert.Equal(new[] { 0, 1, 1, 2 }, Hold(fire, 4));
		Bullet bullet = Fired()[0];
		Assert.Same(hero, bullet.owner);
		Assert.Equal(SpecialOwner.TOTEM, bullet.specialOwner);
		Assert.Equal(3, bullet.DataSet);
		Assert.Equal(1.0f, bullet.damageModifiers);
		Assert.True(bullet.oneHit);
		Assert.True(Vector3.forward == bullet.direction);
		// 10 (bulletSpeed) × 0.125 s × 3 = 3.75 along z, which is three frames of travel from the
		// origin along forward.
		Assert.True(new Vector3(0.0f, 0.0f, 10.0f * Frame * 3) == bullet.transform.position);
	}

	// ---- BulletFireBehavior ----

	[Fact]
	public void FiringHeatsUpOverheatsCoolsStageByStageAndFiresAgain()
	{
		MultiAudioObject loop = Sound("FireLoop");
		BulletFireBehavior fire = Firing(false, new[] { 0.0f, 0.0f }, f =>
		{
			// 8 units/s over a 0.125 s frame adds one heat unit per shot frame.
			f.overHeatUnitsPerSecond = 8.0f;
			f.overHeatFireAudioClip = loop;
		});
		Arm(fire, Hero());

		Assert.Equal(new[] { 1, 2, 3, 4 }, Hold(fire, 4));
		Assert.Equal(1, Scene.Field(fire, "overHeatStage"));
		Assert.True(Plays(fire, loop));
		// Exactly one AudioSource means the loop is not duplicated across frames.
		Assert.Single(fire.GetComponentsInChildren<AudioSource>());

		// The fifth frame fires nothing: the gun has overheated, and heat has already fallen to
		// 3.0.
		Assert.Equal(4, Hold(fire, 1)[0]);
		Assert.True(fire.overHeat);
		Assert.Equal(3.0f, Scene.Field(fire, "heat"));
		Assert.False(Plays(fire, loop));

		Assert.Equal(4, Hold(fire, 1)[0]);
		// Cooling has stepped the stage back to 0, but the overheat flag clears only one frame
		// later.
		Assert.Equal(0, Scene.Field(fire, "overHeatStage"));
		Assert.True(fire.overHeat);
		Hold(fire, 1);
		Assert.False(fire.overHeat);
		Assert.Equal(5, Hold(fire, 1)[0]);
		Assert.True(Plays(fire, loop));
	}

	[Fact]
	public void TheFireSoundPlaysWhenTheMuzzlesAreReadyAgainAndSoundsStopWithTheGun()
	{
		MultiAudioObject shot = Sound("Shot");
		MultiAudioObject loop = Sound("FireLoop");
		BulletFireBehavior fire = Firing(false, new[] { 0.0f, 0.25f }, f =>
		{
			f.fireAudio = shot;
			f.overHeatFireAudioClip = loop;
		});
		Arm(fire, Hero());
		// One shot, then a stop, must leave both sounds silent after the next frame.
		Hold(fire, 1);
		fire.StopAttacking();
		EngineHost.Step(Frame);
		Assert.False(Plays(fire, loop));
		Assert.False(Plays(fire, shot));

		Assert.Equal(new[] { 1, 2 }, Hold(fire, 2));
		Assert.True(Plays(fire, shot));
		Assert.True(Plays(fire, loop));

		AudioSource[] sources = fire.GetComponentsInChildren<AudioSource>();
		// The sources are collected before destruction, because destroying the gun must stop each
		// of them.
		Object.Destroy(fire.gameObject);
		EngineHost.Step(Frame);
		Assert.All(sources, s => Assert.False(s.isPlaying));
	}

	[Fact]
	public void BulletsSpreadWithinTheMaximumAndStayLevelWhenRestricted()
	{
		GameObject hero = Hero();
		// A limit of 0.5 bounds the angle to atan(0.5) ≈ 26.57°, hence the 26.6° ceiling in the
		// range check below.
		BulletFireBehavior free = Firing(false, new[] { 0.0f, 0.0f }, f => f.angleAdjustmentMax = 0.5f);
		BulletFireBehavior level = Firing(false, new[] { 0.0f, 0.0f }, f =>
		{
			f.angleAdjustmentMax = 0.5f;
			f.restrictAngleAdjustToYAxis = true;
		});
		Arm(free, hero);
		Arm(level, hero);

		Hold(free, 10);
		List<Bullet> freeBullets = Fired();
		Hold(level, 10);
		// Fired returns every owned bullet, so the free gun's ten are removed to isolate the level
		// gun's.
		List<Bullet> levelBullets = Fired().Except(freeBullets).ToList();

		Assert.Equal(10, levelBullets.Count);
		Assert.All(freeBullets.Concat(levelBullets), b => Assert.InRange(Vector3.Angle(Vector3.forward, b.direction), 0.0f, 26.6f));
		Assert.Contains(freeBullets, b => b.direction.y != 0.0f);
		Assert.All(levelBullets, b => Assert.Equal(0.0f, b.direction.y));
		// More than five distinct x values among ten shots shows the offset changes shot by shot.
		Assert.True(freeBullets.Select(b => b.direction.x).Distinct().Count() > 5);
	}

	// ---- Gun ----

	static Gun PlaceGun(bool idleWhenOverHeated, params BulletFireBehavior[] firing)
	{
		return Scene.Place<Gun>("Gun", gun =>
		{
			// Each firing object is handed to the gun by its GameObject.
			gun.multiGunList = firing.Select(f => f.gameObject).ToArray();
			gun.idleWhenOverHeated = idleWhenOverHeated;
		});
	}

	[Fact]
	public void GunAttachesItsFiringObjectsToTheHandsAndFiresThemAll()
	{
		GameObject hero = Hero();
		// Turning the hero 90° about y sends forward along +x, which the checks on yaw and bullet
		// direction.x below expect.
		hero.transform.eulerAngles = new Vector3(0.0f, 90.0f, 0.0f);
		Transform[] hands = { new GameObject("Left").transform, new GameObject("Right").transform };
		foreach (Transform hand in hands)
			hand.parent = hero.transform;
		BulletFireBehavior left = Firing(false, new[] { 0.0f, 0.0f });
		BulletFireBehavior right = Firing(false, new[] { 0.0f, 0.0f });
		// The scale is set to 2 so the check below can show attaching resets it to one.
		right.transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
		Gun gun = PlaceGun(false, left, right);
		TargetingBehaviorInterface targeting = new GameObject("Targeting").AddComponent<TargetingBehaviorInterface>();
		gun.TargetingInterface = targeting;

		// One hand for two firing objects attaches nothing: left stays unparented and has no
		// owner.
		gun.AttachGuns(new[] { hands[0] }, hero);
		Assert.Null(left.transform.parent);
		Assert.Null(left.owner);

		gun.AttachGuns(hands, hero);
		Assert.Same(hands[1], right.transform.parent);
		Assert.True(Vector3.one == right.transform.localScale);
		Assert.Equal(90.0f, right.transform.eulerAngles.y, 3);
		Assert.Same(hero, left.owner);
		Assert.Same(targeting, right.targetingInterface);

		EngineHost.Step(Frame);
		// Two firing objects each fire once per frame, so the count goes 2, then 4.
		Assert.Equal(new[] { 2, 4 }, Hold(gun, 2));
		// GetBool(0) is expected true while attacking and false after StopAttacking.
		Assert.True(gun.GetBool(0));
		Assert.All(Fired(), b => Assert.Same(hero, b.owner));
		Assert.All(Fired(), b => Assert.Equal(1.0f, b.direction.x, 3));

		gun.StopAttacking();
		Assert.False(gun.GetBool(0));
	}

	[Fact]
	public void AnOverheatedGunIdlesOnlyWhenToldTo()
	{
		// Both settings run in one test, each starting from a fresh host.
		foreach (bool idle in new[] { true, false })
		{
			EngineHost.Reset();
			GameObject hero = Hero();
			BulletFireBehavior hot = Firing(false, new[] { 0.0f, 0.0f }, f => f.overHeatUnitsPerSecond = 8.0f);
			BulletFireBehavior cool = Firing(false, new[] { 0.0f, 0.0f });
			Gun gun = PlaceGun(idle, hot, cool);
			gun.AttachGuns(new[] { new GameObject("A").transform, new GameObject("B").transform }, hero);
			EngineHost.Step(Frame);

			// Ten frame-shots minus one: the heating object overheats on the fifth frame as in the
			// overheat test, while the cool one fires all five.
			Assert.Equal(9, Hold(gun, 5).Last());
			gun.InactiveUpdate();
			Assert.True(gun.GetBool(1));
			// Heat is expected at 3.0 with idling and 1.0 without it.
			Assert.Equal(idle ? 3.0f : 1.0f, Scene.Field(hot, "heat"));
			// Without idling the gun adds three more shots over two frames (9 + 3 = 12); with
			// idling the count stays at 9.
			Assert.Equal(idle ? 9 : 12, Hold(gun, 2).Last());
		}
	}

	[Fact]
	public void GunShowsHidesDisarmsAndLayersItsFiringObjects()
	{
		BulletFireBehavior fire = Firing(false, new[] { 0.0f, 0.0f }, f => f.bulletManager = Scene.Place<EntitySpawnManager>("Bullets"));
		// A scene's gun with no multi-gun list has it empty.
		fire.gameObject.SetActive(false);
		Gun gun = fire.gameObject.AddComponent<Gun>();
		gun.multiGunList = new GameObject[0];
		fire.gameObject.SetActive(true);
		GameObject barrel = fire.muzzleController.muzzles[0].muzzleNode.gameObject;

		// Hiding affects the muzzle nodes only; the firing object stays active until
		// SetGunActive(false).
		gun.SetGunVisibility(false);
		Assert.False(barrel.activeSelf);
		Assert.True(fire.gameObject.activeSelf);
		gun.SetGunActive(false);
		Assert.False(fire.gameObject.activeSelf);
		gun.SetHarmless(true);
		Assert.True(fire.harmless);

		// Setting the layer on the gun is expected to reach the firing object's bullet manager and
		// turn on its layer placement.
		gun.ShieldRingLayer = ShieldRingLayerType.Red;
		Assert.Equal(ShieldRingLayerType.Red, fire.bulletManager.shieldRingLayer);
		Assert.True(fire.bulletManager.placesEntitiesIntoCorrectLayers);
	}
}
