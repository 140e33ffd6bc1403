// The host's part of the scene for turrets and vehicles: a gunner walks up to a turret and the host
// mans it, as the HUD's turret button would; a driver walks into a buggy and boards it; a jeep nobody
// rides is gone when its lifetime runs out. The GameplayManager here drives the colliders.
using System;
using UnityEngine;

static class VehicleScene
{
	/// <summary>
	/// Prints the message once, on the first frame the condition holds.
	/// </summary>
	class Watch : MonoBehaviour
	{
		public Func<bool> condition;
		public string message;

		void Update()
		{
			if (condition())
			{
				Console.WriteLine("Frame " + Time.frameCount + ": " + message);
				// Disabling stops the polling: a disabled script leaves the running set, and the
				// player loop calls Update only on running scripts.
				enabled = false;
			}
		}
	}

	static void Report(string message, Func<bool> condition)
	{
		Watch watch = new GameObject("Watch").AddComponent<Watch>();
		watch.message = message;
		watch.condition = condition;
	}

	static CylinderColliderBehavior Body(string name, Transform parent, Vector3 position, int layer, int mask, bool trigger)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.layer = layer;
		go.transform.parent = parent;
		go.transform.position = position;
		CylinderColliderBehavior collider = go.AddComponent<CylinderColliderBehavior>();
		collider.collisionObjects = new[] { new CyliderCollisionObject { radius = 0.5f, height = 2.0f } };
		collider.collisionLayerObject = mask;
		collider.testAgainstObjects = mask != 0;
		collider.isTrigger = trigger;
		// This wakes the collider only if the parent is active too; under PlaceVehicle's and the
		// turret's still inactive objects its Awake waits for the parent's SetActive(true). Being
		// a child, it is destroyed with the parent.
		go.SetActive(true);
		return collider;
	}

	static StateDetails State(string name, float timeOut, string onComplete)
	{
		return new StateDetails { stateName = name, stateTimeOut = timeOut, stateComplete = new StateActionDetails { methodName = onComplete } };
	}

	static Vehicle PlaceVehicle(string name, Vector3 position, float lifetime)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.position = position;
		Vehicle vehicle = go.AddComponent<Vehicle>();
		vehicle.healthMax = 80.0f;
		vehicle.team = (int)Team.Enum.Player;
		vehicle.lifetimeDuration = lifetime;
		vehicle.movementDamage = go.AddComponent<DamagePayload>();
		// The door sits at the vehicle's own position on layer 0 and tests against the PlayerOne
		// layer only, the layer the driver's body is on.
		vehicle.entryCollider = Body(name + "Door", go.transform, position, 0, 1 << Layers.PlayerOne, false);
		go.SetActive(true);
		// Called once the object is active, so the vehicle's and its door's Awake and OnEnable
		// have already run.
		vehicle.Instantiate();
		return vehicle;
	}

	public static void Build()
	{
		new GameObject("GameplayManager").AddComponent<GameplayManager>();
		GameplayCameraController view = new GameObject("GameplayCamera").AddComponent<GameplayCameraController>();
		view.gameObject.AddComponent<Camera>();

		GameObject go = new GameObject("Turret");
		// Kept inactive while the state machine, turret and seat are set up, so none of them wakes
		// with unset fields.
		go.SetActive(false);
		go.transform.position = new Vector3(0.0f, 0.0f, 40.0f);
		go.AddComponent<Animation>();
		go.AddComponent<StateController>().states = new[] { State("Idle", 0.0f, null), State("Entering", 0.5f, "OnEnteringStateComplete") };
		TurretController turret = go.AddComponent<TurretController>();
		turret.idleStateName = "Idle";
		turret.enteringStateName = "Entering";
		turret.healthMax = 100.0f;
		turret.cameraTarget = go.transform;
		new GameObject("ref_turret_camera").AddComponent<TurretCamera>().transform.parent = go.transform;
		turret.triggerCollider = Body("TurretSeat", go.transform, go.transform.position, 0, 1 << Layers.PlayerOne, true);
		go.SetActive(true);
		EventDispatcher.AddEventListener(piTurretUse.EVENT_NAME, eventName =>
		{
			Console.WriteLine("Frame " + Time.frameCount + ": the gunner takes the turret");
			turret.EnterTurret();
		});
		Report("the camera shows the turret view", () => view.IsTurretView);

		// Mask 0 leaves this body's own testing off; the seat's mask picks up its PlayerOne layer.
		// Walking 1.5 units at 2 a second brings it to x = -0.5 by the 23rd frame at 1/30 s, half
		// a unit from the seat's centre.
		Actor gunner = Body("Gunner", null, new Vector3(-2.0f, 0.0f, 40.0f), Layers.PlayerOne, 0, false).gameObject.AddComponent<Actor>();
		gunner.gameObject.AddComponent<Walk>().distance = 1.5f;

		// Both vehicles get a 1 s lifetime, 30 frames at 1/30 s; the buggy differs only in having
		// a driver walk to its door.
		Vehicle buggy = PlaceVehicle("Buggy", new Vector3(0.0f, 0.0f, 50.0f), 1.0f);
		Vehicle jeep = PlaceVehicle("Jeep", new Vector3(0.0f, 0.0f, 60.0f), 1.0f);
		GameObject driver = Body("Driver", null, new Vector3(-2.0f, 0.0f, 50.0f), Layers.PlayerOne, 0, false).gameObject;
		driver.AddComponent<NavMeshAgent>();
		Player player = driver.AddComponent<Player>();
		player.Health = 10.0f;
		player.repairable = true;
		driver.AddComponent<Walk>().distance = 1.5f;
		// An engine object's implicit bool is false once it is destroyed, so this holds when the
		// jeep is gone and the buggy still exists.
		Report("the jeep's time ran out; the buggy, ridden, stays", () => !jeep && buggy);
	}
}
