using UnityEngine;

/// <summary>
/// This class is intended to provide a number of nodes to perform target tracking through. Currently, rotations
/// are only performed through the yaw axis. Placed on the same level as any parent node, and chained up to two
/// levels (parent and grandparent).
/// </summary>
[AddComponentMenu("Scripts/Animation/OrientationNode")]
public class OrientationNode : MonoBehaviour 
{
	public bool trackingTarget;
	public bool orientHorizontally;
	public bool orientVertically;

	public float speedAngular;
	public Transform objectToOrient;

	//--------------------------------------------------------------------------
	void Start()
	{
	}

	//--------------------------------------------------------------------------
	void Update()
	{

	}

	//--------------------------------------------------------------------------
	public void SetInitialForward()
	{
	}
}
