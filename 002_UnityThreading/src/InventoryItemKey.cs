/// <summary>
/// What identifies an inventory item: its kind and its name.
/// </summary>
public class InventoryItemKey
{
	public ItemType type;
	public string name;
}
