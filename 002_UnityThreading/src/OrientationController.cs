/*
 * Links a TargetingBehaviorInterface to the OrientationNode components kept in nodes. Its private
 * OnTargetChanged matches the TargetingBehaviorInterface.OnTargetChanged delegate. That
 * interface's SetTarget raises the event only when the target actually changes, and passes the new
 * target's GameObject, or null once the target is cleared.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Animation/OrientationController")]
/// <summary>
/// Provides a targeting interface for orientation chains.
/// </summary>
public class OrientationController : MonoBehaviour 
{
	//--------------------------------------------------------------------------
	public TargetingBehaviorInterface targetingInterface;
	public Transform target;

	private OrientationNode[] nodes;
	private Entity targetEntity;

	//--------------------------------------------------------------------------
	void Awake()
	{
	}

	//--------------------------------------------------------------------------
	void Start()
	{
	}

	//--------------------------------------------------------------------------
	void Update()
	{
	}

	//--------------------------------------------------------------------------
	void OnEnable()
	{
	}

	//--------------------------------------------------------------------------
	void OnDisable()
	{
	}

	//--------------------------------------------------------------------------
	void OnTargetChanged(GameObject newTarget)
	{
	}
}
