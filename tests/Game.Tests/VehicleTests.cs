/*
 * Drives turret, vehicle and chase-movement components through a hosted engine, moving time
 * forward with EngineHost.Step and Run in 0.1 s frames. Builder helpers create each object
 * inactive, set its fields and colliders, then activate it, so the component starts with a
 * complete setup. Colliders are upright cylinders of radius 0.5, so contact is controlled by
 * placing bodies at Near (overlapping), Away (clear) or Aside (far off). Non-public fields and
 * enums are reached through Scene.Field and reflection, and the assertions check state after a set
 * number of frames.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class VehicleTests
{
	const float Frame = 0.1f;
	const int EnemyLayer = 9;
	const int ShellLayer = 10;
	// Where a body touches one at the origin, where it is clear of it, and out of the way.
	static readonly Vector3 Near = new Vector3(0.5f, 0.0f, 0.0f), Away = new Vector3(3.0f, 0.0f, 0.0f), Aside = new Vector3(0.0f, 0.0f, 9.0f);

	/// <summary>
	/// xUnit creates a new instance for each test, so each test starts on a freshly reset engine.
	/// </summary>
	public VehicleTests()
	{
		EngineHost.Reset();
	}

	/// <summary>
	/// An upright cylinder of radius 0.5 on the layer, testing the mask if any.
	/// </summary>
	static CylinderColliderBehavior Body(string name, Transform parent, Vector3 position, int layer, int mask, bool trigger = false)
	{
		// The object stays inactive until layer, parent, position and cylinder are all set, so the
		// collider's activation code sees the finished configuration.
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.layer = layer;
		go.transform.parent = parent;
		go.transform.position = position;
		CylinderColliderBehavior collider = go.AddComponent<CylinderColliderBehavior>();
		collider.collisionObjects = new[] { new CyliderCollisionObject { radius = 0.5f, height = 2.0f } };
		collider.collisionLayerObject = mask;
		// A zero mask turns testing off, so the body can be found by other colliders but searches
		// for nothing itself; riders, shells and enemies are built this way.
		collider.testAgainstObjects = mask != 0;
		collider.isTrigger = trigger;
		go.SetActive(true);
		return collider;
	}

	/// <summary>
	/// A live player with a nav agent, able to board vehicles.
	/// </summary>
	static Player Rider(string name, Vector3 position, bool withAgent = true)
	{
		// Riders sit on the PlayerOne layer, which seats and doors test against. Health and
		// repairable are set because the boarding test expects only live, repairable players to
		// board.
		GameObject go = Body(name, null, position, Layers.PlayerOne, 0).gameObject;
		if (withAgent)
			go.AddComponent<NavMeshAgent>();
		Player player = go.AddComponent<Player>();
		player.Health = 10.0f;
		player.repairable = true;
		return player;
	}

	static object Variable(Actor actor, string name)
	{
		// The state-variable enum is a non-public type nested in Actor, so it is found by
		// reflection and the name is parsed to the enum's int value.
		Type variables = typeof(Actor).GetNestedType("ActorStateVariables", BindingFlags.NonPublic);
		return actor.GetStateVariable((int)Enum.Parse(variables, name), typeof(object));
	}

	static AudioObject Sound(string name)
	{
		AudioObject audio = new GameObject(name).AddComponent<AudioObject>();
		// Each sound gets its own clip, so Plays can tell the fire sound apart from the
		// stop-firing sound.
		audio.GetComponent<AudioSource>().clip = new AudioClip();
		return audio;
	}

	static bool Plays(Component emitter, AudioObject audio)
	{
		// True when any AudioSource under the emitter is playing this audio object's clip.
		return Array.Exists(emitter.GetComponentsInChildren<AudioSource>(), s => s.clip == audio.GetComponent<AudioSource>().clip && s.isPlaying);
	}

	// ---- TurretController ----

	static StateDetails State(string name, float timeOut = 0.0f, string start = null, string complete = null)
	{
		// Passing null for start or complete leaves that callback's methodName null.
		return new StateDetails { stateName = name, stateTimeOut = timeOut, stateStart = new StateActionDetails { methodName = start }, stateComplete = new StateActionDetails { methodName = complete } };
	}

	/// <summary>
	/// A turret as a level holds it: states that end on their own and call back, a seat for players,
	/// a hull hit by shells, its camera, two damage effects.
	/// </summary>
	static TurretController Turret(Action<TurretController> setFields = null)
	{
		// The turret and camera code look up these objects in the scene, so they are placed before
		// the turret.
		Scene.Place<GameplayManager>("GameplayManager");
		Scene.Place<GameplayCameraController>("Camera", c => c.gameObject.AddComponent<Camera>());
		GameObject go = new GameObject("Turret");
		go.SetActive(false);
		go.AddComponent<Animation>();
		// Entering, shooting and exiting each have a 0.5 s timeout and name a turret method for
		// their end; tests run 0.5 to 0.7 s of frames to get past them. Their order fixes each
		// state's index; exploding is index 6.
		go.AddComponent<StateController>().states = new[]
		{
			State("idle"), State("entering", 0.5f, null, "OnEnteringStateComplete"), State("ready"),
			State("shooting", 0.5f, "OnShootingStateStart", "OnShootingStateComplete"),
			State("exiting", 0.5f, null, "ExitTurretFinal"), State("coolDown"), State("exploding"), State("destroyed")
		};
		TurretController turret = go.AddComponent<TurretController>();
		// Each "<state>StateName" field is filled from the state list, for example "shooting" into
		// shootingStateName, so the turret and the controller use the same names.
		foreach (StateDetails state in go.GetComponent<StateController>().states)
			typeof(TurretController).GetField(state.stateName + "StateName").SetValue(turret, state.stateName);
		turret.healthMax = 100.0f;
		(turret.cameraTarget = new GameObject("CameraTarget").transform).position = new Vector3(0.0f, 3.0f, -2.0f);
		// The camera is a child of the turret, so GetComponentInChildren<TurretCamera> finds it.
		new GameObject("ref_turret_camera").AddComponent<TurretCamera>().transform.parent = go.transform;
		// The seat is a trigger that tests only players. The hull tests both shells and players,
		// which lets the manned-turret test send player-layer shots at it.
		turret.triggerCollider = Body("Seat", go.transform, Vector3.zero, 0, 1 << Layers.PlayerOne, true);
		turret.damageCollider = Body("Hull", go.transform, Vector3.zero, 0, 1 << ShellLayer | 1 << Layers.PlayerOne);
		// Thresholds, effects and nodes pair up by index: 20 with Smoke on Hatch, 50 with Fire on
		// Barrel.
		turret.damagePercentages = new[] { 20, 50 };
		turret.damagePfx = new[] { new GameObject("Smoke"), new GameObject("Fire") };
		turret.damageNodes = new[] { new GameObject("Hatch").transform, new GameObject("Barrel").transform };
		// The callback runs before activation, so any fields it adds are in place when the turret
		// starts.
		if (setFields != null)
			setFields(turret);
		go.SetActive(true);
		return turret;
	}

	static StateController States(TurretController turret) { return turret.GetComponent<StateController>(); }
	static float Health(TurretController turret) { return (float)Scene.Field(turret, "health"); }
	static object Owner(TurretController turret) { return Scene.Field(turret, "owner"); }
	static string Clip(TurretController turret) { return turret.GetComponent<Animation>().playingClip; }

	/// <summary>
	/// A shell carrying damage flies into the hull for a frame.
	/// </summary>
	static void Shell(float damage, int layer = ShellLayer)
	{
		// At x 0.8 the shell overlaps the hull at the origin, because the two radii sum to 1.0. It
		// stays for one frame, is destroyed, and one more frame passes so the next shell meets a
		// clear hull.
		CylinderColliderBehavior shell = Body("Shell", null, new Vector3(0.8f, 0.0f, 0.0f), layer, 0);
		shell.gameObject.AddComponent<DamagePayload>().damage = damage;
		EngineHost.Step(Frame);
		UnityEngine.Object.Destroy(shell.gameObject);
		EngineHost.Step(Frame);
	}

	[Fact]
	public void PlayerTouchingTheSeatTakesTheTurretAndRaisesTheUseEvent()
	{
		TurretController turret = Turret();
		Player player = Rider("Gunner", Away);
		int uses = 0;
		EventDispatcher.AddEventListener(piTurretUse.EVENT_NAME, name => uses++);
		// A first frame with the rider Away gives the seat no contact, so moving Near produces
		// exactly one touch.
		EngineHost.Step(Frame);
		player.transform.position = Near;
		EngineHost.Step(Frame);
		Assert.Equal(1, uses);
		Assert.Same(turret.gameObject, piTurretUse.item);
		Assert.Same(player, Owner(turret));
	}

	[Fact]
	public void EnteringPlaysItsClipThenSwitchesToTheTurretView()
	{
		TurretController turret = Turret();
		EngineHost.Step(Frame);
		// Entering is started directly rather than through the seat, and the test expects no owner
		// to be recorded this way.
		turret.EnterTurret();
		Rider("Gunner", Near);
		EngineHost.Step(Frame);
		Assert.Equal("turret_enter", Clip(turret));
		GameplayCameraController view = GameplayCamera.Instance.GetComponent<GameplayCameraController>();
		Assert.False(view.IsTurretView);
		// Half a second of frames covers the entering timeout, whose completion switches the
		// camera to the turret view.
		EngineHost.Run(0.5f, Frame);
		Assert.True(view.IsTurretView);
		Assert.Same(turret.cameraTarget, view.cameraTarget);
		// Unity's Vector3 == compares with a small tolerance, so float rounding in the camera's
		// position does not fail the check.
		Assert.True(turret.cameraTarget.position == view.transform.position);
		Assert.Same(turret.transform, turret.GetComponentInChildren<TurretCamera>().NormalViewRefPoint);
		Assert.Null(Owner(turret));
	}

	[Fact]
	public void ShootingStartsBulletsWindAndSoundAndStoppingEndsThemWithACoolDown()
	{
		BulletFireBehavior bullets = null;
		TurretController turret = Turret(t =>
		{
			bullets = t.bulletBehavior = new GameObject("Guns").AddComponent<BulletFireBehavior>();
			MuzzleController muzzles = bullets.muzzleController = bullets.gameObject.AddComponent<MuzzleController>();
			muzzles.muzzles = new[] { new MuzzleDetails { initialFireDelay = 10.0f, fireRate = 1.0f, muzzleNode = bullets.transform } };
			bullets.overHeatStageLimits = new[] { 20.0f };
			bullets.coolDownUnitsPerSecond = new[] { 1.0f };
			t.fireAudio = Sound("Fire");
			t.stopFiringAudio = Sound("StopFiring");
		});
		Player player = Rider("Gunner", Near);
		ParticleSystem wind = player.gameObject.AddComponent<ParticleSystem>();
		player.characterEffects = new Actor.CharacterEffects { WindFX = wind };
		EngineHost.Step(Frame);
		States(turret).SetState("shooting");
		// Setting the shooting state is expected to run the start callback at once: bullets on,
		// wind emission at 12 and the fire sound playing.
		Assert.Equal("SHOOTING", Scene.Field(turret, "state").ToString());
		Assert.True((bool)Scene.Field(bullets, "shooting"));
		Assert.Equal(12.0f, wind.emissionRate);
		Assert.True(Plays(turret, turret.fireAudio));
		// 0.7 s passes the 0.5 s shooting timeout. Its completion callback is expected to stop the
		// bullets, the wind and the fire sound, play the stop-firing sound and the cool-down clip.
		EngineHost.Run(0.7f, Frame);
		Assert.False((bool)Scene.Field(bullets, "shooting"));
		Assert.Equal(0.0f, wind.emissionRate);
		Assert.False(Plays(turret, turret.fireAudio));
		Assert.True(Plays(turret, turret.stopFiringAudio));
		Assert.Equal("turret_cooldown", Clip(turret));
	}

	[Fact]
	public void ExitingRestoresTheCameraAndTheSeatForTheNextPlayer()
	{
		TurretController turret = Turret();
		Player player = Rider("Gunner", Away);
		GameplayCameraController view = GameplayCamera.Instance.GetComponent<GameplayCameraController>();
		int uses = 0;
		EventDispatcher.AddEventListener(piTurretUse.EVENT_NAME, name => uses++);
		// The seat is off while the turret is manned.
		turret.triggerCollider.collisionLayerObject = 0;
		EngineHost.Step(Frame);
		turret.EnterTurret();
		// 0.6 s is enough frames to complete the 0.5 s entering state before exit starts.
		EngineHost.Run(0.6f, Frame);
		// Setting a non-default pan scale shows that exit resets it to 1.
		view.TurretPanScaleFactor = 0.5f;
		turret.ExitTurret();
		EngineHost.Step(Frame);
		Assert.Equal("turret_exit", Clip(turret));
		EngineHost.Run(0.5f, Frame);
		Assert.False(view.IsTurretView);
		Assert.Equal(1.0f, view.TurretPanScaleFactor);
		Assert.Equal(1 << Layers.PlayerOne, (int)turret.triggerCollider.collisionLayerObject);
		Assert.Null(Owner(turret));
		// A player takes the seat again, and again after walking off.
		for (int use = 1; use <= 2; use++)
		{
			player.transform.position = Near;
			EngineHost.Step(Frame);
			Assert.Equal(use, uses);
			Assert.Same(player, Owner(turret));
			player.transform.position = Away;
			EngineHost.Step(Frame);
		}
	}

	[Fact]
	public void ShellHitsLowerHealthShowDamageAtEachThresholdAndExplodeItAtZero()
	{
		TurretController turret = Turret();
		EngineHost.Step(Frame);
		// Before any hit, the Hatch node holds one effect and the Barrel node none.
		Assert.Equal(1, turret.damageNodes[0].childCount);
		Assert.Equal(0, turret.damageNodes[1].childCount);
		// Shots from the player's layer miss a manned turret.
		turret.IsManned = true;
		Shell(30.0f, Layers.PlayerOne);
		Assert.Equal(100.0f, Health(turret));
		turret.IsManned = false;
		Shell(30.0f, Layers.PlayerOne);
		// Trace: 100 - 30 = 70 adds no Barrel effect; the next shell takes health to 40, below 50
		// percent, and one appears.
		Assert.Equal(70.0f, Health(turret));
		Assert.Equal(0, turret.damageNodes[1].childCount);
		Shell(30.0f);
		Assert.Equal(1, turret.damageNodes[1].childCount);
		// With the Barrel node inactive, 0.3 s of frames must not add a second effect to either
		// node.
		turret.damageNodes[1].gameObject.SetActive(false);
		EngineHost.Run(0.3f, Frame);
		Assert.Equal(1, turret.damageNodes[1].childCount);
		Assert.Equal(1, turret.damageNodes[0].childCount);
		// 40 - 45 = -5 moves the turret to state index 6, exploding.
		Shell(45.0f);
		Assert.Equal(-5.0f, Health(turret));
		Assert.Equal(6, States(turret).CurrentStateIndex);
		// A further hit leaves health at -5, so damage is not applied once the turret is
		// exploding.
		Shell(45.0f);
		Assert.Equal(-5.0f, Health(turret));
	}

	// ---- Vehicle ----

	/// <summary>
	/// A vehicle as a spawner brings it in: a door for players, a bumper for enemies, a gun manager,
	/// ramming damage 20 at full speed (8), health 80.
	/// </summary>
	static Vehicle Buggy(float lifetime = 0.0f)
	{
		GameObject go = new GameObject("Buggy");
		// The vehicle is configured while inactive, then Instantiate runs after activation, as a
		// spawner would do.
		go.SetActive(false);
		Vehicle vehicle = go.AddComponent<Vehicle>();
		vehicle.healthMax = 80.0f;
		vehicle.moveSpeedMax = 8.0f;
		vehicle.team = (int)Team.Enum.Player;
		vehicle.lifetimeDuration = lifetime;
		GunManager guns = go.AddComponent<GunManager>();
		vehicle.weapons = new AttackBehaviorInterface[] { guns };
		guns.loadOnAwake = false;
		// Two gun configurations let the input test see currentGunIndex move from 0 to 1.
		guns.editorGunBundleDetails = new[] { new Gun.LoadingConfiguration(), new Gun.LoadingConfiguration() };
		vehicle.movementDamage = go.AddComponent<DamagePayload>();
		vehicle.movementDamage.damage = 20.0f;
		// The door tests players for boarding; the bumper tests the enemy layer for ramming.
		vehicle.entryCollider = Body("Door", go.transform, Vector3.zero, 0, 1 << Layers.PlayerOne);
		vehicle.damageCollider = Body("Bumper", go.transform, Vector3.zero, 0, 1 << EnemyLayer);
		go.SetActive(true);
		vehicle.Instantiate();
		return vehicle;
	}

	static object Operator(Vehicle vehicle) { return Scene.Field(vehicle, "actorOperator"); }
	static object Movement(Actor actor) { return Scene.Field(actor, "movementState"); }

	[Fact]
	public void InitFillsHealthCachesTheRammingDamageAndFindsTheGuns()
	{
		Vehicle vehicle = Buggy();
		Assert.Equal(80.0f, vehicle.Health);
		Assert.Same(vehicle.movementDamage, Scene.Field(vehicle, "movementDamageActual"));
		Assert.Same(vehicle.GetComponent<GunManager>(), Scene.Field(vehicle, "gunManager"));
		Assert.Equal(Actor.MovementState.Idle, Movement(vehicle));
	}

	[Fact]
	public void FirstPlayerTouchingTheVehicleEmbarksAndTheVehicleGoesOnboard()
	{
		Scene.Place<GameplayManager>("GameplayManager");
		Vehicle vehicle = Buggy();
		Player player = Rider("Driver", Near);
		// Boarding takes one frame longer than contact: after the first frame there is still no
		// operator, and after the second there is one.
		EngineHost.Step(Frame);
		Assert.Null(Operator(vehicle));
		EngineHost.Step(Frame);
		Assert.Same(player, Operator(vehicle));
		Assert.Equal(Actor.MovementState.Onboard, Movement(player));
		Assert.Equal(Actor.MovementState.Onboard, Movement(vehicle));
		Assert.True(vehicle.gameObject.activeInHierarchy);
	}

	[Fact]
	public void OnlyALivePlayerOnFootWithAnAgentWhoCanRepairAndComesFirstBoards()
	{
		// Each case breaks one boarding condition. In most cases the first rider is killed so it
		// cannot interfere; in "second" it stays alive far away at x 9, and in "taken" it has
		// already boarded directly. Only "taken" ends with an operator, and that operator is the
		// first rider.
		foreach (string flaw in new[] { "no agent", "speeding", "cannot repair", "second", "taken" })
		{
			EngineHost.Reset();
			Scene.Place<GameplayManager>("GameplayManager");
			Vehicle vehicle = Buggy();
			Player first = Rider("First", new Vector3(9.0f, 0.0f, 0.0f));
			if (flaw == "taken")
				vehicle.ActorCollide(first);
			else if (flaw != "second")
				first.Health = 0.0f;
			Player player = Rider("Driver", Near, flaw != "no agent");
			player.motion.HighSpeedMoving = flaw == "speeding";
			player.repairable = flaw != "cannot repair";
			EngineHost.Run(0.3f, Frame);
			Assert.Same(flaw == "taken" ? first : null, Operator(vehicle));
		}
	}

	static Actor Enemy(Vector3 position)
	{
		Actor enemy = Body("Enemy", null, position, EnemyLayer, 0).gameObject.AddComponent<Actor>();
		enemy.Health = 50.0f;
		return enemy;
	}

	[Fact]
	public void DrivenVehicleRamsWhatItCanDamageAndBouncesItsDriver()
	{
		Scene.Place<GameplayManager>("GameplayManager");
		Vehicle vehicle = Buggy();
		Player driver = Rider("Driver", Aside);
		driver.gameObject.AddComponent<PlayerInput>();
		// At half speed the test expects half of the 20 ramming damage: the enemy goes from 50 to
		// 40.
		vehicle.SpeedAngularNormalized = 0.5f;
		Actor enemy = Enemy(new Vector3(0.8f, 0.0f, 0.0f));
		// With no driver on board yet, touching the enemy does no damage.
		EngineHost.Step(Frame);
		Assert.Equal(50.0f, enemy.Health);
		vehicle.ActorCollide(driver);
		SimpleCollision.Response response = SimpleCollision.Response.FALL_THRU;
		// The handler records the collision response, which is expected to be STOP once the
		// vehicle rams.
		vehicle.damageCollider.CollisionEvent += info => response = info.response;
		EngineHost.Step(Frame);
		Assert.Equal(40.0f, enemy.Health);
		Assert.Equal(SimpleCollision.Response.STOP, response);
		Assert.True(new Vector3(-450.0f, 0.0f, 1.0f) == (Vector3)Variable(driver, "KnockBackVelocity"));
	}

	[Fact]
	public void DamageAndDeathNotifyTheGameManagerOrKillTheDriver()
	{
		Vehicle vehicle = Buggy();
		Actor enemy = Enemy(new Vector3(9.0f, 0.0f, 0.0f));
		DamagePayload hit = new GameObject("Hit").AddComponent<DamagePayload>();
		hit.damage = 50.0f;
		GameManager manager = GameManager.Instance;
		// 80 - 50 = 30 counts as one damaged actor; a second hit takes health below zero and
		// counts one vehicle destroyed.
		vehicle.HandleDamage(hit, enemy);
		Assert.Equal(30.0f, vehicle.Health);
		Assert.Equal(1, manager.actorsDamaged);
		vehicle.HandleDamage(hit, enemy);
		Assert.Equal(1, manager.vehiclesDestroyed);
		Vehicle driven = Buggy();
		Player driver = Rider("Driver", Aside);
		driven.ActorCollide(driver);
		hit.damage = 100.0f;
		// A driven vehicle killed by 100 damage is expected to kill its driver, and
		// vehiclesDestroyed does not increase.
		driven.HandleDamage(hit, enemy);
		Assert.False(driver.isAlive);
		Assert.Equal(1, manager.vehiclesDestroyed);
	}

	[Fact]
	public void TheDriversButtonsReachTheGunManagerWhileInputIsOnAndTheVehicleLives()
	{
		Vehicle vehicle = Buggy();
		// Empty stick and button lists plus actionButton1 = 2 give a pad whose press reaches the
		// vehicle without any other controls.
		StickInput pad = Scene.Place<StickInput>("Pad", p => { p.sticks = new NGStickInputControl[0]; p.buttonsPrimary = p.buttonsSecondary = new NGButtonInputControl[0]; p.actionButton1 = 2; });
		GunManager guns = vehicle.GetComponent<GunManager>();
		// Of the three presses, only the one with input on and the vehicle alive moves the gun
		// index from 0 to 1.
		PlayerManager.Instance.InputEnabled = false;
		vehicle.OnInputEvent(StickInput.InputEvent.PRESS, true, pad);
		Assert.Equal(0, Scene.Field(guns, "currentGunIndex"));
		PlayerManager.Instance.InputEnabled = true;
		vehicle.Health = 0.0f;
		vehicle.OnInputEvent(StickInput.InputEvent.PRESS, true, pad);
		Assert.Equal(0, Scene.Field(guns, "currentGunIndex"));
		vehicle.Health = 80.0f;
		vehicle.OnInputEvent(StickInput.InputEvent.PRESS, true, pad);
		Assert.Equal(1, Scene.Field(guns, "currentGunIndex"));
	}

	[Fact]
	public void VehicleIsDestroyedWhenItsLifetimeRunsOutUnlessItIsRidden()
	{
		// Both vehicles have a 1 s lifetime. The timed one is alive at 0.9 s and destroyed by 1.1
		// s; the ridden one still exists at 2.1 s.
		Vehicle timed = Buggy(1.0f);
		Vehicle ridden = Buggy(1.0f);
		ridden.ActorCollide(Rider("Driver", Aside));
		EngineHost.Run(0.9f, Frame);
		Assert.True(timed);
		EngineHost.Run(0.2f, Frame);
		Assert.False(timed);
		Assert.Equal(1, GameManager.Instance.vehiclesDestroyed);
		EngineHost.Run(1.0f, Frame);
		Assert.True(ridden);
	}

	// ---- FollowTargetMovementController ----

	static FollowTargetMovementController Chaser(Vector3 position, Entity target, bool withAgent = true)
	{
		// The target is set on the targeting component before the chaser is placed, so it is
		// present on the chaser's first frame.
		TargetingBehaviorInterface targeting = new GameObject("Targeting").AddComponent<TargetingBehaviorInterface>();
		targeting.SetTarget(target);
		return Scene.Place<FollowTargetMovementController>("Chaser", c =>
		{
			c.transform.position = position;
			if (withAgent)
				c.gameObject.AddComponent<NavMeshAgent>().destination = new Vector3(5.0f, 0.0f, 5.0f);
			c.gameObject.AddComponent<Entity>();
			c.targetingInterface = targeting;
		});
	}

	/// <summary>
	/// A target's sight on its body; chasers head for the body.
	/// </summary>
	static Entity Prey(Vector3 position)
	{
		Transform body = new GameObject("Prey").transform;
		body.position = position;
		// Parenting keeps Sight's world position at the origin, so a destination equal to the
		// body's position shows the chaser heads for the target's parent.
		Entity sight = new GameObject("Sight").AddComponent<Entity>();
		sight.transform.parent = body;
		return sight;
	}

	[Fact]
	public void ChaserHeadsForItsTargetAndFollowsItAndWithNoTargetItsPathClears()
	{
		Entity prey = Prey(new Vector3(4.0f, 0.0f, 3.0f));
		FollowTargetMovementController chaser = Chaser(Vector3.zero, prey);
		NavMeshAgent chasing = chaser.GetComponent<NavMeshAgent>();
		// With no target, the test expects the chaser's destination to be its own position, (1, 0,
		// 1).
		NavMeshAgent idle = Chaser(new Vector3(1.0f, 0.0f, 1.0f), null).GetComponent<NavMeshAgent>();
		EngineHost.Step(Frame);
		Assert.True(new Vector3(4.0f, 0.0f, 3.0f) == chasing.destination);
		Assert.Equal(ObstacleAvoidanceType.NoObstacleAvoidance, chasing.obstacleAvoidanceType);
		Assert.True(new Vector3(1.0f, 0.0f, 1.0f) == idle.destination);
		prey.transform.parent.position = new Vector3(6.0f, 0.0f, 1.0f);
		EngineHost.Step(Frame);
		Assert.True(new Vector3(6.0f, 0.0f, 1.0f) == chasing.destination);
		chaser.targetingInterface.SetTarget(Prey(new Vector3(-2.0f, 0.0f, 7.0f)));
		EngineHost.Step(Frame);
		Assert.True(new Vector3(-2.0f, 0.0f, 7.0f) == chasing.destination);
		chaser.targetingInterface.SetTarget(null);
		EngineHost.Step(Frame);
		// Clearing the target is expected to reset the destination to the zero vector.
		Assert.True(Vector3.zero == chasing.destination);
	}

	[Fact]
	public void ChaserOffTheMeshTakesTheTargetSampledOntoItWithinTwoUnits()
	{
		// Both chasers are at height 1, off the mesh. The target at height 1.5 is sampled down to
		// (4, 0, 3), within two units; the one at height 5 is too far, so the preset destination
		// stays.
		NavMeshAgent near = Chaser(Vector3.up, Prey(new Vector3(4.0f, 1.5f, 3.0f))).GetComponent<NavMeshAgent>();
		NavMeshAgent far = Chaser(Vector3.up, Prey(new Vector3(4.0f, 5.0f, 3.0f))).GetComponent<NavMeshAgent>();
		FollowTargetMovementController blind = Chaser(Vector3.zero, null, false);
		EngineHost.Step(Frame);
		Assert.True(new Vector3(4.0f, 0.0f, 3.0f) == near.destination);
		Assert.True(new Vector3(5.0f, 0.0f, 5.0f) == far.destination);
		// A chaser without a nav agent is expected to disable itself.
		Assert.False(blind.enabled);
		near.GetComponent<FollowTargetMovementController>().enabled = false;
		// Disabling the chaser is expected to set its agent's destination back to the chaser's own
		// position.
		Assert.True(Vector3.up == near.destination);
	}
}
