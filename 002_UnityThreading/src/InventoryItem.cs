using System.Text;

/// <summary>
/// One inventory entry. uniqueId tells apart copies that share an itemId. equippedToUniqueId and
/// equippedIndex record the item or player slot this entry is equipped onto.
/// </summary>
public class InventoryItem : InventoryItemKey
{
	private string itemId;

	private int uniqueId;

	public int quantity;

	public int level;

	public int xp;

	private int equippedToUniqueId;

	private int equippedIndex;

	public bool isNew;

	private ItemDataManager itemDataManager;

	private InventoryManager parentInventory;

	private ItemData itemData;

	private static readonly string ATTR_ITEM_NAME;

	private static readonly string META_ATTR_UNIQUE_ID;

	private static readonly string META_ATTR_QUANTITY;

	private static readonly string META_ATTR_LEVEL;

	private static readonly string META_ATTR_XP;

	private static readonly string META_ATTR_EQUIPPED_TO_UNIQUE_ID;

	private static readonly string META_ATTR_EQUIPPED_INDEX;

	private static readonly string META_ATTR_NEW;

	private static readonly string META_ATTR_SHIELD_COLOR;

	public int shieldColor;

	/// <summary>
	/// The id of the item's definition in the shop's data.
	/// </summary>
	public string itemDefinition
	{
		get { return itemId; }
	}

	/// <summary>
	/// What a load of this item is keyed by while it is pending.
	/// </summary>
	public object key;

	private InventoryItem(ItemDataManager itemDataManager, InventoryManager parentInventory)
	{
	}

	/// <summary>
	/// Only this public constructor takes the item id, unique id and quantity. The private one
	/// receives just the two managers.
	/// </summary>
	public InventoryItem(ItemDataManager itemDataManager, InventoryManager parentInventory, string itemId, int uniqueId, int quantity)
	{
	}

	/// <summary>
	/// The key the item is known by on the server.
	/// </summary>
	public InventoryItemKey remote;

	/// <summary>
	/// An item of an inventory, equipped onto the inventory's owner into its slot; an item of no
	/// inventory is equipped onto no object.
	/// </summary>
	public InventoryItem(Inventory inventory, int slot, string itemId, int quantity)
	{
		this.itemId = itemId;
		this.quantity = quantity;
		if (inventory != null)
			equippedToUniqueId = inventory.owner.GetInstanceID();
		equippedIndex = slot;
		remote = new InventoryItemKey();
		remote.name = itemId;
	}

	/// <summary>
	/// True when both items are equipped onto the same item or object and into the same slot.
	/// </summary>
	public bool IsEquippedToSameObjectAndSlot(InventoryItem other)
	{
		return equippedToUniqueId == other.equippedToUniqueId && equippedIndex == other.equippedIndex;
	}

	public void Unequip()
	{
	}

	public void EquipOntoItem(InventoryItem equipOntoItem, int index)
	{
	}

	public void EquipOntoPlayer(string category, int index)
	{
	}

	public void UnequipAttachments()
	{
	}

	private void UnequipItemIndex(InventoryItem baseItem, int index)
	{
	}

	private void UnequipCategoryIndex(string category, int index)
	{
	}

	public void Print(StringBuilder sb, int depth)
	{
	}
}
