using UnityEngine;

/// <summary>
/// Plays and stops the game's sounds.
/// </summary>
public class SoundManager : SingletonMonoBehavior<SoundManager>
{
	public static byte instantiateOnAccess = 1;

	public void Play(AudioObject audio)
	{
		Play(audio, gameObject);
	}

	public void Play(AudioObject audio, GameObject emitter)
	{
		if (audio != null)
			audio.PlayFromEmitter(emitter.transform, audio.defaultTriggerId);
	}

	public void Stop(AudioObject audio)
	{
		Stop(audio, gameObject);
	}

	public void Stop(AudioObject audio, GameObject emitter)
	{
	}
}
