using UnityEngine;

/// <summary>
/// A sound the game plays: the clip of the AudioSource beside it.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class AudioObject : MonoBehaviour
{
	public int defaultTriggerId;

	/// <summary>
	/// Plays the sound at the emitter; the object that plays it, a child of the emitter.
	/// Destroying that object ends the sound.
	/// </summary>
	public GameObject PlayFromEmitter(Transform emitter, int triggerId)
	{
		AudioSource source = GetComponent<AudioSource>();
		GameObject sound = new GameObject(name);
		sound.transform.parent = emitter;
		sound.transform.localPosition = Vector3.zero;

		AudioSource playing = sound.AddComponent<AudioSource>();
		playing.clip = source.clip;
		playing.loop = source.loop;
		playing.Play();
		return sound;
	}
}
