// The host's part: a pickup and a player that walks into it.
using System;
using UnityEngine;

static class PickupScene
{
	/// <summary>
	/// The object stays inactive: AddComponent runs Awake and OnEnable only on an active object, so
	/// the collider's shape and the fields callers set later are in place before SetActive(true)
	/// wakes it.
	/// </summary>
	static CylinderColliderBehavior Body(string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.position = position;
		CylinderColliderBehavior collider = go.AddComponent<CylinderColliderBehavior>();
		collider.collisionObjects = new[] { new CyliderCollisionObject { radius = 0.5f, height = 2.0f } };
		return collider;
	}

	public static void Build()
	{
		// Walk moves it 2 units a second along +x until its 3 units are used up, ending at x = 0
		// where the pickup stands; at Program's 1/30 s frames that takes 45 frames.
		CylinderColliderBehavior player = Body("Player", new Vector3(-3.0f, 0.0f, 20.0f));
		player.gameObject.tag = "Player";
		player.gameObject.AddComponent<Player>();
		player.gameObject.AddComponent<Walk>().distance = 3.0f;
		player.gameObject.SetActive(true);

		GameObject healthPack = new GameObject("HealthPack");
		healthPack.AddComponent<Collectable>();
		CylinderColliderBehavior trigger = Body("HealthPickup", new Vector3(0.0f, 0.0f, 20.0f));
		trigger.collisionLayerObject = 1;
		trigger.testAgainstObjects = true;
		Pickup pickup = trigger.gameObject.AddComponent<Pickup>();
		pickup.payload = healthPack;
		trigger.gameObject.SetActive(true);
		pickup.CollectedEvent += owner => Console.WriteLine("Frame " + Time.frameCount + ": the player collected " + owner.name);
	}
}
