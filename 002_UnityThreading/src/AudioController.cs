using UnityEngine;

/// <summary>
/// The sound an effect plays.
/// </summary>
public class AudioController : MonoBehaviour
{
	public AudioObject audio;
}
