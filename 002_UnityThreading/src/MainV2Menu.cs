using UnityEngine;

/// <summary>
/// The main menu.
/// </summary>
public class MainV2Menu : MonoBehaviour
{
}
