using UnityEngine;

/// <summary>
/// Runs a sequence of spawns.
/// </summary>
public class SpawnSequenceManager : SingletonMonoBehavior<SpawnSequenceManager>
{
}
