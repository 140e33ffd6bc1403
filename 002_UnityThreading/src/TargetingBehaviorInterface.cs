using UnityEngine;

/// <summary>
/// This class provides an interface between a targeting node behavior and its corresponding trigger node.
/// This class should not be used as a unity component, but rather inherited into whatever targeting node 
/// behavior can be created.
/// </summary>
[AddComponentMenu("")]
public class TargetingBehaviorInterface:StateBehavior
{
	// Targeting variables within a trigger node.
	protected enum TargetingStateVariables
	{
		/// <summary>
		/// Indices start at 0 for this behavior's trigger node. VariableCount must stay last
		/// because it is the entry count (2 here).
		/// </summary>
		HasTarget = 0,
		DistanceToTarget,
		VariableCount
	}
	
	/// <summary>
	/// OrientationController.OnTargetChanged and Actor.OnParentRemoved both have this signature, so
	/// either can be attached to TargetChangedEvent.
	/// </summary>
	public delegate void OnTargetChanged(GameObject entityOwner);
	/// <summary>
	/// Subclasses cannot raise this event directly, because C# lets only the declaring class invoke
	/// an event.
	/// </summary>
	public event OnTargetChanged TargetChangedEvent;
	
	public LayerMask targetLayers;
	public bool excludeDeadTargets;
	public bool includeYAxisForDistance;
	
	protected Entity currentTarget;
	protected Entity entityOwner;

	protected float distanceToTarget;

	/// <summary>
	/// While set, the current target is kept.
	/// </summary>
	public bool HoldTarget { get; set; }

	public bool HasValidTarget
	{
		get { return currentTarget != null; }
	}

	/// <summary>
	/// The direction from this behaviour to its target.
	/// </summary>
	public Vector3 AimDirection
	{
		get { return currentTarget != null ? (currentTarget.transform.position - transform.position).normalized : transform.forward; }
	}

	public GameObject GetTargetObject()
	{
		return currentTarget != null ? currentTarget.gameObject : null;
	}

	//------------------------------------------------------------------------------
	private void Awake()
	{
	}
	//------------------------------------------------------------------------------
	public void SetTarget(Entity newTarget)
	{
		if (newTarget == currentTarget)
			return;
		currentTarget = newTarget;
		if (TargetChangedEvent != null)
			TargetChangedEvent(GetTargetObject());
	}
	
	//------------------------------------------------------------------------------
	protected virtual void UpdateTargetDistance()
	{
	}
}
