/*
 * Component that keeps a PlayerInfoBar reference and has a Start hook and a continue handler.
 */
using UnityEngine;

public class ProfileErrorScreen : MonoBehaviour {
  public PlayerInfoBar menuTopBar;

  void Start() {
  }
  
  void ContinuePressed() {
  }
}
