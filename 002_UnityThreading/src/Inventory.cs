using UnityEngine;

/// <summary>
/// An object's inventory, with a number of slots.
/// </summary>
public class Inventory
{
	public GameObject owner;
	public int slotCount;

	public Inventory(GameObject owner, int slotCount)
	{
		this.owner = owner;
		this.slotCount = slotCount;
	}
}
