using UnityEngine;

/// <summary>
/// The popup that confirms an item purchase.
/// </summary>
public class ItemBuyConfirmPopup : MonoBehaviour
{
}
