using UnityEngine;

/// <summary>
/// Where equipped weapons are held.
/// </summary>
public static class EquipSettings
{
	/// <summary>
	/// The hand nodes guns are attached to.
	/// </summary>
	public static Transform[] WeaponNodes;
}
