/*
 * Button component that exposes a C# event taking an object userData, and handles NGUI's OnPress.
 * Because userData is typed object, the inspector cannot set it.
 */
using UnityEngine;

/// <summary>
/// Sends a message to the remote object when something happens.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Raise Event")]
public class UIButtonRaiseEvent : MonoBehaviour
{
  /// <summary>
  /// The user data.
  /// </summary>
  public object userData;

  /// <summary>
  /// The OnPress event delegate.
  /// </summary>
  public delegate void OnPressEvent(object userData);

  /// <summary>
  /// The on click event.
  /// </summary>
  public event OnPressEvent OnClickEvent;
  
  /// <summary>
  /// NGUI calls this with true when pressed and false when released; a C# event with no subscribers
  /// is null.
  /// </summary>
  private void OnPress(bool pressed) {
  }
}
