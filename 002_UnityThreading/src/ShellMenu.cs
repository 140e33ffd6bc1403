/*
 * Base class for shell screens. It links back to the ShellManager, holds the two transforms used
 * to place the bros for that screen and offers three virtual hooks that subclasses override.
 */
using UnityEngine;

/// <summary>
/// Base Class for Shell menu
/// </summary>
public class ShellMenu : MonoBehaviour {
  /// <summary>
  /// The parent shell manager reference
  /// </summary>
  public ShellManager parent;

  /// <summary>
  /// The position of the first bro for this menu
  /// </summary>
  public Transform bro1Pos;

  /// <summary>
  /// The position of the second bro for this menu
  /// </summary>
  public Transform bro2Pos;

  /// <summary>
  /// Private, so subclasses such as RecommendationMenu can neither read nor set it.
  /// </summary>
  private ControlStateController mainController;

  /// <summary>
  /// Inits the menu internals, called from Shell Manager once.  Use this for 
  /// initialization isntead of Awake or Start.  Awake and Start will be called while
  /// state is inactive.
  /// </summary>
  public virtual void Init() {
  }
  
  /// <summary>
  /// Called when the menu is entered and active.  Use this in place of 
  /// MonoBehavior's OnEnable since OnEnable doesn't get called until the new state is
  /// already active.
  /// </summary>
  public virtual void OnEnter() {
    
  }

  /// <summary>
  /// Called when the menu is exited.  Use this in place of MonoBehavior's OnDisable since
  /// OnDisable will be called after the new state is already active.
  /// </summary>
  public virtual void OnExit() {
  }
}
