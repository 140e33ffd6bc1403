/*
 * Connects meteor firing to the attack behavior interface. StartAttacking and StopAttacking enable
 * or disable the assigned bullet spawn manager, so bullets flow only while attacking. Start plays
 * the fire sound once from the meteor's transform.
 */
using UnityEngine;

/// <summary>
/// Meteor fire behavior.
/// </summary>
[AddComponentMenu("Scripts/Environment/MeteorFireBehavior")]
public class MeteorFireBehavior : AttackBehaviorInterface
{
	/// <summary>
	/// Fire audio
	/// </summary>
	public MultiAudioObject fireAudio;
	
	/// <summary>
	/// Bullet manager
	/// </summary>
	public EntitySpawnManager bulletManager;
	
	/// <summary>
	/// Bullet speed
	/// </summary>
	public float bulletSpeed;
	
	private void Start()
	{
		// Since this is the window for firing bullets on the meteor,
		// just go ahead and play the fire sound as the meteor does
		// its descent for its final impact.

		if (fireAudio != null)
		{
			fireAudio.PlayFromEmitter(transform, fireAudio.defaultTriggerId);
		}
	}
	
	public override void StartAttacking()
	{
		if (bulletManager != null)
		{
			bulletManager.enabled = true;
		}

	}
	
	public override void StopAttacking()
	{
		if (bulletManager != null)
		{
			bulletManager.enabled = false;
		}
	}
}
