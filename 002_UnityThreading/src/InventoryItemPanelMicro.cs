using UnityEngine;

/// <summary>
/// A small panel that shows an inventory item.
/// </summary>
public class InventoryItemPanelMicro : MonoBehaviour
{
}
