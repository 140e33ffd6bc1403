/*
 * Component that keeps a PlayerInfoBar reference and has a Start hook and a continue handler.
 */
using UnityEngine;

public class SessionErrorScreen : MonoBehaviour {
  public PlayerInfoBar menuTopBar;

  void Start() {
  }
  
  void ContinuePressed() {
  }
}
