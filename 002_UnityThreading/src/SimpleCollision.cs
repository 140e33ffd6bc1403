using UnityEngine;

public static class SimpleCollision {

    public static readonly float environmentSampleDistMax = 0f;
    /// <summary>
    /// Keep equal to environmentSampleDistMax squared, e.g. 0.5 gives 0.25. Comparing squared
    /// distances avoids a square root.
    /// </summary>
    public static readonly float environmentSampleDistMaxSqr = 0f; //squared distance to sample outside the environment collider
    public static readonly int environmentSampleMax = 0; //number of times to sample outside the environment collider

    public static readonly float objectSampleDistMax = 0f;
    /// <summary>
    /// Keep equal to objectSampleDistMax squared, as with the environment value above.
    /// </summary>
    public static readonly float objectSampleDistMaxSqr = 0f; //squared distance to sample outside the object collider
    public static readonly int objectSampleMax = 0;

    public static readonly int simultaneousCollisionsMax = 8;

    /// <summary>
    /// What the collider does about a contact: passes through it or stops.
    /// </summary>
    public enum Response {
        FALL_THRU,
        STOP
    }

    /// <summary>
    /// Where a contact is: its first cycle, a later one, or the cycle after it ended.
    /// </summary>
    public enum Stage {
        START,
        CONTINUE,
        END
    }
 
    /// <summary>
    /// Reference type: copying an array entry shares the object, so use Assign to copy values into
    /// another entry.
    /// </summary>
    public class CollisionInfo {
        public SimpleColliderBehavior collisionDectector;
        public SimpleColliderBehavior colliderRecipient;
        public SimpleCollisionObject collisionObject;
        public SimpleCollisionObject collisionObjectRecipient;
        public GameObject gameObject;
        public bool active;
        public bool justOccurred; //was the collision activated this cycle
        public Vector3 contactPoint;
        public Vector3 position;
        public Actor actor;
        public Response response;
        public Stage stage;

        public Transform otherTransform {
            get { return gameObject != null ? gameObject.transform : null; }
        }

        public void Reset() { 
        }

        public void Assign( CollisionInfo info ) {
        }
    }
}
