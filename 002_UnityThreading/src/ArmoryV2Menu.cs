using UnityEngine;

/// <summary>
/// The armory menu.
/// </summary>
public class ArmoryV2Menu : MonoBehaviour
{
}
