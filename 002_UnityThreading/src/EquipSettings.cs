using UnityEngine;

/// <summary>
/// Where an actor holds its equipped weapons.
/// </summary>
public class EquipSettings : MonoBehaviour
{
	/// <summary>
	/// The hand nodes guns are attached to.
	/// </summary>
	public Transform[] WeaponNodes;
}
