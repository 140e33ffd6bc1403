using UnityEngine;

/// <summary>
/// Launching air drops.
/// </summary>
public partial class AirDropManager
{
	/// <summary>
	/// How fast a drop falls, and how long it lives.
	/// </summary>
	public float dropSpeed = 10.0f;
	public float dropLifeTime = 30.0f;

	/// <summary>
	/// Makes an air drop from entityPrefab at its starting altitude above the drop zone, to bring
	/// the entity down there facing direction; it falls at once when launchNow is set, else when
	/// LaunchDrop names it.
	/// </summary>
	protected void LaunchAirDrop(Vector3 dropZone, Vector3 direction, Entity entity, bool launchNow)
	{
		GameObject dropObject = (GameObject)CreateEntityAtLocationDirection(dropZone, Vector3.zero);
		AirDrop drop = dropObject.GetComponent<AirDrop>();
		drop.transform.position = dropZone + Vector3.up * drop.startingAltitude;
		drop.entityToSpawn = entity;
		drop.instantiateEntityToSpawn = false;
		drop.SetStateVariable((int)StateMachine.StateMachineStateVaribles.DropZone, dropZone);
		drop.SetStateVariable((int)StateMachine.StateMachineStateVaribles.Direction, direction);
		drop.SetStateVariable((int)StateMachine.StateMachineStateVaribles.Velocity, new Vector3(0.0f, -dropSpeed, 0.0f));
		drop.maxLifeTime = dropLifeTime;

		RecentAirDrop recent = new RecentAirDrop();
		recent.stateMachine = drop;
		recent.pendingLaunch = launchNow;
		recentAirDrops.Add(recent);
		drop.SetActive(launchNow);
	}
}
