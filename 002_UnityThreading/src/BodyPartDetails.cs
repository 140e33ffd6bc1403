/*
 * Holds one body part's animation settings, which StateDetails.bodyPart keeps per state. Fields
 * set in the Inspector are saved, while the NonSerialized ones hold run-time values such as the
 * duration and an override clip with its playback time.
 */
using UnityEngine;

[System.Serializable]
public class BodyPartDetails
{
	public Transform bodyPart;
	public string animationName;
	public float playbackSpeed;
	public int priority;
	public bool canBackPeddle;
	
	private float playBackDirection;
	
	[System.NonSerialized]
	private Animation animation;
	
	[System.NonSerialized]
	public float duration;

	[System.NonSerialized]
	public string overrideAnimationName;

	[System.NonSerialized]
	public float overridePlaybackTime;

	public bool BackPeddle { set {} }

	public BodyPartDetails()
	{
	}

	//Runs just before play
	public void Init()
	{
	}

	public void SetPlaybackSpeed(float speed)
	{
	}

	public void SetLoopingMode(bool looping)
	{
	}
}
