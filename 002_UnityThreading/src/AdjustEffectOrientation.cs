using UnityEngine;

/// <summary>
/// Turns an impact effect to face away from the surface it hit.
/// </summary>
public class AdjustEffectOrientation : MonoBehaviour
{
	public Vector3 surfaceHit;
	public Vector3 impactDirection;
}
