/*
 * Steers a NavMeshAgent toward the parent of a target transform. Start picks a random follow
 * distance, checks for the agent and an Entity, and subscribes to the targeting interface's change
 * event. Each change sets the destination with nav-mesh sampling allowed, or clears the path when
 * the target is gone. LateUpdate then refreshes the destination every frame, and disabling clears
 * the path.
 */
using UnityEngine;

/// <summary>
/// Script that should live on an AI Actor, which controls its movement to origin, chasing a target
/// published by TargetingBehavior interface, then returning to origin.
/// </summary>
[AddComponentMenu("Scripts/Movement/FollowTargetMovementController")]
public class FollowTargetMovementController : StateBehavior {
    public TargetingBehaviorInterface targetingInterface;
    public Transform target;

    [HideInInspector]
    public bool manuallySetTarget = false;
    public float distanceMin;
    public float distanceMax;

    public bool updateFacing;
    public bool includeYAxisForFacing;

    public float agentAvoidanceDisableRange;

    public string moveStateName;
    public AnimationCurve rangeSpeedScale;

    protected enum FollowStateVariables {
        WithinDistanceThreshold,
        CurrentDistance,
        VariableCount
    }
    protected int smIndexMove;

    protected Entity entityOwner;
    protected float distanceThreshold;

    protected float currentDistance;

    protected NavMeshAgent agent;
    protected Entity targetEntity;
    protected Actor targetActor;

    protected float agentUpdateDelay;
    protected float agentUpdateTimer;

    protected ObstacleAvoidanceType agentAvoidanceType;

    void Start() {
        // Each instance draws its own threshold once, between distanceMin and distanceMax.
        distanceThreshold = UnityEngine.Random.Range(distanceMin, distanceMax);

        agent = GetComponent<NavMeshAgent>();
        if (agent == null) {
            Debug.LogWarning("No NavMeshAgent found!");
            enabled = false;
            return;
        }

        entityOwner = GetComponent<Entity>();
        if (entityOwner == null) {
            Debug.LogWarning("No Entity found!");
            enabled = false;
            return;
        }

        if (targetingInterface != null) {
            target = null;
            OnTargetChanged(targetingInterface.GetTargetObject());

            targetingInterface.TargetChangedEvent += new TargetingBehaviorInterface.OnTargetChanged(OnTargetChanged);
        }
    }

    void Update() {
        agentAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
    }

    /// <summary>
    /// Keeps the agent heading for the target as it moves.
    /// </summary>
    public void LateUpdate() {
        if (target != null) {
            // The destination is the target's parent, not the target. While the agent is off the
            // nav mesh this call does nothing, because validation is off.
            UpdateNavAgentDestination(target.parent.position, false);
        }
    }

    void OnDisable() {
        Stop();
    }

    void Stop() {
        if (agent != null) {
            ClearNavAgentPath();
        }
    }

    void OnTargetChanged(GameObject newTarget) {
		target = null;

		if (newTarget == null) {
			target = null;
		} else {
			target = newTarget.transform;
		}

		if (target != null) {
			UpdateNavAgentDestination(target.parent.position, true);
		} else {
			ClearNavAgentPath();
		}
    }

    void UpdateNavAgentDestination(Vector3 position, bool forcePositionValidation) {
        // On the mesh the destination is set directly. Off it, only a target change
        // (forcePositionValidation) snaps the point to the nearest mesh spot within 2 units.
        if (agent.isOnNavMesh) {
            agent.destination = position;
            agent.SetPath(agent.path);

            if (agentAvoidanceType != agent.obstacleAvoidanceType) {
                // Avoidance is forced off whenever the agent's type differs from the cached one.
                agentAvoidanceType = agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
            }
        } else if (forcePositionValidation) {
            NavMeshHit hit;
            // A position more than 2 units from any mesh area fails and is only logged.
            if (NavMesh.SamplePosition(position, out hit, 2f, NavMesh.AllAreas)) {

                if (agent.enabled == false) {
                    return;
                }

                agent.destination = hit.position;
            } else {
                Trace.Warning(gameObject.name, "Invalid navmesh position: ", position.ToString());
            }
        }
    }

    void ClearNavAgentPath() {
        // Reached from OnDisable through Stop and when the target is lost; it relies on the agent
        // that Start found.
        agent.ResetPath();
    }
}
