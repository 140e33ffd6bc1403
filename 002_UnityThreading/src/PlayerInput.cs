using UnityEngine;

/// <summary>
/// Marks an actor a player drives.
/// </summary>
public class PlayerInput : MonoBehaviour
{
}
