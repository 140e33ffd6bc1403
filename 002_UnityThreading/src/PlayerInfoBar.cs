using UnityEngine;

/// <summary>
/// The menu bar with the player's details.
/// </summary>
public class PlayerInfoBar : MonoBehaviour
{
}
