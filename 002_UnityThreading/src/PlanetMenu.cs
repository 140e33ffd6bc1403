using UnityEngine;

/// <summary>
/// The planet selection menu.
/// </summary>
public class PlanetMenu : MonoBehaviour
{
}
