using UnityEngine;

/// <summary>
/// Manages an actor's armour.
/// </summary>
public class ArmorManager : MonoBehaviour
{
}
