/*
 * Pairs a MultiAudioObject with a trigger enum, implements the OnHover and OnPress messages, and
 * keeps a private drag threshold.
 */
using UnityEngine;

/// <summary>
/// Instantiate soundEmitter and attach it to button for variable volume on listener.
/// </summary>
[AddComponentMenu("Scripts/UI/UIButtonAudio")]
public class UIButtonAudio : MonoBehaviour
{
	// Multiple Audio clips, handles recursive loading/playback of array
	public MultiAudioObject Audio;
	public UIButtonAudio.Trigger trigger;
	/// <summary>
	/// A private float that stays zero until set.
	/// </summary>
	private float dragThreshold;
	
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}
	
#region Event Handling
  /// <summary>
  /// Unity calls Awake once when the component loads.
  /// </summary>
  private void Awake () {
  }
  
	private void OnHover (bool isOver)
	{
	}

	private void OnPress (bool isPressed)
	{
	}
	#endregion
}
