/*
 * Xunit tests for environment components: the air-drop manager and its clusters, meteor showers,
 * the environment shadow projector, mesh combining in EnvironmentProperties, cubemap capture,
 * UI-to-world effects, flying behaviour and flipbook texture animation. Helpers build prefabs and
 * managers in a known layout, then each test advances the simulated clock with EngineHost and
 * inspects what was spawned or moved. Spawned tells clones from their prefab by name prefix, so
 * the cargo and drop prefabs keep distinct names. A few tests read private fields through
 * Scene.Field to check internal lists, textures and global shader state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnvironmentTests
{
	public EnvironmentTests()
	{
		EngineHost.Reset();
	}

	class Crate : Entity
	{
	}

	class Meteor : MonoBehaviour
	{
	}

	/// <summary>
	/// The prefab is inactive so the AirDrop's own start-up code never runs on it. A flat speed
	/// curve of 1 keeps fall speed independent of height, and each drop starts 20 units up.
	/// </summary>
	static AirDrop Parachute(string name, Entity cargo)
	{
		GameObject prefab = new GameObject(name);
		prefab.SetActive(false);
		AirDrop drop = prefab.AddComponent<AirDrop>();
		drop.speedScale = AnimationCurve.Linear(0.0f, 1.0f, 100.0f, 1.0f);
		drop.startingAltitude = 20.0f;
		drop.entityToSpawn = cargo;
		drop.instantiateEntityToSpawn = true;
		return drop;
	}

	static AirDropManager PlaceAirDrops(int perCluster, float initialDelay, AirDropManager.DropItem[] items, params Vector3[] points)
	{
		return Scene.Place<AirDropManager>("AirDrops", m =>
		{
			// The manager sits at (5, 0, 5) facing right. Landed cargo is expected to face this
			// way.
			m.transform.position = new Vector3(5.0f, 0.0f, 5.0f);
			m.transform.forward = Vector3.right;
			m.numberOfEntitiesToSpawn = perCluster;
			m.initialSpawnDelay = initialDelay;
			// Given together with the initial delay, so a cluster is expected only after the
			// initial delay and no second cluster within the shorter tests.
			m.spawnDelayWindow = 100.0f;
			m.itemsToDrop = items;
			m.SpawnPoints = Array.ConvertAll(points, p =>
			{
				Transform point = new GameObject("SpawnPoint").transform;
				point.position = p;
				return point;
			});
		});
	}

	static AirDropManager.DropItem Item(Entity entity, float probability, bool instantiate)
	{
		return new AirDropManager.DropItem { entity = entity, probability = probability, instantiateEntity = instantiate };
	}

	/// <summary>
	/// Points down the negative z axis, used as a spawn direction different from the manager's own.
	/// </summary>
	static readonly Vector3 Behind = new Vector3(0.0f, 0.0f, -1.0f);

	static List<T> Spawned<T>(T prefab) where T : Component
	{
		List<T> found = new List<T>();
		// Clones are matched by the prefab's name as a prefix, as in "Crate(Clone)", and the
		// prefab itself is left out.
		foreach (T item in UnityEngine.Object.FindObjectsOfType(typeof(T)))
			if (item != prefab && item.name.StartsWith(prefab.name))
				found.Add(item);
		return found;
	}

	[Fact]
	public void AirDropManagerDropsAClusterAfterItsDelayAndTheCargoLandsFacingItsWay()
	{
		Crate crate = new GameObject("Crate").AddComponent<Crate>();
		AirDrop parachute = Parachute("Parachute", crate);
		PlaceAirDrops(2, 1.0f, new[] { Item(parachute, 100.0f, true) }, Vector3.zero, new Vector3(10.0f, 0.0f, 0.0f), new Vector3(20.0f, 0.0f, 0.0f));

		EngineHost.Run(1.3f, 0.1f);
		List<AirDrop> drops = Spawned(parachute);
		Assert.Equal(2, drops.Count);
		// With a cluster of 2 the drops appear over the points at x = 10 and x = 20, not over the
		// one at the origin.
		Assert.Equal(new[] { 10.0f, 20.0f }, new[] { drops[0].transform.position.x, drops[1].transform.position.x });
		// About 0.3 s after the 1 s delay, each drop has fallen part of the way from 20.
		Assert.InRange(drops[0].transform.position.y, 15.0f, 20.0f);

		EngineHost.Run(2.5f, 0.1f);
		Assert.Empty(Spawned(parachute));
		List<Crate> crates = Spawned(crate);
		Assert.Equal(2, crates.Count);
		// Cargo lands on its spawn point and takes the manager's forward, which is right.
		Assert.True(new Vector3(10.0f, 0.0f, 0.0f) == crates[0].transform.position);
		Assert.True(Vector3.right == crates[1].transform.forward);
	}

	[Fact]
	public void AirDropClusterKeepsItsPointsApartEndsWhenNoneIsLeftAndDropsTheFirstItemWithinTheRoll()
	{
		AirDrop glider = Parachute("Glider", null);
		AirDrop parachute = Parachute("Parachute", null);
		// The points at x 5 and 5.2 lie 0.2 apart, so a cluster of 3 yields only two drops. The
		// glider's probability of 0 means only the parachute is ever chosen.
		PlaceAirDrops(3, 0.0f, new[] { Item(glider, 0.0f, true), Item(parachute, 100.0f, true) },
			Vector3.zero, new Vector3(5.0f, 0.0f, 0.0f), new Vector3(5.2f, 0.0f, 0.0f));

		EngineHost.Step(0.1f);
		Assert.Empty(Spawned(glider));
		List<AirDrop> drops = Spawned(parachute);
		Assert.Equal(new[] { 5.0f, 0.0f }, new[] { drops[0].transform.position.x, drops[1].transform.position.x });
	}

	[Fact]
	public void AirDropManagerCullsDropsPastTheirLifeTime()
	{
		AirDrop parachute = Parachute("Parachute", null);
		AirDropManager manager = PlaceAirDrops(1, 0.0f, new[] { Item(parachute, 100.0f, true) }, Vector3.zero);
		manager.dropLifeTime = 0.5f;

		EngineHost.Step(0.1f);
		Assert.Single(Spawned(parachute));
		EngineHost.Run(0.6f, 0.1f);
		Assert.Empty(Spawned(parachute));
		// Expired drops are also removed from the manager's private list of recent drops.
		Assert.Empty((IList)Scene.Field(manager, "recentAirDrops"));
	}

	[Fact]
	public void AirDropErrorsStopTheSpawn()
	{
		List<string> errors = new List<string>();
		// The exception is thrown inside the engine update, so it is collected through the log
		// callback and not through Assert.Throws.
		Application.RegisterLogCallback((text, trace, type) => { if (type == LogType.Exception) errors.Add(text); });
		AirDrop parachute = Parachute("Parachute", null);
		AirDropManager manager = PlaceAirDrops(2, 0.0f, new[] { Item(parachute, 100.0f, true) }, Vector3.zero);

		EngineHost.Step(0.1f);
		// One spawn point is fewer than the two entities a cluster needs, so nothing spawns and a
		// direct SpawnEntity call throws too.
		Assert.Contains("InvalidOperationException: SpawnPoints.Length (1) < numberOfEntitiesToSpawn (2.", errors);
		Assert.Empty(Spawned(parachute));
		Assert.Throws<InvalidOperationException>(() => manager.SpawnEntity(Vector3.zero, Vector3.forward, 1));
	}

	[Fact]
	public void AirDropSpawnedByIndexWaitsForItsLaunch()
	{
		Crate crate = new GameObject("Crate").AddComponent<Crate>();
		AirDrop parachute = Parachute("Parachute", crate);
		// The 100 s initial delay keeps the automatic cluster out of the way, and
		// instantiateEntity false makes SpawnEntity use the item's kept instance for the first
		// call.
		AirDropManager manager = PlaceAirDrops(1, 100.0f, new[] { Item(parachute, 100.0f, false) }, Vector3.zero);
		manager.SpawnEntity(new Vector3(3.0f, 0.0f, 3.0f), Behind, 0);
		manager.SpawnEntity(new Vector3(-3.0f, 0.0f, 3.0f), Behind, 0);
		AirDrop kept = (AirDrop)manager.itemsToDrop[0].entityInstance;

		// Only the second drop, index 1, is launched. The kept instance at (3, 20, 3) never starts
		// falling.
		manager.LaunchDrop(1);
		EngineHost.Run(0.5f, 0.1f);
		AirDrop clone = Spawned(parachute)[0];
		// Launching an already running drop again does not restart its clock, which stays at 0.5
		// s.
		manager.LaunchDrop(1);
		Assert.Equal(0.5f, clone.GetStateMachineTime(), 3);

		EngineHost.Run(2.0f, 0.1f);
		Crate landed = Spawned(crate)[0];
		Assert.True(new Vector3(-3.0f, 0.0f, 3.0f) == landed.transform.position);
		Assert.True(Behind == landed.transform.forward);
		Assert.False(kept.gameObject.activeSelf);
		// The kept instance stays inactive at its spawn position, 20 units above (3, 0, 3).
		Assert.Equal(new Vector3(3.0f, 20.0f, 3.0f), kept.transform.position);
	}

	static MeteorManager PlaceMeteors(Meteor prefab)
	{
		// A terrain is created so the meteor targets can be checked against ground height 0.
		new GameObject("Terrain").AddComponent<Terrain>();
		EntitySpawnManager spawner = new GameObject("MeteorSpawner").AddComponent<EntitySpawnManager>();
		spawner.entityPrefab = prefab.gameObject;
		return Scene.Place<MeteorManager>("Meteors", m =>
		{
			m.transform.position = new Vector3(0.0f, 50.0f, 0.0f);
			m.frequencyMin = 2.0f;
			m.frequencyMax = 3.0f;
			// Showers come 2 to 3 s apart and last 1.05 s with one meteor every 0.25 s, so 1.05 /
			// 0.25 gives 4 meteors per shower.
			m.showerDurationMin = m.showerDurationMax = 1.05f;
			m.spawnAreaSize = 10.0f;
			m.targetAreaSize = 5.0f;
			m.meteorFrequencyMin = m.meteorFrequencyMax = 0.25f;
			m.spawnManager = spawner;
		});
	}

	[Fact]
	public void MeteorShowerComesAfterItsDelayAndSpawnsMeteorsAimedAtTheGround()
	{
		Meteor prefab = new GameObject("Meteor").AddComponent<Meteor>();
		PlaceMeteors(prefab);

		EngineHost.Run(1.9f, 0.1f);
		// The earliest shower comes at 2 s, so none exists by 1.9 s.
		Assert.Empty(Spawned(prefab));
		EngineHost.Run(2.2f, 0.1f);
		List<Meteor> meteors = Spawned(prefab);
		Assert.Equal(4, meteors.Count);
		foreach (Meteor meteor in meteors)
		{
			// Following each meteor's forward for 100 units reaches ground height 0, within the
			// spawn area of 10 plus the target area of 5 on either side.
			Vector3 target = meteor.transform.position + meteor.transform.forward * 100.0f;
			Assert.Equal(0.0f, target.y, 3);
			Assert.InRange(target.x, -15.001f, 15.001f);
		}

		EngineHost.Run(0.5f, 0.1f);
		// No new meteors appear in the half second after the shower has ended.
		Assert.Equal(4, Spawned(prefab).Count);
	}

	[Fact]
	public void MeteorShowerStartedOnAPlayerAimsAroundThem()
	{
		Meteor prefab = new GameObject("Meteor").AddComponent<Meteor>();
		MeteorManager manager = PlaceMeteors(prefab);
		Actor player = new GameObject("Bro").AddComponent<Actor>();
		player.multiplayerHashId = 7;
		player.transform.position = new Vector3(100.0f, 0.0f, 100.0f);

		// The last argument matches the actor's multiplayerHashId, so the targets centre on that
		// actor at (100, 0, 100), within 5 units.
		manager.StartShower(Vector3.zero, 1.0f, 7);
		EngineHost.Step(0.1f);
		Transform meteor = Spawned(prefab)[0].transform;
		Vector3 target = meteor.position + meteor.forward * 100.0f;
		Assert.InRange(target.x, 94.999f, 105.001f);
		Assert.InRange(target.z, 94.999f, 105.001f);
	}

	static EnvironmentProjector PlaceProjector(GameObject rig, GameObject casters, int shadowLayers)
	{
		GameObject main = new GameObject("MainCamera");
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		main.transform.position = new Vector3(0.0f, 0.0f, 30.0f);
		// A collider at z = 20 in front of the main camera gives the projector ground to place
		// itself against.
		new GameObject("Ground").AddComponent<SphereCollider>().transform.position = new Vector3(0.0f, 0.0f, 20.0f);
		Transform sun = new GameObject("Sun").transform;
		sun.position = new Vector3(0.0f, 20.0f, 0.0f);
		sun.forward = new Vector3(0.0f, -1.0f, 1.0f);
		rig.AddComponent<Camera>();
		rig.AddComponent<Projector>().material = new Material("");
		return Scene.Place<EnvironmentProjector>("Projector", p =>
		{
			p.lightSource = sun;
			p.casterRoot = casters;
			p.cameraProjector = rig;
			p.castingDistance = 10.0f;
			p.textureHQSize = 256;
			p.shadowCasterLayer = shadowLayers;
		});
	}

	[Fact]
	public void EnvironmentProjectorFollowsTheLightOverTheMainCamera()
	{
		GameObject rig = new GameObject("ProjectorRig");
		GameObject casters = new GameObject("Casters");
		// Shadows cast from every layer, the last one included.
		EnvironmentProjector projector = PlaceProjector(rig, casters, ~0);

		EngineHost.Step(0.1f);
		Assert.True(new Vector3(0.0f, -5.0f, 25.0f) == rig.transform.position);
		Assert.True(new Vector3(0.0f, -1.0f, 1.0f).normalized == rig.transform.forward);
		// The caster root sits castingDistance 10 along the sun's normalized direction (0, -1, 1):
		// 10 / sqrt(2) = 7.0710678 down and forward from (0, 20, 0).
		Assert.True(new Vector3(0.0f, 20.0f - 7.0710678f, 7.0710678f) == casters.transform.position);
		Assert.True(rig.GetComponent<Projector>().material.HasProperty("_ShadowMap"));

		projector.ProjectorSize = 10.0f;
		// Setting ProjectorSize to 10 makes both the projector and the capture camera use an
		// orthographic size of 20.
		Assert.Equal(20.0f, rig.GetComponent<Projector>().orthographicSize);
		Assert.Equal(20.0f, rig.GetComponent<Camera>().orthographicSize);
	}

	[Fact]
	public void EnvironmentProjectorWithoutCastersTurnsOffAndWithoutShadowLayersProjectsDecalsOnly()
	{
		GameObject rig = new GameObject("ProjectorRig");
		EnvironmentProjector idle = PlaceProjector(rig, null, 0);
		EngineHost.Step(0.1f);
		// With no caster root, the component, its camera and its projector are all disabled.
		Assert.False(idle.enabled);
		Assert.False(rig.GetComponent<Camera>().enabled);
		Assert.False(rig.GetComponent<Projector>().enabled);

		// A second reset gives the decal case a clean scene.
		EngineHost.Reset();
		GameObject decals = new GameObject("ProjectorRig");
		PlaceProjector(decals, new GameObject("Casters"), 0);
		EngineHost.Step(0.1f);
		Material material = decals.GetComponent<Projector>().material;
		// A zero shadow layer mask leaves only the decal map on the material and no shadow map.
		Assert.True(material.HasProperty("_DecalMap"));
		Assert.False(material.HasProperty("_ShadowMap"));
	}

	static GameObject MeshChild(GameObject parent, string name, Material material)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		// A three-vertex mesh with one triangle, so combined output can be checked vertex by
		// vertex.
		child.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.right, Vector3.zero }, triangles = new[] { 0, 1, 2 } };
		child.AddComponent<MeshRenderer>().material = material;
		return child;
	}

	[Fact]
	public void EnvironmentPropertiesCombinesSharedMaterialsAndRemovesTheSources()
	{
		GameObject environment = new GameObject("Environment");
		// Everything is built while the parent is inactive, so EnvironmentProperties starts only
		// once all children are in place.
		environment.SetActive(false);
		Material rock = new Material("rock");
		GameObject rock1 = MeshChild(environment, "Rock1", rock);
		GameObject rock2 = MeshChild(environment, "Rock2", rock);
		GameObject dune = MeshChild(environment, "Dune", new Material("sand"));
		environment.transform.position = new Vector3(0.0f, 0.0f, 5.0f);
		rock2.transform.localPosition = new Vector3(2.0f, 0.0f, 0.0f);
		environment.AddComponent<CurvedWorldTransform>();
		environment.AddComponent<TideAnimator>();
		EnvironmentProperties properties = environment.AddComponent<EnvironmentProperties>();
		environment.SetActive(true);
		EngineHost.Step(0.1f);

		GameObject combined = Assert.Single(properties.combinedMeshObjects);
		Assert.Same(rock, combined.GetComponent<MeshRenderer>().material);
		Assert.Same(environment.transform, combined.transform.parent.parent);
		Mesh mesh = combined.GetComponent<MeshFilter>().mesh;
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, mesh.triangles);
		// The two rock meshes are merged in child order. Rock2 sits 2 units along x, giving x
		// values 0, 1, 0 and then 2, 3, 2, all at the parent's z of 5.
		Assert.Equal(new[] { 0.0f, 1.0f, 0.0f, 2.0f, 3.0f, 2.0f }, Array.ConvertAll(mesh.vertices, v => combined.transform.TransformPoint(v).x));
		Assert.Equal(5.0f, combined.transform.TransformPoint(mesh.vertices[5]).z);
		Assert.Null(rock1.GetComponent<MeshFilter>());
		Assert.Null(rock2.GetComponent<MeshFilter>());
		// The sand mesh has a material no other mesh uses, so it keeps its own filter.
		Assert.NotNull(dune.GetComponent<MeshFilter>());
		Assert.Null(environment.GetComponent<EnvironmentProperties>());
		// After combining, both EnvironmentProperties and TideAnimator are removed from the
		// parent.
		Assert.Null(environment.GetComponent<TideAnimator>());
	}

	[Fact]
	public void EnvironmentPropertiesWithoutSharedMaterialsKeepsEveryMesh()
	{
		GameObject environment = new GameObject("Environment");
		environment.SetActive(false);
		GameObject rock = MeshChild(environment, "Rock", new Material("rock"));
		GameObject dune = MeshChild(environment, "Dune", new Material("sand"));
		EnvironmentProperties properties = environment.AddComponent<EnvironmentProperties>();
		environment.SetActive(true);
		EngineHost.Step(0.1f);

		// With no shared material there is nothing to combine, and the list stays null.
		Assert.Null(properties.combinedMeshObjects);
		Assert.NotNull(rock.GetComponent<MeshFilter>());
		Assert.NotNull(dune.GetComponent<MeshFilter>());
	}

	static Texture EnvCube()
	{
		Texture cube;
		((Dictionary<string, Texture>)Scene.Field(typeof(Shader), "globalTextures")).TryGetValue("_EnvCube", out cube);
		return cube;
	}

	[Fact]
	public void CaptureCubemapRendersAllSixFacesOnStart()
	{
		CaptureCubemap probe = Scene.Place<CaptureCubemap>("Probe", c => { c.onStart = true; c.cubemapSize = CaptureCubemap.FaceSize._64; });
		EngineHost.Step(0.1f);

		RenderTexture cube = (RenderTexture)Scene.Field(probe, "m_Cubemap");
		Assert.Equal(64, cube.width);
		Assert.Equal(UnityEngine.Rendering.TextureDimension.Cube, cube.dimension);
		// renderedFaces is a bit mask, so 63 means all six face bits are set.
		Assert.Equal(63, cube.renderedFaces);
		Assert.Same(cube, EnvCube());
		// The temporary capture camera is gone once the capture is done.
		Assert.Null(GameObject.Find("CubemapCamera"));
	}

	[Fact]
	public void CaptureCubemapRendersOneFaceAFrameAndRemakesTheCubeOnANewSize()
	{
		CaptureCubemap probe = Scene.Place<CaptureCubemap>("Probe", c => { c.oneFacePerFrame = true; c.cubemapSize = CaptureCubemap.FaceSize._32; });
		EngineHost.Step(0.1f);
		EngineHost.Step(0.1f);
		RenderTexture small = (RenderTexture)Scene.Field(probe, "m_Cubemap");
		// After two frames in one-face mode the mask holds bits 1 and 2, value 6.
		Assert.Equal(2 | 4, small.renderedFaces);

		probe.cubemapSize = CaptureCubemap.FaceSize._64;
		EngineHost.Step(0.1f);
		RenderTexture large = (RenderTexture)Scene.Field(probe, "m_Cubemap");
		Assert.Equal(64, large.width);
		Assert.Equal(8, large.renderedFaces);
		// Changing the face size makes a new 64-pixel cube that starts at bit 3, releases the old
		// one and publishes the new one as _EnvCube.
		Assert.False(small);
		Assert.Same(large, EnvCube());
	}

	[Fact]
	public void FXUItoWorldPlacesTheEffectAtDepthBeforeTheGameplayCamera()
	{
		GameObject overlay = new GameObject("OverlayView");
		Transform level3D = new GameObject("Level3D").transform;
		level3D.parent = overlay.transform;
		new GameObject("Transitions").AddComponent<FXTransitionManager>().FXInterOverlayView = overlay;
		GameObject main = new GameObject("MainCamera");
		main.tag = "MainCamera";
		main.AddComponent<Camera>().orthographic = true;
		Camera overlayCamera = new GameObject("OverlayCamera").AddComponent<Camera>();
		overlayCamera.transform.parent = main.transform;
		// The overlay camera is offset from the orthographic main camera. The effect is expected
		// at (0, 0, 10) under Level3D after one frame.
		overlayCamera.transform.localPosition = new Vector3(0.5f, 0.5f, -0.3f);
		FXUItoWorld fx = Scene.Place<FXUItoWorld>("Sparks", f => f.transform.position = new Vector3(0.5f, 0.5f, 0.0f));

		EngineHost.Step(0.1f);
		Assert.Same(level3D, fx.transform.parent);
		Assert.True(new Vector3(0.0f, 0.0f, 10.0f) == fx.transform.position);
	}

	[Fact]
	public void FlyingBehaviorHoversOverItsTargetWithinTheFlyingOffsets()
	{
		// Offsets run from 2 to 6 with a target threshold of 3.
		Scene.Place<GameplayManager>("Gameplay", g => { g.flyingOffsetMin = 2.0f; g.flyingOffsetMax = 6.0f; g.flyingTargetThreshold = 3.0f; });
		GameObject squad = new GameObject("Squad");
		Transform target = new GameObject("Bro").transform;
		target.parent = squad.transform;
		target.position = new Vector3(4.0f, 1.0f, 2.0f);
		GameObject flyer = new GameObject("Drone");
		flyer.AddComponent<Actor>();
		flyer.AddComponent<FlyingBehavior>().target = target;

		EngineHost.Step(0.1f);
		// With the target at y = 1 the drone hovers at y = 4, and with the target at y = 5 it sits
		// at y = 6.
		Assert.True(new Vector3(4.0f, 4.0f, 2.0f) == flyer.transform.position);
		target.position = new Vector3(4.0f, 5.0f, 2.0f);
		EngineHost.Step(0.1f);
		Assert.Equal(6.0f, flyer.transform.position.y);

		squad.SetActive(false);
		target.position = Vector3.zero;
		EngineHost.Step(0.1f);
		// A target under an inactive parent is not followed, so the drone keeps its height when
		// the target moves.
		Assert.Equal(6.0f, flyer.transform.position.y);
	}

	static TextureAnimation PlaceAnimation(bool looping)
	{
		return Scene.Place<TextureAnimation>("Flipbook", a =>
		{
			a.gameObject.AddComponent<MeshRenderer>();
			// At 8 frames per second each frame lasts 0.125 s, which matches the step size in the
			// tests.
			a.frameRate = 8.0f;
			a.frames = 3;
			a.looping = looping;
		});
	}

	static float Offset(TextureAnimation animation)
	{
		// The frame shows as the material's vertical texture offset.
		return animation.GetComponent<MeshRenderer>().material.mainTextureOffset.y;
	}

	[Fact]
	public void TextureAnimationStepsThroughItsFramesAndLoops()
	{
		TextureAnimation animation = PlaceAnimation(true);
		Assert.Equal(0.75f, Offset(animation));
		List<float> offsets = new List<float>();
		for (int i = 0; i < 5; i++)
		{
			EngineHost.Step(0.125f);
			offsets.Add(Offset(animation));
		}
		// The offset drops by 0.25 with each 0.125 s step and wraps from 0 back to 0.75.
		Assert.Equal(new[] { 0.5f, 0.25f, 0.0f, 0.75f, 0.5f }, offsets);
	}

	[Fact]
	public void TextureAnimationThatStopsShowsItsFirstFrameAndPlaysAgainWhenEnabled()
	{
		TextureAnimation animation = PlaceAnimation(false);
		EngineHost.Run(0.5f, 0.125f);
		Assert.False(animation.enabled);
		// A non-looping animation disables itself by 0.5 s and shows its first offset of 0.75
		// again.
		Assert.Equal(0.75f, Offset(animation));

		animation.enabled = true;
		EngineHost.Step(0.125f);
		Assert.True(animation.enabled);
		// Re-enabling it plays again from the first frame, moving to 0.5 after one step.
		Assert.Equal(0.5f, Offset(animation));
	}
}
