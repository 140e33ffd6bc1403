using UnityEngine;

/// <summary>
/// The black market menu.
/// </summary>
public class BlackMarketMenu : MonoBehaviour
{
}
