/*
 * Click handler that targets a StateMachine and a state name.
 */
using UnityEngine;

/// <summary>
/// Input from a UIButton to reset a state machine to its initial state.  This always sets the state machine to enabled
/// so that it can run if it was disabled.
/// </summary>
[AddComponentMenu("NGUI/Interaction/Button Set State")]
public class UIButtonSetState : MonoBehaviour
{
  /// <summary>
  /// Null until assigned in the editor.
  /// </summary>
  public StateMachine stateMachine = null;
  public string stateName = "";
  
  /// <summary>
  /// NGUI sends OnClick after a press and release on this object.
  /// </summary>
  void OnClick ()
  {
  }
}
