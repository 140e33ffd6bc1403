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
	/// Puts the air drop at its starting altitude above the drop zone, to fall there and face its
	/// entity along direction, and keeps it in recentAirDrops. It falls at once when launchNow is
	/// set; otherwise it waits, inactive, until LaunchDrop names it.
	/// </summary>
	protected void LaunchAirDrop(Vector3 dropZone, Vector3 direction, Entity entity, bool launchNow)
	{
		entity.transform.position = dropZone + Vector3.up * ((AirDrop)entity).startingAltitude;
		entity.SetStateVariable((int)StateMachine.StateMachineStateVaribles.DropZone, dropZone);
		entity.SetStateVariable((int)StateMachine.StateMachineStateVaribles.Direction, direction);
		entity.SetStateVariable((int)StateMachine.StateMachineStateVaribles.Velocity, new Vector3(0.0f, -dropSpeed, 0.0f));
		entity.maxLifeTime = dropLifeTime;

		RecentAirDrop recent = new RecentAirDrop();
		recent.stateMachine = entity;
		recent.pendingLaunch = launchNow;
		recentAirDrops.Add(recent);
		entity.SetActive(launchNow);
	}
}
