/*
 * Button component that holds a target object, a function name and an object parameter, sent
 * either on click or on press according to trigger, with a start flag and a drag threshold.
 */
using UnityEngine;

/// <summary>
/// Sends a message to the remote object when something happens.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Message With Parameter")]
public class UIButtonMessageWithParam : MonoBehaviour
{
  public GameObject target;
  public string functionName;
  /// <summary>
  /// Unity does not serialize fields of type object, so this cannot be set in the inspector and has
  /// to be assigned from code.
  /// </summary>
  public object userParam;
  private float dragThreshold;
  /// <summary>
  /// Defaults to OnClick.
  /// </summary>
  public UIButtonMessageWithParam.Trigger trigger = Trigger.OnClick;

  public enum Trigger
  {
    OnClick,
    OnPressTrue,
  }

  /// <summary>
  /// Starts false; Start is Unity's one-time setup before the first frame.
  /// </summary>
  bool mStarted = false;

  void Start()
  {
  }

  void OnPress (bool pressed)
  {
  }

  void Send()
  {
  }
}
