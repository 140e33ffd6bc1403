/*
 * Keeps a reference to the SpawnSequenceManager singleton, fetched when the component starts.
 */
using UnityEngine;

/// <summary>
/// WaveProgress
/// </summary>
[AddComponentMenu("Scripts/SpawnSequence/WaveProgress")]
public class WaveProgress : MonoBehaviour {
    private SpawnSequenceManager sequenceMan;

	void Start () {
        sequenceMan = SpawnSequenceManager.Instance;
	}
}
