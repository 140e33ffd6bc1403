/*
 * Xunit tests for entity behaviours driven frame by frame through EngineHost: the air drop's fall,
 * its lifetime and the entity it spawns, a Prop calling Init on creation, a waypoint's label,
 * animation override passed down to active children, and nav mesh layer switching. PlaceDrop sets
 * up a drop's state-machine variables before it starts, and the tests then step time and check
 * positions and state.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EntityTests
{
	public EntityTests()
	{
		EngineHost.Reset();
	}

	static AirDrop PlaceDrop(Vector3 start, Entity toSpawn)
	{
		// Falls from the given start towards a drop zone at (0, 0, 5), pointing right, at 10
		// units/s downward. The speed curve runs from 1 at 0 to 0.9 at 100.
		return Scene.Place<AirDrop>("AirDrop", drop =>
		{
			drop.transform.position = start;
			drop.speedScale = AnimationCurve.Linear(0.0f, 1.0f, 100.0f, 0.9f);
			drop.entityToSpawn = toSpawn;
			drop.instantiateEntityToSpawn = true;
			drop.maxLifeTime = 30.0f;
			drop.SetStateVariable((int)StateMachine.StateMachineStateVaribles.DropZone, new Vector3(0.0f, 0.0f, 5.0f));
			drop.SetStateVariable((int)StateMachine.StateMachineStateVaribles.Direction, Vector3.right);
			drop.SetStateVariable((int)StateMachine.StateMachineStateVaribles.Velocity, new Vector3(0.0f, -10.0f, 0.0f));
		});
	}

	[Fact]
	public void AirDropFallsToTheZoneSpawnsItsEntityThereAndGoes()
	{
		WayPoint prefab = new GameObject("Crate").AddComponent<WayPoint>();
		AirDrop drop = PlaceDrop(new Vector3(0.0f, 20.0f, 5.0f), prefab);

		EngineHost.Step(0.1f);
		// The 0.98 factor is the speed curve's value at the 20-unit start height: 1 + (0.9 - 1) *
		// 20 / 100. So the drop is expected at 20 - 10 * 0.98 * 0.1 = 19.02 after one 0.1 s frame.
		Assert.Equal(20.0f - 10.0f * 0.98f * 0.1f, drop.transform.position.y, 3);
		List<float> heights = new List<float>();
		// The 200-frame cap ends the loop even if the drop is never destroyed. Otherwise it stops
		// on the frame after the drop goes.
		for (int frame = 0; frame < 200 && drop; frame++)
		{
			EngineHost.Step(0.1f);
			heights.Add(drop.transform.position.y);
		}

		Assert.False(drop);
		Assert.Equal(0.0f, heights[heights.Count - 1]);
		Object[] crates = Object.FindObjectsOfType(typeof(WayPoint));
		// The prefab itself is one WayPoint, so the spawned copy is the second one found.
		Assert.Equal(2, crates.Length);
		WayPoint spawned = (WayPoint)crates[1];
		Assert.Equal(new Vector3(0.0f, 0.0f, 5.0f), spawned.transform.position);
		Assert.True(Vector3.right == spawned.transform.forward);

		spawned.DestroyEntity();
		// Destroying the spawned entity clears the drop's private reference to it.
		Assert.Null(Scene.Field(drop, "spawnedEntity"));
	}

	[Fact]
	public void AirDropPastItsLifeTimeStopsSteering()
	{
		AirDrop drop = PlaceDrop(new Vector3(0.0f, 20.0f, 5.0f), null);
		drop.maxLifeTime = 0.5f;
		EngineHost.Run(1.0f, 0.1f);
		float height = drop.transform.position.y;
		Vector3 velocity = (Vector3)drop.GetStateVariable((int)StateMachine.StateMachineStateVaribles.Velocity, typeof(Vector3));

		EngineHost.Run(0.5f, 0.1f);
		// After the lifetime has passed the velocity no longer changes, so the height moves
		// linearly: 0.5 s at velocity.y.
		Assert.Equal(height + 0.5f * velocity.y, drop.transform.position.y, 3);
		Assert.Equal(velocity, (Vector3)drop.GetStateVariable((int)StateMachine.StateMachineStateVaribles.Velocity, typeof(Vector3)));
	}

	class CountingProp : Prop
	{
		public int inits;

		public override void Init()
		{
			inits++;
		}
	}

	[Fact]
	public void PropInstantiatesItsEntityOnAwake()
	{
		CountingProp prop = new GameObject("RV").AddComponent<CountingProp>();
		// A single AddComponent is expected to call Init exactly once.
		Assert.Equal(1, prop.inits);
	}

	[Fact]
	public void WayPointLabelShowsTheMachineNameWhileEnabled()
	{
		TextMesh label = null;
		WayPoint point = Scene.Place<WayPoint>("Point", p =>
		{
			p.appearAsLiving = true;
			p.widgetName = "Alpha";
			label = new GameObject("Label").AddComponent<TextMesh>();
			label.transform.parent = p.transform;
		});
		Assert.Equal("Alpha", label.text);

		point.gameObject.SetActive(false);
		// Deactivating the waypoint makes its child label read "N/A" in place of the widget name.
		Assert.Equal("N/A", label.text);
	}

	[Fact]
	public void AnimationOverriderPushesItsAnimationToTheActiveOnesBelow()
	{
		Debug_AnimationOverrider root = Scene.Place<Debug_AnimationOverrider>("Skeleton", o => o.animationPlaying = "run");
		Debug_AnimationOverrider arm = new GameObject("Arm").AddComponent<Debug_AnimationOverrider>();
		Debug_AnimationOverrider leg = new GameObject("Leg").AddComponent<Debug_AnimationOverrider>();
		arm.transform.parent = leg.transform.parent = root.transform;
		arm.animationPlaying = leg.animationPlaying = "idle";
		leg.gameObject.SetActive(false);

		EngineHost.Step(0.02f);
		Assert.Equal("run", arm.animationPlaying);
		// The active arm takes the root's "run" animation. The inactive leg keeps "idle".
		Assert.Equal("idle", leg.animationPlaying);
	}
}

public class NavMeshLayerTests
{
	[Fact]
	public void ActivateNavMeshLayerSetsTheLayerOfPlayersAndEnemies()
	{
		EngineHost.Reset();
		Player.SetActiveLayer("Ground");
		Enemy.SetActiveLayer("Ground");
		// Only the player layer changes when the enemy flag is left false.
		Scene.Place<ActivateNavMeshLayer>("PlayersOnly", a => { a.layer = "Bridge"; a.player = true; });
		Assert.Equal("Bridge", Player.ActiveLayer);
		Assert.Equal("Ground", Enemy.ActiveLayer);

		Scene.Place<ActivateNavMeshLayer>("Both", a => { a.layer = "Cliff"; a.player = true; a.enemy = true; });
		Assert.Equal("Cliff", Player.ActiveLayer);
		Assert.Equal("Cliff", Enemy.ActiveLayer);
	}
}
