/*
 * Holds the inventory item list together with the equipped gun key and the equipped items. It also
 * keeps the next unique id to hand out and a count of failed validations. Its methods remove items
 * by id or instance, equip a loadout onto a bro object, and print.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class InventoryManager
{
	public List<InventoryItem> items;

	/// <summary>
	/// The equipped gun, and every equipped item.
	/// </summary>
	public InventoryItemKey equipedGun;
	/// <summary>
	/// The list is allocated where it is declared, so it is never null after construction.
	/// </summary>
	public List<InventoryItem> equippedItems = new List<InventoryItem>();

	private int nextUniqueId;

	private ItemDataManager itemDataManager;

	private static readonly string ATTR_INVENTORY_ITEM_COUNT;

	private static readonly string ATTR_LOADOUT_ITEM_COUNT;

	private static readonly string ATTR_NEXT_UNIQUE_ID;

	private int validateFailCount;

	public InventoryManager(ItemDataManager itemDataManager)
	{
	}

	public void RemoveItem(string itemId)
	{
	}

	public void RemoveItem(InventoryItem item)
	{
	}

	public void EquipBroLoadout(GameObject bro)
	{
	}

	public void Print(StringBuilder sb, int depth)
	{
	}

	public void UnequipAttachmentsFromItem(InventoryItem item)
	{
	}

	public static void PrintItemList(List<InventoryItem> list)
	{
	}
}
