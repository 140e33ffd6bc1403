/*
 * Keeps this object above a target every frame. It copies the target's position and raises the
 * height by a threshold, clamped between two limits that Start reads from GameplayManager. It
 * needs an Actor, and it stops while the target is null or its parent's object is inactive.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Movement/FlyingBehavior")]
public class FlyingBehavior : MonoBehaviour {
    public TargetingBehaviorInterface targetingInterface;
    public Transform target;

    private Actor actor;

    private float flyingOffsetMin;
    private float flyingOffsetMax;
    private float targetThreshold;

    void Awake() {
        actor = GetComponent<Actor>();
        if (actor == null) {
            Debug.LogError("FlyingBehavior requires Actor component.");
            this.enabled = false;
        }
    }

    void Start() {
        flyingOffsetMin = GameplayManager.Instance.flyingOffsetMin;
        flyingOffsetMax = GameplayManager.Instance.flyingOffsetMax;
        targetThreshold = GameplayManager.Instance.flyingTargetThreshold;
    }

    public void Update() {
        if (target == null || !target.parent.gameObject.activeSelf) {
            return;
        }

        Vector3 flyoffset = target.position;
        // A target at y 2 with threshold 3 and limits 4..10 gives y 5.
        flyoffset.y = Mathf.Clamp(flyoffset.y + targetThreshold, flyingOffsetMin, flyingOffsetMax);

        transform.position = flyoffset;
    }

    private void OnEnable() {
        Init();
    }

    private void Init() {
    }
}
