using UnityEngine;

/// <summary>
/// Times the current wave of enemies.
/// </summary>
public class WaveManager : SingletonMonoBehavior<WaveManager>
{
	public float waveDuration;

	private float waveTime;

	private void Update()
	{
		waveTime += Time.deltaTime;
	}

	public float WaveTimeRemaining()
	{
		return Mathf.Max(0.0f, waveDuration - waveTime);
	}
}
