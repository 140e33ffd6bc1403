using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class AttackTests
{
	/// <summary>
	/// One Step of this length is an eighth of a second, so 4 frames make 0.5 seconds and 12 frames
	/// make 1.5 seconds; the timing asserts below count in these steps.
	/// </summary>
	const float Frame = 0.125f;
	/// <summary>
	/// Attack masks are built as 1 &lt;&lt; EnemyLayer, so targets placed on this layer fall inside
	/// them.
	/// </summary>
	const int EnemyLayer = 20;

	public AttackTests()
	{
		// xUnit builds a new instance for each test, so resetting here gives every test an empty
		// host and a fresh clock.
		EngineHost.Reset();
	}

	static GameObject Hero(int layer = 0)
	{
		// The owner of every attack: an Actor with empty gear, plus the aggregator and the stats
		// component whose DamageStat the tests read.
		GameObject hero = new GameObject("Hero");
		hero.layer = layer;
		hero.AddComponent<Actor>().Gear = new InventoryManager(null);
		hero.AddComponent<PerformanceModificationAggregator>();
		hero.AddComponent<PlayerSendMultiplayerStats>();
		return hero;
	}

	static PlayerSendMultiplayerStats.Stat Stats(GameObject hero)
	{
		return hero.GetComponent<PlayerSendMultiplayerStats>().DamageStat;
	}

	/// <summary>
	/// A prop with health and a sphere collider of radius 0.5.
	/// </summary>
	static InteractiveProp Target(Vector3 position, int layer, float health = 100.0f)
	{
		return Scene.Place<InteractiveProp>("Target", prop =>
		{
			prop.gameObject.layer = layer;
			prop.transform.position = position;
			prop.gameObject.AddComponent<SphereCollider>();
			prop.health = health;
		});
	}

	/// <summary>
	/// The last hit the prop took, from its DamageReceived state variable.
	/// </summary>
	static DamagePayload Received(InteractiveProp prop)
	{
		// The state enum is private and nested, so it is found by name through reflection. Its
		// DamageReceived member is parsed to the index that GetStateVariable takes. A prop that
		// was never hit gives null, as the target behind the laser shows.
		System.Type variables = typeof(InteractiveProp).GetNestedType("InteractivePropStateVariables", System.Reflection.BindingFlags.NonPublic);
		return (DamagePayload)prop.GetStateVariable((int)System.Enum.Parse(variables, "DamageReceived"), typeof(DamagePayload));
	}

	static MultiAudioObject Sound(string name)
	{
		MultiAudioObject audio = new GameObject(name).AddComponent<MultiAudioObject>();
		// A fresh clip for each sound lets Playing tell this sound's sources apart from all
		// others.
		audio.GetComponent<AudioSource>().clip = new AudioClip();
		return audio;
	}

	static int Playing(Component emitter, AudioObject audio)
	{
		AudioClip clip = audio.GetComponent<AudioSource>().clip;
		// Counts the AudioSources at or under the emitter that hold this sound's clip and are
		// playing; 1 means the sound started exactly once there.
		return emitter.GetComponentsInChildren<AudioSource>().Count(s => s.clip == clip && s.isPlaying);
	}

	// ---- LaserDamageBehavior ----

	/// <summary>
	/// A laser of the hero's, hitting for 12.
	/// </summary>
	static LaserDamageBehavior Laser(GameObject hero, GameObject impact, bool attackOnEnable = false)
	{
		LaserDamageBehavior laser = Scene.Place<LaserDamageBehavior>("Laser", l =>
		{
			l.gameObject.AddComponent<LineRenderer>();
			l.gameObject.AddComponent<DamagePayload>().damage = 12.0f;
			l.impactEffect = impact;
			// The mask holds only EnemyLayer, so a prop placed on any other layer is outside it.
			l.collisionLayer = 1 << EnemyLayer;
			l.gunStatsComponent = hero.GetComponent<PlayerSendMultiplayerStats>();
			l.owner = hero;
			l.attackOnEnable = attackOnEnable;
		});
		// One frame runs before the laser is returned; with attackOnEnable the first test already
		// sees a 12-point hit after it.
		EngineHost.Step(Frame);
		return laser;
	}

	[Fact]
	public void ALaserAttackingOnEnableDamagesTheEntityAheadByItsPayload()
	{
		InteractiveProp prop = Target(new Vector3(0.0f, 0.0f, 10.0f), EnemyLayer);
		LaserDamageBehavior laser = Laser(Hero(), null, true);
		// 100 - 12 = 88 from the hit on enable, then 88 - 12 = 76 from the explicit
		// StartAttacking.
		Assert.Equal(88.0f, prop.health);
		laser.StartAttacking();
		Assert.Equal(76.0f, prop.health);
	}

	[Fact]
	public void ALaserHitDamagesTheEntityAheadNotBehindPlaysTheImpactAndDrawsTheBeamToIt()
	{
		GameObject hero = Hero();
		InteractiveProp prop = Target(new Vector3(0.0f, 0.0f, 10.0f), EnemyLayer);
		InteractiveProp behind = Target(new Vector3(0.0f, 0.0f, -8.0f), EnemyLayer);
		prop.gameObject.AddComponent<Recolorer>().color = Color.red;
		MultiAudioObject zap = Sound("Zap");
		GameObject impact = new GameObject("Impact");
		impact.AddComponent<AudioController>().audio = zap;
		impact.AddComponent<AdjustEffectOrientation>();
		impact.AddComponent<MeshRenderer>();
		LaserDamageBehavior laser = Laser(hero, impact);
		// Scene.Field reads the laser's impactEffectInstance, the object this test calls the
		// follower.
		GameObject follower = (GameObject)Scene.Field(laser, "impactEffectInstance");

		laser.StartAttacking(Vector3.forward);

		// The prop's sphere surface is at 10 - 0.5 = 9.5, and the follower is expected 0.15 nearer
		// the laser than that.
		Assert.Equal(9.5f - 0.15f, follower.transform.position.z, 3);
		Assert.IsType<DirectDamageSource>(Received(prop));
		// The prop at z -8 lies behind a laser fired along +z, so it receives nothing.
		Assert.Null(Received(behind));
		Assert.Equal(1, Stats(hero).shotsMade);
		Assert.Equal(1, Stats(hero).shotsHit);
		AdjustEffectOrientation effect = prop.GetComponentInChildren<AdjustEffectOrientation>();
		// The impact effect spawned on the prop sits 0.02 in front of the 9.5 surface, records
		// that surface point and faces back along -z toward the laser.
		Assert.Equal(9.48f, effect.transform.position.z, 3);
		Assert.Equal(new Vector3(0.0f, 0.0f, 9.5f), effect.surfaceHit);
		Assert.Equal(-Vector3.forward, effect.impactDirection);
		Assert.Equal(1, Playing(effect, zap));
		// The effect takes the prop's Recolorer red on its material's _Color.
		Assert.Equal(Color.red, effect.GetComponent<MeshRenderer>().material.GetColor("_Color"));
		LineRenderer beam = laser.GetComponent<LineRenderer>();
		Assert.True(beam.enabled);
		// The beam's second point is expected 5 beyond the 9.5 hit, at 14.5.
		Assert.Equal(new Vector3(0.0f, 0.0f, 14.5f), beam.GetPosition(1));
		EngineHost.Step(Frame);
		Assert.True(follower.activeSelf);

		// After StopAttacking and one frame, the beam is off and the follower is hidden.
		laser.StopAttacking();
		EngineHost.Step(Frame);
		Assert.False(beam.enabled);
		Assert.False(follower.activeSelf);
	}

	[Fact]
	public void ALaserStopsAtABulletWithoutDamageAndAMissDrawsTheFullLength()
	{
		GameObject hero = Hero();
		Scene.Place<Bullet>("Bullet", b =>
		{
			b.gameObject.layer = EnemyLayer;
			b.transform.position = new Vector3(0.0f, 0.0f, 5.0f);
			b.gameObject.AddComponent<SphereCollider>();
		});
		LaserDamageBehavior laser = Laser(hero, new GameObject("Impact"));
		GameObject follower = (GameObject)Scene.Field(laser, "impactEffectInstance");

		laser.StartAttacking(Vector3.forward);
		// The bullet at z 5 has radius 0.5, so the follower stops at 4.5; hitting a bullet adds no
		// shot to the stats.
		Assert.Equal(4.5f, follower.transform.position.z, 3);
		Assert.Equal(0, Stats(hero).shotsMade);

		laser.StartAttacking(Vector3.right);
		EngineHost.Step(Frame);
		// Fired along +x, nothing is in the way, so after a frame the beam runs the full
		// DefaultLaserLength and the follower is inactive.
		Assert.Equal(new Vector3(LaserDamageBehavior.DefaultLaserLength, 0.0f, 0.0f), laser.GetComponent<LineRenderer>().GetPosition(1));
		Assert.False(follower.activeSelf);
	}

	// ---- SplashDamageBehavior ----

	static SplashDamageBehavior Splash(Transform parent, float attackRate)
	{
		// The splash faces +z under its parent. It hits for 100 with an impulse of 2 along z, over
		// radius 5, cone 90 and duration 1. The fall-off is a straight line from 1 at distance 0
		// to 0 at distance 5, so a target 3 away gets 1 - 3/5 = 0.4.
		return Scene.Place<SplashDamageBehavior>("Splash", s =>
		{
			DamagePayload hit = s.gameObject.AddComponent<DamagePayload>();
			hit.damage = 100.0f;
			hit.impulse = new Vector3(0.0f, 0.0f, 2.0f);
			s.transform.parent = parent;
			s.radius = 5.0f;
			s.damageCone = 90.0f;
			s.duration = 1.0f;
			s.attackRate = attackRate;
			s.damageFallOff = AnimationCurve.Linear(0.0f, 1.0f, 5.0f, 0.0f);
			// The mask holds both the enemy layer and PlayerOne, yet the friend target below shows
			// that a PlayerOne prop keeps its health when the owner is on PlayerOne.
			s.layerObject = (1 << EnemyLayer) | (1 << Layers.PlayerOne);
		});
	}

	[Fact]
	public void ASplashHitsEnemiesInItsRadiusAndConeEveryAttackRateWithFallOffAndImpulse()
	{
		GameObject hero = Hero(Layers.PlayerOne);
		// Only ahead, 3 away along +z, is hit. Aside is 90 degrees off +z, beyond is 5.3 away past
		// the radius of 5, and friend shares the owner's layer.
		InteractiveProp ahead = Target(new Vector3(0.0f, 0.0f, 3.0f), EnemyLayer, 1000.0f);
		InteractiveProp aside = Target(new Vector3(3.0f, 0.0f, 0.0f), EnemyLayer, 1000.0f);
		InteractiveProp beyond = Target(new Vector3(0.0f, 0.0f, 5.3f), EnemyLayer, 1000.0f);
		InteractiveProp friend = Target(new Vector3(0.0f, 0.0f, 2.0f), Layers.PlayerOne, 1000.0f);
		SplashDamageBehavior splash = Splash(hero.transform, 0.5f);
		splash.owner = hero;

		splash.StartAttacking();
		List<float> health = new List<float>();
		for (int frame = 0; frame < 24; frame++)
		{
			// Hits land at steps 12 and 16 (indices 11 and 15). Stopping before the 17th step
			// drops the hit due at index 19, so health stays 920 through the last nine frames.
			if (frame == 16)
				splash.StopAttacking();
			EngineHost.Step(Frame);
			health.Add(ahead.health);
		}

		// First hit after duration + attackRate (12 frames), then every attackRate (4 frames).
		IEnumerable<float> expected = Enumerable.Repeat(1000.0f, 11).Concat(Enumerable.Repeat(960.0f, 4)).Concat(Enumerable.Repeat(920.0f, 9));
		Assert.Equal(expected, health);
		DirectDamageSource hit = (DirectDamageSource)Received(ahead);
		// Each hit deals 100 × 0.4 = 40, so health goes 1000 → 960 → 920. The payload's
		// damageVolume carries the 0.4, and the received impulse is the helper's (0, 0, 2)
		// reversed.
		Assert.Equal(0.4f, hit.damageVolume, 3);
		Assert.Equal(new Vector3(0.0f, 0.0f, -2.0f), hit.impulse);
		// Two hits on the ahead prop count as two shots hit.
		Assert.Equal(2, Stats(hero).shotsHit);
		Assert.All(new[] { aside, beyond, friend }, prop => Assert.Equal(1000.0f, prop.health));
	}

	[Fact]
	public void CreateSplashDamageHitsAllAroundAtFullDamageAndKnocksTowardTheBlast()
	{
		GameObject hero = Hero(Layers.PlayerOne);
		// The hero carries a splash child even though it is not used by name; the next test
		// asserts that CreateSplashDamage borrows such a child from the actor's owner.
		Splash(hero.transform, 0.5f);
		InteractiveProp ahead = Target(new Vector3(0.0f, 0.0f, 3.0f), EnemyLayer);
		InteractiveProp behind = Target(new Vector3(0.0f, 0.0f, -3.0f), EnemyLayer);

		// The 30 shows up in health as 100 → 70, the true shows up in causesGib, the 4 shows up as
		// the impulse size, and Red shows up in shotableBarrierType.
		SplashDamageBehavior.CreateSplashDamage(new Vector3(0.0f, 0.0f, 1.0f), 30.0f, true, 4.0f, 1 << EnemyLayer, 5.0f, ShieldRingLayerType.Red, hero.GetComponent<Actor>());

		// Both props are 2 and 4 away from the blast at z 1, on opposite sides, yet both lose the
		// full 30. Each is pushed 4 along z toward the blast centre: the one at z 3 gets -4 and
		// the one at z -3 gets +4.
		Assert.Equal(70.0f, ahead.health);
		Assert.Equal(70.0f, behind.health);
		Assert.Equal(new Vector3(0.0f, 0.0f, -4.0f), Received(ahead).impulse);
		Assert.Equal(new Vector3(0.0f, 0.0f, 4.0f), Received(behind).impulse);
		Assert.True(Received(behind).causesGib);
		Assert.Equal(ShieldRingLayerType.Red, Received(behind).shotableBarrierType);
	}

	[Fact]
	public void AnActorWithoutASplashBorrowsItsControllersAndItsAggregatorCountsTheHit()
	{
		GameObject controller = Hero(Layers.PlayerOne);
		SplashDamageBehavior splash = Splash(controller.transform, 0.5f);
		// The puppet has no splash of its own; its Actor's owner is the controller, which has one.
		GameObject puppet = new GameObject("Puppet");
		puppet.layer = Layers.PlayerOne;
		Actor puppetActor = puppet.AddComponent<Actor>();
		puppetActor.owner = controller.GetComponent<Actor>();
		PlayerSendMultiplayerStats sendStats = new GameObject("Stats").AddComponent<PlayerSendMultiplayerStats>();
		// The puppet's aggregator points to a separate stats component, and that is where the hit
		// is counted.
		puppet.AddComponent<PerformanceModificationAggregator>().sendStats = sendStats;
		InteractiveProp prop = Target(new Vector3(0.0f, 0.0f, 3.0f), EnemyLayer);

		SplashDamageBehavior.CreateSplashDamage(new Vector3(0.0f, 0.0f, 1.0f), 30.0f, false, 4.0f, 1 << EnemyLayer, 5.0f, ShieldRingLayerType.None, puppetActor);

		Assert.Equal(70.0f, prop.health);
		// After the call, the controller's splash has the puppet as its owner.
		Assert.Same(puppet, splash.owner);
		Assert.Equal(1, sendStats.DamageStat.shotsHit);
	}

	[Fact]
	public void ASplashWithoutAnAttackRateHitsAtOnceWithItsEffectAndSound()
	{
		GameObject hero = Hero(Layers.PlayerOne);
		InteractiveProp prop = Target(new Vector3(0.0f, 0.0f, 3.0f), EnemyLayer, 1000.0f);
		SplashDamageBehavior splash = Splash(hero.transform, 0.0f);
		splash.owner = hero;
		splash.entityEffect = new GameObject("Blast");
		splash.attackAudio = Sound("Boom");

		splash.StartAttacking();

		// With attackRate 0, the hit lands during StartAttacking itself: 1000 - 40 at the 0.4
		// fall-off.
		Assert.Equal(960.0f, prop.health);
		IEnumerable<Vector3> blasts = Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(o => o.name == "Blast(Clone)").Select(o => o.transform.position);
		// One clone of entityEffect appears at the prop, then one at the owner, in that order.
		Assert.Equal(new[] { prop.transform.position, hero.transform.position }, blasts);
		// The attack sound plays through SoundManager.Instance rather than on the splash.
		Assert.Equal(1, Playing(SoundManager.Instance, splash.attackAudio));
	}

	// ---- MeleeAttackBehavior ----

	static MeleeAttackBehavior Melee(GameObject hero, int layer = 0)
	{
		// A 20-damage melee under the hero with attackRate 0.5. It is left inactive so that
		// StartAttacking has to switch it on.
		MeleeAttackBehavior melee = Scene.Place<MeleeAttackBehavior>("Melee", m =>
		{
			m.gameObject.layer = layer;
			m.gameObject.AddComponent<DamagePayload>().damage = 20.0f;
			m.transform.parent = hero.transform;
			m.attackRate = 0.5f;
			m.gunStatsComponent = hero.GetComponent<PlayerSendMultiplayerStats>();
		});
		melee.owner = hero;
		melee.gameObject.SetActive(false);
		return melee;
	}

	static void Touch(MeleeAttackBehavior melee, GameObject other)
	{
		// Stands in for a collision: the message carries the other object, with that object's
		// position as the contact point.
		melee.gameObject.SendMessage("OnSimpleCollision", new SimpleCollision.CollisionInfo { gameObject = other, contactPoint = other.transform.position });
	}

	[Fact]
	public void AMeleeAttackFacesTheTargetDamagesWhatItTouchesAndTimesOut()
	{
		GameObject hero = Hero();
		InteractiveProp prop = Target(new Vector3(3.0f, 0.0f, 3.0f), EnemyLayer);
		AngleThresholdTargetingBehavior targeting = hero.AddComponent<AngleThresholdTargetingBehavior>();
		targeting.SetTarget(prop);
		MeleeAttackBehavior melee = Melee(hero);
		melee.targetingInterface = targeting;
		melee.faceTarget = true;

		melee.StartAttacking();
		Assert.True(melee.gameObject.activeSelf);
		// The prop at (3, 0, 3) seen from the origin gives atan2(3, 3), a yaw of 45 degrees.
		Assert.Equal(45.0f, melee.transform.eulerAngles.y, 2);
		Touch(melee, prop.gameObject);
		// 100 - 20 = 80.
		Assert.Equal(80.0f, prop.health);
		Assert.True(melee.GetBool(StateBehavior.VariableIndex));
		Assert.Equal(1, Stats(hero).shotsHit);

		// Three frames make 0.375 seconds, short of the 0.5 attackRate, so the melee is still
		// active; the fourth frame reaches 0.5 and switches it off.
		EngineHost.Run(3 * Frame, Frame);
		Assert.True(melee.gameObject.activeSelf);
		EngineHost.Step(Frame);
		Assert.False(melee.gameObject.activeSelf);
	}

	[Fact]
	public void APlayerOnesLandedMeleeHitIsCountedAndQueuesTheTransitionButAWallIsNoHit()
	{
		GameObject hero = Hero(Layers.PlayerOne);
		WhoaController whoa = hero.AddComponent<WhoaController>();
		InteractiveProp prop = Target(new Vector3(0.0f, 0.0f, 1.0f), EnemyLayer);
		MeleeAttackBehavior melee = Melee(hero);
		melee.StartAttacking();

		// A bare object with no health is touched first and counts as no success.
		Touch(melee, new GameObject("Wall"));
		Assert.Equal(0, Stats(hero).attacksSucceeded);
		Touch(melee, prop.gameObject);

		Assert.Equal(1, Stats(hero).attacksSucceeded);
		// On a PlayerOne owner, the landed hit also queues one WhoaController transition, and the
		// state flag stays false, unlike the layer-0 hero in the test above.
		Assert.Equal(1, whoa.queuedTransitions);
		Assert.False(melee.GetBool(StateBehavior.VariableIndex));
	}

	[Fact]
	public void AMeleeRingDealsNoDamageAndCountsRingsOnlyWithAShieldRing()
	{
		GameObject hero = Hero();
		InteractiveProp prop = Target(new Vector3(0.0f, 0.0f, 1.0f), EnemyLayer);
		GameObject bareRing = new GameObject("Ring");
		bareRing.layer = Layers.BarrierRing;
		GameObject shieldRing = new GameObject("Shield");
		shieldRing.layer = Layers.BaseRing;
		shieldRing.AddComponent<ShieldRingBehavior>();
		MeleeAttackBehavior melee = Melee(hero, Layers.MeleeRing);
		melee.StartAttacking();

		// A BarrierRing object without ShieldRingBehavior counts nothing. A BaseRing object with
		// one counts a shot hit, and so does the prop, which keeps all 100 health.
		Touch(melee, bareRing);
		Assert.Equal(0, Stats(hero).shotsHit);
		Touch(melee, shieldRing);
		Assert.Equal(1, Stats(hero).shotsHit);
		Touch(melee, prop.gameObject);
		Assert.Equal(2, Stats(hero).shotsHit);
		Assert.Equal(100.0f, prop.health);
		Assert.False(melee.GetBool(StateBehavior.VariableIndex));
	}

	// ---- PowerUpFireBehavior ----

	static PowerUpFireBehavior PowerUp(GameObject hero)
	{
		// Equips gun 20001 and places ItemData for the same id. After the frame, the power-up has
		// taken that id as its name and registered its modification with the hero's aggregator.
		hero.GetComponent<Actor>().Gear.equipedGun = new InventoryItem(null, 0, "20001", 1);
		Scene.Place<ItemData>("GunData", data =>
		{
			data.itemId = "20001";
			data.Level = 2;
		});
		PowerUpFireBehavior power = Scene.Place<PowerUpFireBehavior>("PowerUp", p =>
		{
			GameObject boost = new GameObject("Boost");
			// The boost starts inactive; the test asserts that the power-up has switched it on.
			boost.SetActive(false);
			p.performanceModification = boost.AddComponent<ApplyPerformanceModificationBehavior>();
			p.owner = hero;
		});
		EngineHost.Step(Frame);
		return power;
	}

	[Fact]
	public void APowerUpAddsTheGunsModificationActivatesOncePerPressAndClearsOnDisable()
	{
		GameObject hero = Hero();
		PowerUpFireBehavior power = PowerUp(hero);
		PerformanceModification modification = power.performanceModification.performanceModification;

		Assert.Equal("20001", power.name);
		// weaponModifications is private, so it is read through Scene.Field.
		Assert.Contains(modification, (List<PerformanceModification>)Scene.Field(hero.GetComponent<PerformanceModificationAggregator>(), "weaponModifications"));
		Assert.True(power.performanceModification.gameObject.activeSelf);

		modification.DurationSecs = 4.0f;
		power.StartAttacking();
		EngineHost.Step(Frame);
		power.StartAttacking();
		// A second press without a stop does not restart the timer: after one frame it reads 4 -
		// 0.125 = 3.875.
		Assert.Equal(4.0f - Frame, modification.DurationTimer);
		power.StopAttacking();
		power.StartAttacking();
		// A stop followed by a press restarts the timer at the full 4.
		Assert.Equal(4.0f, modification.DurationTimer);

		power.gameObject.SetActive(false);
		// Disabling the power-up zeroes both the duration and the timer.
		Assert.Equal(0.0f, modification.DurationSecs);
		Assert.Equal(0.0f, modification.DurationTimer);
	}

	[Fact]
	public void AHarmlessOwnersPressActivatesNothing()
	{
		GameObject hero = Hero();
		hero.GetComponent<Actor>().harmless = true;
		PowerUpFireBehavior power = PowerUp(hero);
		power.performanceModification.performanceModification.DurationSecs = 4.0f;

		power.StartAttacking();

		// A harmless owner's press leaves the timer at 0.
		Assert.Equal(0.0f, power.performanceModification.performanceModification.DurationTimer);
	}

	// ---- PuppetControlBehavior ----

	static PuppetControlBehavior Totem(GameObject hero, TargetingBehaviorInterface targeting, MultiAudioObject summon = null)
	{
		// The puppet prefab has its own targeting and a GunManager with loading on awake off. It
		// has two loading configurations, and only the first carries bundle details. The spawner
		// clones this prefab.
		GameObject prefab = new GameObject("Puppet");
		Actor actor = prefab.AddComponent<Actor>();
		actor.Gear = new InventoryManager(null);
		actor.TargetingBehavior = prefab.AddComponent<ClosestTargetingBehavior>();
		actor.WeaponManager = prefab.AddComponent<GunManager>();
		actor.WeaponManager.loadOnAwake = false;
		actor.WeaponManager.editorGunBundleDetails = new[] { new Gun.LoadingConfiguration { gunBundleDetails = new Loader.BundleDetails() }, new Gun.LoadingConfiguration() };
		EntitySpawnManager spawner = Scene.Place<EntitySpawnManager>("PuppetSpawner", s => s.entityPrefab = prefab);
		PuppetControlBehavior totem = Scene.Place<PuppetControlBehavior>("Totem", t =>
		{
			t.puppetManager = spawner;
			t.fireAudio = summon;
			t.TargetingInterface = targeting;
		});
		totem.owner = hero;
		return totem;
	}

	static Actor Puppet(PuppetControlBehavior totem)
	{
		// The totem's puppet field is private, so it is read by name.
		return (Actor)Scene.Field(totem, "puppet");
	}

	[Fact]
	public void APuppetIsSpawnedForTheOwnersTargetKilledOnStopAndDespawnedOnDisable()
	{
		GameObject hero = Hero();
		InteractiveProp enemy = Target(new Vector3(0.0f, 0.0f, 5.0f), EnemyLayer);
		AngleThresholdTargetingBehavior aim = hero.AddComponent<AngleThresholdTargetingBehavior>();
		aim.SetTarget(enemy);
		MultiAudioObject summon = Sound("Summon");
		PuppetControlBehavior totem = Totem(hero, aim, summon);
		// Its id matches the hero's equipped item 10001, and its object name ends up as the
		// puppet's first prefabAssetName.
		ItemData blaster = new GameObject("Blaster").AddComponent<ItemData>();
		blaster.itemId = "10001";
		hero.GetComponent<Actor>().Gear.equippedItems.Add(new InventoryItem(null, 0, "10001", 1));

		totem.StartAttacking();
		Actor puppet = Puppet(totem);
		Assert.Equal("Puppet(Clone)", puppet.name);
		Assert.Same(hero.GetComponent<Actor>(), puppet.owner);
		// The clone keeps its own targeting rather than the hero's aim, but that targeting holds
		// the hero's target.
		Assert.NotSame(aim, puppet.TargetingBehavior);
		Assert.Same(enemy.gameObject, puppet.TargetingBehavior.GetTargetObject());
		Assert.True(puppet.TargetingBehavior.HoldTarget);
		Assert.True(puppet.isPuppet);
		Assert.Equal("Blaster", puppet.WeaponManager.editorGunBundleDetails[0].gunBundleDetails.prefabAssetName);
		Assert.Equal(1, Playing(hero.transform, summon));

		totem.StopAttacking();
		Assert.False(puppet.gameObject.activeSelf);

		// Disabling the totem and running a frame removes the puppet. The check uses == so that a
		// destroyed object compares equal to null, as the engine treats it.
		totem.enabled = false;
		EngineHost.Step(Frame);
		Assert.True(puppet == null);
	}

	[Fact]
	public void EveryPressReusesTheOnePuppetEvenWithoutTargeting()
	{
		PuppetControlBehavior totem = Totem(Hero(), null);

		totem.StartAttacking();
		Actor puppet = Puppet(totem);
		// Pressing twice, stopping and pressing again keeps the same puppet and leaves it active.
		totem.StartAttacking();
		totem.StopAttacking();
		totem.StartAttacking();

		Assert.Same(puppet, Puppet(totem));
		Assert.True(puppet.gameObject.activeSelf);
		Assert.Null(puppet.TargetingBehavior.GetTargetObject());
		// Exactly one Actor in the whole scene is a puppet.
		Assert.Single(Object.FindObjectsOfType(typeof(Actor)).Cast<Actor>(), a => a.isPuppet);
	}

	// ---- MeteorFireBehavior ----

	[Fact]
	public void AMeteorPlaysItsSoundOnceAndFiresOnlyWhileAttacking()
	{
		MultiAudioObject whoosh = Sound("Whoosh");
		// The bullet spawner starts disabled; only StartAttacking turns it on.
		EntitySpawnManager bullets = Scene.Place<EntitySpawnManager>("MeteorBullets", b => b.enabled = false);
		MeteorFireBehavior meteor = Scene.Place<MeteorFireBehavior>("Meteor", m =>
		{
			m.fireAudio = whoosh;
			m.bulletManager = bullets;
		});

		// Four frames without attacking: the sound has started exactly once on the meteor, and the
		// bullets stay off.
		EngineHost.Run(4 * Frame, Frame);
		Assert.Equal(1, Playing(meteor, whoosh));
		Assert.False(bullets.enabled);
		meteor.StartAttacking();
		Assert.True(bullets.enabled);
		meteor.StopAttacking();
		Assert.False(bullets.enabled);
	}
}
