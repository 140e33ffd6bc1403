using UnityEngine;

/// <summary>
/// Spawns entities when a player comes near.
/// </summary>
public class ProximitySpawnManager : MonoBehaviour
{
}
