/*
 * Reacts to the trigger events of the SimpleColliderBehavior on the same object. On enter and on
 * exit it switches listed objects on or off, and it can set a named state on another object's
 * StateController. Awake subscribes and looks up that controller once, and only when an owner and
 * at least one state name are given.
 */
using UnityEngine;

public class ColliderListener : MonoBehaviour {
    public GameObject[] enterActivateObject;
    public GameObject[] enterDeactivateObject;
    public GameObject[] exitActivateObject;
    public GameObject[] exitDeactivateObject;

    public GameObject stateControllerOwner;
    public string enterStateName;
    public string exitStateName;

    private SimpleColliderBehavior triggerCollider;
    private StateController stateController;

    void Awake() {
        // A SimpleColliderBehavior must sit on this same object, because Awake reads it at once.
        triggerCollider = GetComponent<SimpleColliderBehavior>();
        triggerCollider.TriggerEnterEvent += OnEnter;
        triggerCollider.TriggerExitEvent += OnExit;

        // Both state names must be non-null here, since Length is read even when a name is empty.
        if ((stateControllerOwner != null) && ((enterStateName.Length > 0) || (exitStateName.Length > 0))) {
            stateController = stateControllerOwner.GetComponent<StateController>();
            if (stateController == null) {
                Debug.LogWarning("Error! No StateController attached to: " + stateControllerOwner.name);
            }
        }
    }

    public void OnEnter(GameObject triggerObject) {
        // Object lists toggle only when the collider's triggerOnEnter is set. State changes do not
        // depend on it.
        if (triggerCollider.triggerOnEnter) {
            SetActiveOnObjects(true, enterActivateObject);
            SetActiveOnObjects(false, enterDeactivateObject);
        }

        if (stateController != null) {
            if (enterStateName.Length > 0) {
                stateController.SetState(enterStateName);
            }
        }
    }

    public void OnExit(GameObject triggerObject) {
        // As on enter, the collider's exit flag gates only the object lists.
        if (triggerCollider.triggerOnExit) {
            SetActiveOnObjects(true, exitActivateObject);
            SetActiveOnObjects(false, exitDeactivateObject);
        }

        if (stateController != null) {
            if (exitStateName.Length > 0) {
                stateController.SetState(exitStateName);
            }
        }
    }

    private void SetActiveOnObjects(bool active, GameObject[] objects) {
        if (objects != null) {
            for (int i = 0; i < objects.Length; i++) {
                // Every entry must be non-null; a null array is skipped.
                objects[i].SetActive(active);
            }
        }
    }
}
