using UnityEngine;

/// <summary>
/// The shop's catalogue: the data and definitions of every item.
/// </summary>
public class ShopInventoryCommon : SingletonClass<ShopInventoryCommon>
{
	/// <summary>
	/// The item data with that id among the loaded items.
	/// </summary>
	public ItemData GetDataForID(string itemId)
	{
		foreach (ItemData data in Object.FindObjectsOfType(typeof(ItemData)))
			if (data.itemId == itemId)
				return data;
		return null;
	}

	public InventoryItem GetItemWithKey(InventoryItemKey key)
	{
		return key as InventoryItem;
	}

	/// <summary>
	/// The definition of the item of the category for the named item at a level.
	/// </summary>
	public InventoryDefinition GetDefinitionFromCategory(string itemName, string category, int level)
	{
		InventoryDefinition definition = new InventoryDefinition();
		definition.bundleName = itemName;
		definition.itemObjectName = category + "_" + level;
		return definition;
	}
}
