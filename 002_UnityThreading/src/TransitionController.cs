/*
 * Component that holds an array of named states, each a collection of TransitionInfo entries. Each
 * entry pairs a GameObject with a target Transform and a tween group number. StartTransition
 * accepts either a state name or an index into states, and the private DoStartTransition works by
 * index only.
 */
using UnityEngine;

/// <summary>
/// Manages the transition to a new menu state, playing tween groups along the way.
/// </summary>
public class TransitionController : MonoBehaviour {
  /// <summary>
  /// The name of the transition, the game object to move, the transform to orient the gameobject with,
  /// and the tween group to start while transitioning.
  /// </summary>
  [System.Serializable]
  public class TransitionInfo {
    /// <summary>
    /// Names one entry; the enclosing collection carries its own name, which identifies the state
    /// as a whole.
    /// </summary>
    public string name;
    public GameObject gameObject;
    public Transform position;
    /// <summary>
    /// A plain int group id, the same type StartTweenGroup takes as its group.
    /// </summary>
    public int tweenGroup;
  }
  
  /// <summary>
  /// Collection of TransitionInfo items.
  /// </summary>
  [System.Serializable]
  public class TransitionInfoCollection {
    /// <summary>
    /// The name.
    /// </summary>
    public string name;

    /// <summary>
    /// The transitions.
    /// </summary>
    public TransitionInfo[] transitions;
  }
  
  /// <summary>
  /// List of 'states' as follows: each state has a collection of TransitionInfo items, each transition is responsible
  /// for a game object.  These can be player characters, or camera targets, or anything else that must be moved during
  /// the transition.
  /// </summary>
  public TransitionInfoCollection[] states;
  
  /// <summary>
  /// Unity calls Awake once when the component loads.
  /// </summary>
  void Awake() {
  }
  
  /// <summary>
  /// Unity calls Update every frame while the component is enabled.
  /// </summary>
  void Update() {
  }
  
  /// <summary>
  /// Starts the transition operations for a given named transition info collection (see 'states' in the editor).
  /// </summary>
  /// <param name='name'>The name of the state.</param>
  public void StartTransition(string name) {
  }

  /// <summary>
  /// Starts the transition operations for a given index into the transition info collection list (see 'states' in the editor).
  /// </summary>
  /// <param name='index'>An index into states in the range 0...n-1.</param>
  public void StartTransition(int index) {
  }

  
  /// <summary>
  /// Private and index-based, the same form as the public int overload.
  /// </summary>
  private void DoStartTransition(int index) {
  }
  
  /// <summary>
  /// Takes the object together with the group id from a TransitionInfo entry.
  /// </summary>
  private void StartTweenGroup(GameObject obj, int group) {
  }
}
