// The host's part: builds one scene as the engine would load it, with the game's scene components
// joined so far, runs the player loop for a fixed number of frames and prints what the game logs.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Same order as the scenes' Body helpers: setFields runs while the object is inactive, so the
	/// component's Awake and OnEnable see the fields already set.
	/// </summary>
	static T Place<T>(string name, Action<T> setFields) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T component = go.AddComponent<T>();
		setFields(component);
		go.SetActive(true);
		return component;
	}

	static int Main()
	{
		// Set before Reset and before any script wakes, so Application.persistentDataPath resolves
		// under this folder.
		EngineHost.DataFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-example");
		EngineHost.Reset();

		// The startup scene's root objects: the application root, and the game's log, written to
		// its file through LogHandler.
		new GameObject("GameApp").AddComponent<GameApp>();
		int logLines = 0;
		// Counts each line that reaches the log callback; the total is printed after the loop.
		LogHandler.RegisterLogCallback((line, stackTrace, type) => logLines++);

		GameObject prefab = new GameObject("EnemyPrefab");
		GameObject effect = new GameObject("ExplosionPrefab");
		Place<AssetCacheList>("AssetCacheList", list => list.assetsToCache = new List<UnityEngine.Object> { prefab, effect });

		DisplayHUDMessage message = new GameObject("HUDMessage").AddComponent<DisplayHUDMessage>();
		LevelController levels = Place<LevelController>("LevelController", c => c.levelItem = new[]
		{
			new LevelController.LevelItem { subject = message.gameObject, componentName = "DisplayHUDMessage", fieldName = "messageText", fieldValue = new[] { "Easy", "Normal", "Hard" } }
		});

		// Two identical objects are placed; the count printed after the loop shows how many of
		// them are still found.
		new GameObject("Flurry").AddComponent<FlurryBehaviourScript>();
		new GameObject("Flurry").AddComponent<FlurryBehaviourScript>();

		Prop crate = new GameObject("SupplyCrate").AddComponent<Prop>();
		AirDrop drop = Place<AirDrop>("AirDrop", d =>
		{
			d.transform.position = new Vector3(10f, 15f, 0f);
			d.speedScale = AnimationCurve.Linear(0f, 1f, 100f, 0.9f);
			d.entityToSpawn = crate;
			d.instantiateEntityToSpawn = true;
			d.maxLifeTime = 20f;
			d.SetStateVariable((int)StateMachine.StateMachineStateVaribles.DropZone, new Vector3(10f, 0f, 0f));
			d.SetStateVariable((int)StateMachine.StateMachineStateVaribles.Direction, Vector3.forward);
			d.SetStateVariable((int)StateMachine.StateMachineStateVaribles.Velocity, new Vector3(0f, -12f, 0f));
		});

		TapjoyEventHandler.Init();
		new GameObject("TestManager").AddComponent<TestManager>();
		GunScene.Build();
		DebugMenuScene.Build();
		PickupScene.Build();
		VehicleScene.Build();
		EnvironmentScene.Build();

		// 60 steps of 1/30 s make two seconds of game time, with the changes at frame 30 landing
		// halfway through.
		for (int frame = 1; frame <= 60; frame++)
		{
			if (frame == 30)
			{
				levels.level = 2;
				GameObject.Find(TapjoyEventHandler.HANDLER_OBJECT_NAME).SendMessage("OnVideoStateChanged", "ONLINE");
			}
			EngineHost.Step(1f / 30f);
			// ReferenceEquals tests the C# reference, which stays set until the next line clears
			// it; !drop turns true once the engine has destroyed the air drop, so the landing is
			// printed only once.
			if (!ReferenceEquals(drop, null) && !drop)
			{
				Console.WriteLine("Frame " + frame + ": the air drop landed");
				drop = null;
			}
		}

		// With the clock that Reset zeroed and a time scale of 1, this reads 60 frames and 2.00 s,
		// unless a script changes Time.timeScale.
		Console.WriteLine("Frames: " + Time.frameCount + ", time: " + Time.time.ToString("F2") + "s");
		Console.WriteLine("Flurry objects: " + UnityEngine.Object.FindObjectsOfType(typeof(FlurryBehaviourScript)).Length);
		// Clone names copies with "(Clone)", so a copy of the crate, if one was made, can be told
		// apart from the placed SupplyCrate.
		foreach (Prop prop in UnityEngine.Object.FindObjectsOfType(typeof(Prop)))
			Console.WriteLine(prop.name + " at " + prop.transform.position);
		Console.WriteLine("HUD message at level " + levels.level + ": " + message.messageText);
		Console.WriteLine(logLines + " log lines written to " + System.IO.Path.Combine(Application.persistentDataPath, "log.txt"));
		return 0;
	}
}
