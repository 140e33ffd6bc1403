using UnityEngine;


/// <summary>
/// Attached to tutorial arrow components, this class handles the initializing and maintaining a particular tutorial arrow state.
/// </summary>
public class TutorialArrowMessage : MonoBehaviour {
  /// <summary>
  /// Reference to the tutorial message label component.
  /// </summary>
  public UILabel messageLabel;
  
  
  /// <summary>
  /// Stylistic ctor.
  /// </summary>
  public TutorialArrowMessage() {
  }
  
  
  /// <summary>
  /// Setup this tutorial arrow message to follow the given target position.
  /// </summary>
  /// <param name='pointTo'>The target object.</param>
  /// <param name='message'>The message.</param>
  public void Set(Transform pointTo, string message) {
  }

  /// <summary>
  /// Start this instance.
  /// </summary>
  void Start() {
  }

  /// <summary>
  /// Update this instance.
  /// </summary>
  void Update() {
  }
}
