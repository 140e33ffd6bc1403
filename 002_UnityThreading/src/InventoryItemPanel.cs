using UnityEngine;

/// <summary>
/// A panel that shows an inventory item.
/// </summary>
public class InventoryItemPanel : MonoBehaviour
{
}
