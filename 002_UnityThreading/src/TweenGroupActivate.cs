/*
 * StateBehavior subclass that holds one tween group id and a private enabled flag, with Awake, a
 * per-frame Update and a private StartTweenGroup(int).
 */
using UnityEngine;

/// <summary>
/// This script activates a tween group when its host GameObject's state becomes active.
/// </summary>
[AddComponentMenu("Scripts/UI/TweenGroupActivate")]
public class TweenGroupActivate : StateBehavior {
  /// <summary>
  /// The tween group ID.
  /// </summary>
  public int tweenGroup;

  /// <summary>
  /// A private bool that starts false.
  /// </summary>
  private bool scriptEnabled;
  
  
  private void Awake() {
  }
  
  private void Update() {
  }
 
  private void StartTweenGroup(int group) {
  }
}
