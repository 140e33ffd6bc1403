using UnityEngine;

/// <summary>
/// Base component for all tutorials.  This happens to also be a mini state machine.
/// </summary>
public class TutorialStateController : MonoBehaviour {
  /// <summary>
  /// The STAT e_ WAIT.
  /// </summary>
  protected const int STATE_WAIT = 10000;  
  /// <summary>
  /// The STAT e_ DESTROY.
  /// </summary>
  protected const int STATE_DESTROY = 10001;
    
  /// <summary>
  /// The right styled arrow asset.
  /// </summary>
  public GameObject messageRightPrefab;

  /// <summary>
  /// The horizontal styled arrow asset.
  /// </summary>
  public GameObject messageHorizontalPrefab;

  /// <summary>
  /// Arrow asset with no reticle for South 
  /// </summary>
  public GameObject messageHorizontalNoReticlePrefab;
  
  
  /// <summary>
  /// The state of this tutorial.
  /// </summary>
  protected int state;
  
  /// <summary>
  /// The next state time.
  /// </summary>
  protected float nextStateTime;
  
  /// <summary>
  /// The next state.
  /// </summary>
  protected int nextState;
  
  /// <summary>
  /// The message instance that is currently showing.
  /// </summary>
  protected GameObject messageInstance;
  
  /// <summary>
  /// Processes the current state.
  /// </summary>
  private void Update() {
  }

  /// <summary>
  /// Callback to process the specifics of this tutorial's state.
  /// </summary>
  protected virtual void UpdateState() {
  }

  /// <summary>
  /// Clears tutorial arrow.
  /// </summary>
  protected void ClearMessage() {
  }
  
  /// <summary>
  /// Initializes the tutorial arrow message.
  /// </summary>
  /// <param name='pointTo'>Transform the arrow will point to.</param>
  /// <param name='message'>The message to display.</param>
  /// <param name='messagePrefab'>This arrow message's prefab.</param>
  protected void InitMessage(Transform pointTo, string message, GameObject messagePrefab) {
  }
  
  
  /// <summary>
  /// Sets the state.
  /// </summary>
  /// <param name='newState'>The state.</param>
  protected virtual void SetState(int newState) {
  }
  
  /// <summary>
  /// Convenience method to put this tutorial in the wait state.
  /// </summary>
  /// <param name='timeSec'>How long to wait in seconds.</param>
  /// <param name='nextState'>The state to go to after wait time has elapsed.</param>
  protected void Wait(float timeSec, int nextState) {
  }
  
  /// <summary>
  /// Finish this instance.
  /// </summary>
  protected void Finish() {
  }
}
