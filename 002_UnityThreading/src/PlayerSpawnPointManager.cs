using UnityEngine;

/// <summary>
/// Places players at their spawn points.
/// </summary>
public class PlayerSpawnPointManager : MonoBehaviour
{
}
