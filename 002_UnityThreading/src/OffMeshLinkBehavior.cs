/*
 * Watches the two ends of an OffMeshLink through trigger colliders and tracks which way an actor
 * crosses it. Init runs from Awake and OnEnable: it finds the link and subscribes to the start
 * collider and to a collider at or under the end point. Once that has succeeded, Init only re-runs
 * a transition when the state machine is in linkactive. An actor of a compatible size that enters
 * starts a transition toward the far end, and CompleteTransition clears the run and records the
 * arrival.
 */
using UnityEngine;

public class OffMeshLinkBehavior : StateBehavior {
    public enum OffMeshLinkSizeCatgeory { None, Small, Medium, Large };

    public AnimationCurve transitionCurve;
    public float transitionSpeed;
    public float transitionSpeedMultiplier;

    public SimpleColliderBehavior startTriggerCollider;
    public GameObject endPoint;

	public OffMeshLinkSizeCatgeory allowableActorSize;

    private SimpleColliderBehavior endTriggerCollider;

    private OffMeshLink offMeshLink;
    /// <summary>
    /// Counts down to the next off-and-on toggle of the link; DisableUsage restarts the count.
    /// </summary>
    private float disableTimer = 0f;
    private static readonly float DisableTimeout = 3.0f;

    protected enum OffMeshLinkStateVariables {
        LinkActive,
        ExecuteFromStart,
        ExecuteFromEnd,
        ArrivalAtStart,
        ArrivalAtEnd,
        VariableCount
    }

    private bool initialized = false;

    /// <summary>
    /// When set, each executing or arrival flag stops HandleLinkInteraction from starting another
    /// crossing from its side. CompleteTransition clears all four and then sets one arrival flag.
    /// </summary>
    private bool executingFromStart = false;
    private bool executingFromEnd = false;
    private bool arrivalAtStart = false;
    private bool arrivalAtEnd = false;

    void Awake() {
        Init();
    }

    void Update() {
        // Do short disables regularly to avoid navigation issues with Unity bug.
        if (offMeshLink != null) {
            if (disableTimer > 0f) {
                disableTimer -= RealTime.deltaTime;
            } else {
                // The timer is reloaded before the toggle, so the cycle repeats every 3 seconds of
                // RealTime.
                disableTimer = OffMeshLinkBehavior.DisableTimeout;

                offMeshLink.enabled = false;
                offMeshLink.enabled = true;
            }
        }
    }

    void OnEnable() {
        Init();
    }

    void OnDisable() {
        if (offMeshLink == null) {
            return;
        }

        // Arrivals are forgotten only if a crossing from the end was running or had ended there;
        // the executing flags stay as they are.
        if (executingFromEnd || arrivalAtEnd) {
            arrivalAtStart = false;
            arrivalAtEnd = false;
        }
    }

    void Init() {
        // Only init once...
        if (initialized) {
            // On later enables, an actor held in the linkactive state gets ExecuteTransition
            // called again with the start collider's position.
            if (stateMachine.CurrentAIStateMachineStateName == "linkactive") {
                ExecuteTransition(startTriggerCollider.transform.position);
            }

            return;
        }

        offMeshLink = GetComponent<OffMeshLink>();
        if (offMeshLink == null) {
            this.enabled = false;
            Trace.Breakpoint("Missing OffMeshLink component!");
            return;
        }

        if (!offMeshLink.enabled) {
            Trace.Breakpoint("OffMeshLink NOT enabled - setting enabled to fix!");
            offMeshLink.enabled = true;
        }

        if (startTriggerCollider == null) {
            this.enabled = false;
            Trace.Breakpoint("Missing start point collider SimpleColliderBehavior!");
            return;
        }

        startTriggerCollider.TriggerEnterEvent += new SimpleColliderBehavior.OnTriggerEnter(OnStartCollisionEnter);

        if (endPoint == null) {
            // Without an assigned end point, the link's own end transform is used.
            endPoint = offMeshLink.endTransform != null ? offMeshLink.endTransform.gameObject : null;
            if (endPoint == null) {
                this.enabled = false;
                Trace.Breakpoint("Missing end point GameObject!");
                return;
            }
        }

        endTriggerCollider = endPoint.GetComponentInChildren<SimpleColliderBehavior>();
        // The end collider may sit on the end point itself or on any child of it.
        if (endTriggerCollider == null) {
            this.enabled = false;
            return;
        }

        endTriggerCollider.TriggerEnterEvent += new SimpleColliderBehavior.OnTriggerEnter(OnEndCollisionEnter);

        // initialized is set only after every lookup succeeds, so a failed Init retries the
        // lookups on the next enable.
        initialized = true;

        disableTimer = DisableTimeout;
    }

    public void OnStartCollisionEnter(GameObject triggerObject) {
		Entity entity = triggerObject.GetComponent<Entity>();
		// The entering actor's offMeshLinkSizeCatgeory is compared with this link's size.
        Actor linkUser = entity as Actor;

        // Entities that are not actors are ignored.
        if (linkUser == null) {
            return;
        }

		// Refused only when the sizes differ and one of them is None. A Small link takes a Small
		// or a Medium actor, while a None link takes only None actors.
		if (allowableActorSize != linkUser.offMeshLinkSizeCatgeory
				&& (allowableActorSize == OffMeshLinkSizeCatgeory.None || linkUser.offMeshLinkSizeCatgeory == OffMeshLinkSizeCatgeory.None)) {
			return;
		}
        if (linkUser.gameObject.tag == "Player") {
			// Players and other actors read separate ledge settings. Any ledge other than "low"
			// switches the link off instead of crossing, until Update's next toggle turns it back
			// on.
			if (Player.CurrentLedge == "low") {
                HandleLinkInteraction(linkUser.transform.position, linkUser);
            } else {
                offMeshLink.enabled = false;
            }
        } else {
            if (Enemy.CurrentLedge == "low") {
                HandleLinkInteraction(linkUser.transform.position, linkUser);
            } else {
                offMeshLink.enabled = false;
            }
        }
    }

    public void OnEndCollisionEnter(GameObject triggerObject) {
        Actor linkUser = triggerObject.GetComponent<Actor>();
        if (linkUser == null) {
            return;
        }

		if (allowableActorSize != linkUser.offMeshLinkSizeCatgeory
				&& (allowableActorSize == OffMeshLinkSizeCatgeory.None || linkUser.offMeshLinkSizeCatgeory == OffMeshLinkSizeCatgeory.None)) {
			return;
		}

        // The end collider skips the ledge check.
        HandleLinkInteraction(linkUser.transform.position, linkUser);
    }

    private void HandleLinkInteraction(Vector3 linkPosition, Actor linkUser) {
        float lengthToStart = Vector3.Distance(offMeshLink.startTransform.position, linkPosition);
        float lengthToEnd = Vector3.Distance(offMeshLink.endTransform.position, linkPosition);

        // Whichever link end the actor is nearer decides the direction; an exact tie counts as the
        // end.
        if (lengthToStart < lengthToEnd) {
            if (executingFromStart == false && arrivalAtStart == false) {
                // linkUser is at startpoint, move them towards endpoint.
                executingFromStart = true;
                ExecuteTransition(offMeshLink.endTransform.position);
            }
        } else {
            if (executingFromEnd == false && arrivalAtEnd == false) {
                // linkUser is called at endpoint, move them towards startpoint.
                executingFromEnd = true;
                ExecuteTransition(offMeshLink.startTransform.position);
            }
        }
    }

    public void ExecuteTransition(Vector3 target) {
        Vector3 worldPoint;
        if (executingFromStart) {
            worldPoint = offMeshLink.endTransform.position;
        } else {
            worldPoint = offMeshLink.startTransform.position;
        }
    }

    public void CompleteTransition(Vector3 target) {
        // Stops every coroutine this component runs before the flags are reset.
        StopAllCoroutines();
        executingFromStart = false;
        executingFromEnd = false;
        arrivalAtStart = false;
        arrivalAtEnd = false;

        Vector3 worldPoint;
        if (offMeshLink == null) {
            offMeshLink = GetComponent<OffMeshLink>();
        }

        if (offMeshLink != null) {
            // Needs an Actor on this same object; the landing sound plays only while that actor is
            // visible.
            if (GetComponent<Actor>().IsVisible) {
                GetComponent<Actor>().PlayAudio("JumpLanding");
            }

            if (offMeshLink.startTransform.position == target) {
                worldPoint = offMeshLink.startTransform.position;
                arrivalAtEnd = true;
            } else {
                worldPoint = offMeshLink.endTransform.position;
                arrivalAtStart = true;
            }
        }

    }

    public void DisableUsage() {
        // Delays the next toggle by a full DisableTimeout.
        disableTimer = OffMeshLinkBehavior.DisableTimeout;
    }
}
