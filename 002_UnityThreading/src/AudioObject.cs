using UnityEngine;

/// <summary>
/// A sound the game plays.
/// </summary>
public class AudioObject : MonoBehaviour
{
	public int defaultTriggerId;

	/// <summary>
	/// Plays the sound at the emitter; the object that plays it.
	/// </summary>
	public GameObject PlayFromEmitter(Transform emitter, int triggerId)
	{
		return null;
	}
}
