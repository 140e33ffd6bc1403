/*
 * Ties a MultiAudioObject to the one NGUI input event chosen in trigger. It implements OnHover,
 * OnPress and OnClick, the messages NGUI sends to the object under the pointer.
 */
using UnityEngine;

/// <summary>
/// Handles the button audio for the X-Table
/// </summary>
[AddComponentMenu("Scripts/UI/UIArmoryButtonAudio")]
public class UIArmoryButtonAudio : MonoBehaviour {
  /// <summary>
  /// The audio to be attached to this script
  /// </summary>
	public MultiAudioObject Audio;

  /// <summary>
  /// The triggers for playing audio.
  /// </summary>
	public UIArmoryButtonAudio.Trigger trigger;
	
  /// <summary>
  /// The triggers for playing audio.
  /// </summary>
	public enum Trigger
	{
		/// <summary>
		/// NGUI reports both hover in and hover out through OnHover's bool, and both press and
		/// release through OnPress's bool.
		/// </summary>
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
	}
	
  private void Awake() {
  }
  
	#region Event Handling
  /// <summary>
  /// isOver is true when the pointer enters and false when it leaves.
  /// </summary>
  private void OnHover(bool isOver) {
  }

  /// <summary>
  /// isPressed is true on touch down and false on release.
  /// </summary>
  private void OnPress(bool isPressed) {
  }

	private void OnClick()
	{
	}
  #endregion
}
