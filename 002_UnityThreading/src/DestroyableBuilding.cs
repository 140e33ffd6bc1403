using UnityEngine;

/// <summary>
/// A building that can be destroyed.
/// </summary>
public class DestroyableBuilding : MonoBehaviour
{
	/// <summary>
	/// Whether the area the buildings stand in is in critical danger.
	/// </summary>
	public static bool IsAreaCritical()
	{
		return false;
	}
}
