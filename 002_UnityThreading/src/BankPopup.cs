using UnityEngine;

/// <summary>
/// The bank popup panel.
/// </summary>
public class BankPopup : MonoBehaviour
{
}
