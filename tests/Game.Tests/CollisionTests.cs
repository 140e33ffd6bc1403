/*
 * Checks collision-driven gameplay by building objects in a simulated engine scene and advancing
 * time. It covers pickups being collected or expiring, layer-mask and cylinder-reach filtering,
 * contact stages, trigger zones that switch objects and states, off-mesh links, and props reacting
 * to damage. Each test starts from a reset host and builds its colliders through Body. It then
 * advances frames with Step or Run and checks public fields, or private ones read through
 * Scene.Field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CollisionTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so the reset runs before each one and no scene
	/// state carries over.
	/// </summary>
	public CollisionTests()
	{
		EngineHost.Reset();
	}

	/// <summary>
	/// An object with a cylinder collider (radius 0.5, height 2) on the layer, testing the mask.
	/// </summary>
	static CylinderColliderBehavior Body(string name, Vector3 position, int layer, int mask, Action<CylinderColliderBehavior> setup)
	{
		// The object stays inactive while the collider and the setup callback are applied and is
		// activated last, so its components first run with the finished configuration.
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.layer = layer;
		go.transform.position = position;
		CylinderColliderBehavior collider = go.AddComponent<CylinderColliderBehavior>();
		collider.collisionObjects = new[] { new CyliderCollisionObject { radius = 0.5f, height = 2.0f } };
		// The mask is a layer bitmask: a mover with mask 1 << 8 meets bodies on layer 8 but not on
		// layer 9.
		collider.collisionLayerObject = mask;
		collider.testAgainstObjects = true;
		if (setup != null)
			setup(collider);
		go.SetActive(true);
		return collider;
	}

	static Pickup PlacePickup(Vector3 position, Action<Pickup> setFields)
	{
		// The pickup sits on layer 0 with mask 1, which is layer 0's bit. The Pickup component is
		// added inside setup, so it exists before the object activates.
		return Body("Pickup", position, 0, 1, c => setFields(c.gameObject.AddComponent<Pickup>())).GetComponent<Pickup>();
	}

	[Fact]
	public void PlayerWalkingIntoAPickupCollectsItOnce()
	{
		// The last assertion checks that the collected item ends up holding this instance in its
		// profileManager field.
		ProfileManager profiles = new ProfileManager(null, null, null);
		GameObject payload = new GameObject("Ammo");
		Collectable collectable = payload.AddComponent<Collectable>();
		Pickup pickup = PlacePickup(new Vector3(3.0f, 0.0f, 0.0f), p => p.payload = payload);
		CylinderColliderBehavior player = Body("Player", Vector3.zero, 0, 0, c => c.gameObject.AddComponent<Player>());
		int collected = 0, dispatched = 0;
		pickup.CollectedEvent += owner => collected++;
		EventDispatcher.AddEventListener("itemCollect", eventName => dispatched++);

		// Destroyed engine objects compare false, so the loop stops once the pickup is gone. With
		// radii of 0.5 the bodies touch when their centres are 1.0 apart. That happens after 8
		// moves of 0.25, at x = 2.0 against the pickup at 3.0, which is the position asserted
		// below.
		for (int frame = 0; frame < 30 && pickup; frame++)
		{
			player.transform.position += new Vector3(0.25f, 0.0f, 0.0f);
			EngineHost.Step(0.1f);
		}

		Assert.False(pickup);
		Assert.Equal(2.0f, player.transform.position.x);
		// Both the pickup's own event and the global "itemCollect" event fire exactly once.
		Assert.Equal(1, collected);
		Assert.Equal(1, dispatched);
		Assert.Same(profiles, Scene.Field(collectable, "profileManager"));
	}

	[Fact]
	public void PickupFlashesInItsLastThreeSecondsAndExpiresOnce()
	{
		// With a 5 s life, flashing belongs to the last three seconds, from 2.0 s on.
		Pickup pickup = PlacePickup(Vector3.zero, p => { p.lifeTime = 5.0f; p.flashFlickerRate = 10.0f; });
		int expired = 0;
		pickup.CollectedEvent += owner => expired++;

		// At 1.5 s the pickup is not yet in the flash window, so flashTimer stays 0.
		EngineHost.Run(1.5f, 0.1f);
		Assert.Equal(0.0f, (float)Scene.Field(pickup, "flashTimer"));
		// At 2.5 s the pickup is flashing, and flashTimer follows Time.time times the flicker rate
		// of 10.
		EngineHost.Run(1.0f, 0.1f);
		Assert.Equal(Time.time * 10.0f, (float)Scene.Field(pickup, "flashTimer"), 3);
		// At 4.9 s it still exists; by 5.9 s it has expired, raising CollectedEvent once.
		EngineHost.Run(2.4f, 0.1f);
		Assert.True(pickup);
		EngineHost.Run(1.0f, 0.1f);
		Assert.False(pickup);
		Assert.Equal(1, expired);

		// One without a collider goes too when destroyed.
		Pickup bare = Scene.Place<Pickup>("Bare");
		// A pickup placed without a collider also raises CollectedEvent when DestroyEntity is
		// called, bringing the count to 2.
		bare.CollectedEvent += owner => expired++;
		bare.DestroyEntity();
		EngineHost.Run(1.0f, 0.1f);
		Assert.False(bare);
		Assert.Equal(2, expired);
	}

	[Fact]
	public void PrePlacedPickupsLastASecondLonger()
	{
		Pickup pickup = PlacePickup(Vector3.zero, p => p.lifeTime = 1.0f);
		// With PickupsActive present, a 1.0 s life still holds at 1.5 s and is gone by 2.2 s,
		// consistent with the pickup lasting one extra second.
		Scene.Place<PickupsActive>("PickupsActive");

		EngineHost.Run(1.5f, 0.1f);
		Assert.True(pickup);
		EngineHost.Run(0.7f, 0.1f);
		Assert.False(pickup);
	}

	[Fact]
	public void MultiplayerOnlyPickupIsLeftAloneInSinglePlayer()
	{
		Scene.Place<GameplayManager>("GameplayManager");
		Pickup pickup = PlacePickup(Vector3.zero, p => p.multiplayerExclusive = true);
		Body("Player", Vector3.zero, 0, 0, c => c.gameObject.AddComponent<Player>());

		EngineHost.Run(0.5f, 0.1f);
		Assert.True(pickup);
		// The player overlaps the pickup, yet it survives, and its collider mask ends at 0, so it
		// tests against no layer.
		Assert.Equal(0, (int)pickup.GetComponent<SimpleColliderBehavior>().collisionLayerObject);
	}

	/// <summary>
	/// Counts the OnSimpleCollision messages delivered to its object, separately from
	/// CollisionEvent subscribers.
	/// </summary>
	class Receiver : MonoBehaviour
	{
		public int collisions;

		void OnSimpleCollision(SimpleCollision.CollisionInfo info)
		{
			collisions++;
		}
	}

	[Fact]
	public void ContactStartsContinuesAndEndsWithOneMessageAsItStarts()
	{
		Scene.Place<GameplayManager>("GameplayManager");
		// The mover and the wall are 0.8 apart, under the 1.0 sum of radii, so they overlap from
		// the first step. The contact point (0.5, 0, 0) lies on the mover's surface facing the
		// wall.
		CylinderColliderBehavior mover = Body("Mover", Vector3.zero, 0, 1 << 8, c => c.gameObject.AddComponent<Receiver>());
		CylinderColliderBehavior wall = Body("Wall", new Vector3(0.8f, 0.0f, 0.0f), 8, 0, null);
		List<SimpleCollision.Stage> stages = new List<SimpleCollision.Stage>();
		List<SimpleCollision.CollisionInfo> contacts = new List<SimpleCollision.CollisionInfo>();
		mover.CollisionEvent += info =>
		{
			stages.Add(info.stage);
			contacts.Add(info);
		};

		EngineHost.Run(0.2f, 0.1f);
		// Moving to x = -1.0 puts the centres 1.8 apart. The first of the next two steps reports
		// END and the second reports nothing, giving exactly three stages. The Receiver gets a
		// single message, sent only at START.
		mover.transform.position = new Vector3(-1.0f, 0.0f, 0.0f);
		EngineHost.Run(0.2f, 0.1f);

		Assert.Equal(new[] { SimpleCollision.Stage.START, SimpleCollision.Stage.CONTINUE, SimpleCollision.Stage.END }, stages);
		Assert.Same(wall.gameObject, contacts[0].gameObject);
		Assert.True(new Vector3(0.5f, 0.0f, 0.0f) == contacts[0].contactPoint);
		Assert.Equal(1, mover.GetComponent<Receiver>().collisions);
	}

	[Fact]
	public void ColliderMeetsOnlyLayersInItsMaskAndCylindersItReaches()
	{
		Scene.Place<GameplayManager>("GameplayManager");
		// Only Beside is met. OtherLayer is on layer 9, outside the mask. Far is 1.1 away
		// horizontally, beyond the 1.0 sum of radii. Above is 2.5 up, more than the 2.0 height.
		// Beside is 0.9 across and 1.5 up, within both.
		CylinderColliderBehavior mover = Body("Mover", Vector3.zero, 0, 1 << 8, null);
		Body("OtherLayer", Vector3.zero, 9, 0, null);
		Body("Above", new Vector3(0.0f, 2.5f, 0.0f), 8, 0, null);
		Body("Far", new Vector3(1.1f, 0.0f, 0.0f), 8, 0, null);
		Body("Beside", new Vector3(0.0f, 1.5f, 0.9f), 8, 0, null);
		List<string> met = new List<string>();
		mover.CollisionEvent += info => met.Add(info.gameObject.name);

		EngineHost.Step(0.1f);
		Assert.Equal(new[] { "Beside" }, met);
	}

	static ColliderListener PlaceListener(StateController states, GameObject lamp, GameObject door, bool onEnter)
	{
		// The zone is a static trigger on layer 8 that always fires on exit, and onEnter decides
		// whether it fires on enter. Entering activates the lamp, deactivates the door and selects
		// "open". Exiting does the reverse and selects "closed".
		return Body("Zone", Vector3.zero, 8, 0, c =>
		{
			c.isTrigger = c.isStatic = c.triggerOnExit = true;
			c.triggerOnEnter = onEnter;
			ColliderListener listener = c.gameObject.AddComponent<ColliderListener>();
			listener.enterActivateObject = listener.exitDeactivateObject = new[] { lamp };
			listener.enterDeactivateObject = listener.exitActivateObject = new[] { door };
			listener.stateControllerOwner = states.gameObject;
			listener.enterStateName = "open";
			listener.exitStateName = "closed";
		}).GetComponent<ColliderListener>();
	}

	static StateController PlaceGate()
	{
		// "open" is state index 0 and "closed" is index 1, the values the tests compare with
		// CurrentStateIndex.
		return Scene.Place<StateController>("Gate", s => s.states = new[] { new StateDetails { stateName = "open" }, new StateDetails { stateName = "closed" } });
	}

	[Fact]
	public void ColliderListenerSwitchesItsObjectsAndStateAsAPlayerEntersAndLeaves()
	{
		Scene.Place<GameplayManager>("GameplayManager");
		GameObject lamp = new GameObject("Lamp");
		GameObject door = new GameObject("Door");
		// The lamp starts inactive so that its activation on entry can be observed.
		lamp.SetActive(false);
		StateController gate = PlaceGate();
		PlaceListener(gate, lamp, door, true);
		CylinderColliderBehavior player = Body("Player", new Vector3(3.0f, 0.0f, 0.0f), 0, 1 << 8, null);

		// A first step with the player 3.0 away keeps it outside the zone, so moving it to the
		// origin is a fresh entry.
		EngineHost.Step(0.1f);
		player.transform.position = Vector3.zero;
		EngineHost.Step(0.1f);
		Assert.True(lamp.activeSelf);
		Assert.False(door.activeSelf);
		Assert.Equal(0, gate.CurrentStateIndex);

		player.transform.position = new Vector3(3.0f, 0.0f, 0.0f);
		EngineHost.Step(0.1f);
		Assert.False(lamp.activeSelf);
		Assert.True(door.activeSelf);
		Assert.Equal(1, gate.CurrentStateIndex);
	}

	[Fact]
	public void ColliderListenerSetsStatesWithoutItsObjectsWhenTheColliderDoesNotTriggerOnEnter()
	{
		GameObject lamp = new GameObject("Lamp");
		GameObject door = new GameObject("Door");
		StateController gate = PlaceGate();
		ColliderListener listener = PlaceListener(gate, lamp, door, false);

		// These calls are made directly with no collision. On enter the door stays active but the
		// state still becomes "open". On exit, which the zone does trigger, the lamp is
		// deactivated and the state becomes "closed".
		listener.OnEnter(null);
		Assert.True(door.activeSelf);
		Assert.Equal(0, gate.CurrentStateIndex);
		listener.OnExit(null);
		Assert.False(lamp.activeSelf);
		Assert.Equal(1, gate.CurrentStateIndex);
	}

	static OffMeshLinkBehavior PlaceLink(CylinderColliderBehavior start, CylinderColliderBehavior end)
	{
		// The link joins the two trigger ends and only allows Small actors. The JumpLanding child
		// is where the final assertion of the player test finds a playing AudioSource.
		return Scene.Place<OffMeshLinkBehavior>("Ramp", link =>
		{
			link.gameObject.AddComponent<Actor>();
			OffMeshLink meshLink = link.gameObject.AddComponent<OffMeshLink>();
			meshLink.startTransform = start.transform;
			meshLink.endTransform = end.transform;
			link.startTriggerCollider = start;
			link.endPoint = end.gameObject;
			link.allowableActorSize = OffMeshLinkBehavior.OffMeshLinkSizeCatgeory.Small;
			GameObject landing = new GameObject("JumpLanding");
			landing.transform.parent = link.transform;
			landing.AddComponent<AudioObject>();
		});
	}

	static CylinderColliderBehavior LinkEnd(string name, float x)
	{
		// A link end is a static trigger on layer 8, placed on the x axis.
		return Body(name, new Vector3(x, 0.0f, 0.0f), 8, 0, c => c.isTrigger = c.isStatic = true);
	}

	[Fact]
	public void OffMeshLinkTakesAPlayerFromEitherEndAndLandsIt()
	{
		Player.CurrentLedge = "low";
		Scene.Place<GameplayManager>("GameplayManager");
		CylinderColliderBehavior end = LinkEnd("LinkEnd", 10.0f);
		OffMeshLinkBehavior link = PlaceLink(LinkEnd("LinkStart", 0.0f), end);
		// The player is tagged "Player" and sized Large. Touching the start at 0.5 away sets
		// executingFromStart, and touching the end at 0.5 past x = 10 sets executingFromEnd.
		CylinderColliderBehavior player = Body("Player", new Vector3(-3.0f, 0.0f, 0.0f), 0, 1 << 8, c =>
		{
			c.gameObject.tag = "Player";
			c.gameObject.AddComponent<Player>().offMeshLinkSizeCatgeory = OffMeshLinkBehavior.OffMeshLinkSizeCatgeory.Large;
		});

		EngineHost.Step(0.1f);
		player.transform.position = new Vector3(-0.5f, 0.0f, 0.0f);
		EngineHost.Step(0.1f);
		Assert.True((bool)Scene.Field(link, "executingFromStart"));
		player.transform.position = new Vector3(10.5f, 0.0f, 0.0f);
		EngineHost.Step(0.1f);
		Assert.True((bool)Scene.Field(link, "executingFromEnd"));

		// Completing at the end position clears both execution flags, sets arrivalAtStart and
		// plays the landing sound.
		link.CompleteTransition(end.transform.position);
		Assert.False((bool)Scene.Field(link, "executingFromStart"));
		Assert.False((bool)Scene.Field(link, "executingFromEnd"));
		Assert.True((bool)Scene.Field(link, "arrivalAtStart"));
		Assert.Contains(link.GetComponentsInChildren<AudioSource>(), source => source.isPlaying && source.name == "JumpLanding");
	}

	[Fact]
	public void OffMeshLinkRefusesActorsOfNoSizeAndClosesForAnEnemyAboveALowLedge()
	{
		OffMeshLinkBehavior link = PlaceLink(LinkEnd("LinkStart", 0.0f), LinkEnd("LinkEnd", 10.0f));
		Actor crate = new GameObject("Crate").AddComponent<Actor>();
		Actor giant = new GameObject("Giant").AddComponent<Enemy>();
		giant.offMeshLinkSizeCatgeory = OffMeshLinkBehavior.OffMeshLinkSizeCatgeory.Large;
		Enemy.CurrentLedge = "high";

		// An actor with no size set leaves the OffMeshLink enabled. A Large Enemy entering while
		// the ledge is "high" disables it without starting a transition.
		link.OnStartCollisionEnter(crate.gameObject);
		Assert.True(link.GetComponent<OffMeshLink>().enabled);
		link.OnStartCollisionEnter(giant.gameObject);
		Assert.False(link.GetComponent<OffMeshLink>().enabled);
		Assert.False((bool)Scene.Field(link, "executingFromStart"));
	}

	static InteractiveProp PlaceProp(Action<InteractiveProp> setFields)
	{
		// Every prop starts with 50 health and a 0.5 s flash at a flicker rate of 20, and has a
		// collider, renderer and attack component before the caller's changes apply.
		return Scene.Place<InteractiveProp>("Barrel", p =>
		{
			p.health = 50.0f;
			p.flashTime = 0.5f;
			p.flashFlickerRate = 20.0f;
			p.gameObject.AddComponent<SphereCollider>();
			p.gameObject.AddComponent<MeshRenderer>();
			p.gameObject.AddComponent<AttackBehaviorInterface>();
			setFields(p);
		});
	}

	[Fact]
	public void HitPropFlashesRedWithItsAttacksPausedThenTurnsWhiteAndRearms()
	{
		InteractiveProp prop = PlaceProp(p => { });
		AttackBehaviorInterface attack = prop.GetComponent<AttackBehaviorInterface>();
		Material material = prop.GetComponent<MeshRenderer>().material;
		// A first step before any damage lets the prop's start-up logic run.
		EngineHost.Step(0.05f);

		// 20 damage against 50 health leaves 30. After one step, attacks are paused and the colour
		// is no longer white.
		prop.HandleDamage(new DamagePayload { damage = 20.0f }, null);
		Assert.Equal(30.0f, prop.health);
		EngineHost.Step(0.05f);
		Assert.False(attack.enabled);
		Assert.NotEqual(Color.white, material.GetColor("_Color"));

		// A full second, longer than the 0.5 s flash, re-enables attacks and restores white.
		EngineHost.Run(1.0f, 0.05f);
		Assert.True(attack.enabled);
		Assert.Equal(Color.white, material.GetColor("_Color"));
	}

	[Fact]
	public void DestructablePropHitThroughATriggerStopsAttackingAndRaisesItsEffect()
	{
		ParticleSystem smoke = new GameObject("Smoke").AddComponent<ParticleSystem>();
		InteractiveProp prop = PlaceProp(p => { p.destructable = true; p.destuctionEffect = smoke; });
		EngineHost.Step(0.05f);

		// Even 1 damage delivered through a trigger to a destructable prop disables its attacks
		// and sets the smoke effect's emission rate to 500.
		prop.HandleDamage(new DamagePayload { damage = 1.0f, actionType = DamagePayload.ActionType.EnteredTrigger }, null);
		Assert.False(prop.GetComponent<AttackBehaviorInterface>().enabled);
		Assert.Equal(500.0f, smoke.emissionRate);
	}
}
