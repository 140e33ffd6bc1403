/*
 * Checks general component helpers: the asset cache, the safe-enable hook, singletons that survive
 * level loads, handler messages routed by object name, and per-level field values. Each test class
 * resets the engine host in its constructor, which xUnit runs before every test. The last class
 * covers singletons created on access and access after quit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ComponentTests
{
	public ComponentTests()
	{
		EngineHost.Reset();
	}

	[Fact]
	public void AssetCacheListCachesEachAssetUnderItsTypeOnce()
	{
		// The static private assets dictionary is cleared through reflection so entries from
		// earlier tests don't affect the counts.
		typeof(AssetCache).GetField("assets", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
		GameObject prefab = new GameObject("Prefab");
		GameObject other = new GameObject("Other");
		// The null entry is skipped and the repeated prefab is cached once. That leaves two
		// GameObjects (prefab and other) and one Transform.
		Scene.Place<AssetCacheList>("Assets", list => list.assetsToCache = new List<UnityEngine.Object> { prefab, null, prefab, other, other.transform });

		var assets = (IDictionary)Scene.Field(typeof(AssetCache), "assets");
		Assert.Equal(2, ((ICollection)assets[typeof(GameObject)]).Count);
		Assert.Single((ICollection)assets[typeof(Transform)]);
	}

	class Counter : SafeEnable_Monobehaviour
	{
		public int calls;

		public override void OnSafeEnable()
		{
			calls++;
		}
	}

	[Fact]
	public void OnSafeEnableRunsAtStartAndOnLaterEnables()
	{
		Counter counter = new GameObject("Counter").AddComponent<Counter>();
		Assert.Equal(0, counter.calls);
		// OnSafeEnable doesn't run on AddComponent but on the first step, and then again on each
		// later disable and enable, without waiting for a step.
		EngineHost.Step(0.02f);
		Assert.Equal(1, counter.calls);
		counter.enabled = false;
		counter.enabled = true;
		Assert.Equal(2, counter.calls);
	}

	class Spawner : SingletonSpawningMonoBehaviour<Spawner>
	{
	}

	[Fact]
	public void TheFirstSingletonIsKeptAcrossLoadsAndLaterCopiesGo()
	{
		Spawner first = new GameObject("A").AddComponent<Spawner>();
		Spawner copy = new GameObject("B").AddComponent<Spawner>();
		FlurryBehaviourScript flurry = new GameObject("Flurry").AddComponent<FlurryBehaviourScript>();
		FlurryBehaviourScript flurryCopy = new GameObject("Flurry").AddComponent<FlurryBehaviourScript>();
		GameObject sceneObject = new GameObject("Scene");
		// After one step the first Spawner is renamed to its type name, and the objects of the
		// second Spawner and second Flurry are destroyed. Loading level 1 keeps the survivors and
		// removes the plain scene object.
		EngineHost.Step(0.02f);
		Assert.Equal(typeof(Spawner).ToString(), first.name);
		Assert.False(copy.gameObject);
		Assert.False(flurryCopy.gameObject);

		EngineHost.LoadLevel(1);
		Assert.True(first && flurry);
		Assert.False(sceneObject);
	}

	[Fact]
	public void VideoStateReachesTheHandlerThroughTheNamedObject()
	{
		TapjoyEventHandler.Init();
		GameObject handlerObject = GameObject.Find(TapjoyEventHandler.HANDLER_OBJECT_NAME);
		List<bool> states = new List<bool>();
		handlerObject.GetComponent<TapjoyEventHandler>().videoStateHandler += enabled => states.Add(enabled);

		// "ONLINE" reaches the handler as true and "OFFLINE" as false.
		handlerObject.SendMessage("OnVideoStateChanged", "ONLINE");
		handlerObject.SendMessage("OnVideoStateChanged", "OFFLINE");
		Assert.Equal(new[] { true, false }, states);
	}

	[Fact]
	public void LevelControllerSetsEachItemsFieldToTheLevelsValue()
	{
		DisplayHUDMessage message = new GameObject("Message").AddComponent<DisplayHUDMessage>();
		LevelController.LevelItem item = new LevelController.LevelItem
		{
			subject = message.gameObject,
			componentName = "DisplayHUDMessage",
			fieldName = "messageText",
			fieldValue = new[] { "easy", "normal", "hard" }
		};
		// Level 1 selects index 1 ("normal") as soon as the controller is placed. Level 7 is
		// clamped to 2, the last index, which selects "hard".
		LevelController controller = Scene.Place<LevelController>("Levels", c => { c.level = 1; c.levelItem = new[] { item }; });
		Assert.Equal("normal", message.messageText);

		controller.level = 7;
		EngineHost.Step(0.02f);
		Assert.Equal("hard", message.messageText);
		Assert.Equal(2, controller.level);
	}
}

public class SingletonTests
{
	public SingletonTests()
	{
		EngineHost.Reset();
	}

	class OnAccess : SingletonMonoBehavior<OnAccess>
	{
		/// <summary>
		/// This static field set to 1 makes Instance create the object when none exists, named
		/// after the class.
		/// </summary>
		public static byte instantiateOnAccess = 1;
	}

	class GoneAfterQuit : SingletonMonoBehavior<GoneAfterQuit>
	{
		public static byte instantiateOnAccess = 1;
	}

	class PlacedInScene : SingletonMonoBehavior<PlacedInScene>
	{
		private void Awake()
		{
		}
	}

	[Fact]
	public void InstanceIsCreatedOnAccessWhenMarkedAndIsTheSameUntilDestroyed()
	{
		OnAccess created = OnAccess.Instance;
		Assert.True(created);
		Assert.Equal("OnAccess", created.name);
		Assert.Same(created, OnAccess.GetInstance());

		// Once the destroyed object is gone, the next Instance access builds a new one.
		UnityEngine.Object.Destroy(created.gameObject);
		EngineHost.Step(0.02f);
		Assert.NotSame(created, OnAccess.Instance);
	}

	[Fact]
	public void AnUnmarkedSingletonIsFoundButNotCreatedAndNothingIsCreatedAfterQuit()
	{
		// Without the flag, Instance returns null until a component exists and then finds it.
		Assert.Null(PlacedInScene.Instance);
		PlacedInScene placed = new GameObject("Placed").AddComponent<PlacedInScene>();
		Assert.Same(placed, PlacedInScene.Instance);

		// After the created instance is destroyed and the host quits, Instance returns null
		// instead of creating another.
		UnityEngine.Object.Destroy(GoneAfterQuit.Instance.gameObject);
		EngineHost.Quit();
		EngineHost.Step(0.02f);
		Assert.Null(GoneAfterQuit.Instance);
	}
}
