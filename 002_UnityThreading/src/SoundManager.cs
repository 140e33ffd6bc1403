using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays and stops the game's sounds.
/// </summary>
public class SoundManager : SingletonMonoBehavior<SoundManager>
{
	public static byte instantiateOnAccess = 1;

	/// <summary>
	/// The objects playing each sound.
	/// </summary>
	private Dictionary<AudioObject, List<GameObject>> sounds = new Dictionary<AudioObject, List<GameObject>>();

	public void Play(AudioObject audio)
	{
		Play(audio, gameObject);
	}

	/// <summary>
	/// A sound already playing at the emitter goes on rather than starting again.
	/// </summary>
	public void Play(AudioObject audio, GameObject emitter)
	{
		if (audio == null)
			return;

		List<GameObject> playing = Sounds(audio);
		foreach (GameObject sound in playing)
		{
			if (sound.transform.parent == emitter.transform)
				return;
		}
		playing.Add(audio.PlayFromEmitter(emitter.transform, audio.defaultTriggerId));
	}

	/// <summary>
	/// Stops the sound wherever it plays.
	/// </summary>
	public void Stop(AudioObject audio)
	{
		Stop(audio, null);
	}

	/// <summary>
	/// Stops the sound at the emitter, or everywhere when emitter is null.
	/// </summary>
	public void Stop(AudioObject audio, GameObject emitter)
	{
		if (audio == null)
			return;

		List<GameObject> playing = Sounds(audio);
		foreach (GameObject sound in playing.ToArray())
		{
			if (emitter == null || sound.transform.parent == emitter.transform)
			{
				sound.GetComponent<AudioSource>().Stop();
				Destroy(sound);
				playing.Remove(sound);
			}
		}
	}

	private List<GameObject> Sounds(AudioObject audio)
	{
		List<GameObject> playing;
		if (!sounds.TryGetValue(audio, out playing))
		{
			playing = new List<GameObject>();
			sounds[audio] = playing;
		}
		playing.RemoveAll(sound => sound == null);
		return playing;
	}
}
