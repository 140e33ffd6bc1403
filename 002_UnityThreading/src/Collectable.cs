/*
 * Describes the items a collectable grants (id, hidden id, value type and quantity) and provides a
 * scene component that holds a list of them. The component caches the ProfileManager in Awake, and
 * Pickup calls its OnCollect with the collecting actor.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CollectableItem
{
	private static readonly string ATTR_ITEM_ID = "itemId";
	
	private static readonly string META_ATTR_HIDDEN_ID = "hiddenItemId";
	private static readonly string META_ATTR_QUANTITY = "quantity";
	
	public string itemId;
	public string hiddenItemId;
	public ValueType valueType;
	public int quantity;
}

[AddComponentMenu("Scripts/Environment/Collectable")]
public class Collectable : MonoBehaviour
{
	public CollectableItem[] items;

	private ProfileManager profileManager;

	private void Awake()
	{
		// get reference to profile manager
		profileManager = ProfileManager.Instance;
	}
	
	public void OnCollect(Actor actor)
	{
	}
}
